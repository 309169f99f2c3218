/*
 * Keeps one weapon from allWeapons active, chosen by a 1-based index saved under "selectedWeapon"
 * in EncryptedPlayerPrefs. Awake loads that index and activates its weapon, and Update re-reads it
 * every frame to set SelectedWeapon and the button sprite. A btnKnifeGun click saves the other
 * index (1 or 8) at once. The SwitchWeapons coroutine then deselects the old weapon, waits
 * SwitchTime and activates the new one, and canSwitch blocks further clicks until it ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

 //control of weapon

[RequireComponent (typeof (AudioSource))]

public class WeaponManager : MonoBehaviour {

[HideInInspector]	
public WeaponScript SelectedWeapon;
//Time for change weapon
public float SwitchTime = .5f;

public int index;

//if you want to play a sound when take weapon
public AudioClip takeInAudio;

public List<WeaponScript> allWeapons;
	
[HideInInspector]
public WeaponScript[] availableWeapons;

private UISprite knifeGunSprite;
private GameObject btnKnifeGun;

private GameObject defaultPrimaryWeap;
private GameObject defaultSecondaryWeap;

private int selectedWeapon;
private bool canSwitch;
private bool isStartKnife;

	void Awake () 
	{
		// The key array is filled before the first GetInt below, since that read happens later in
		// this same Awake.
		EncryptedPlayerPrefs.keys = new string[24];
		
		EncryptedPlayerPrefs.keys[0] = "PREFS_KEY_00";
		EncryptedPlayerPrefs.keys[1] = "PREFS_KEY_01";
		EncryptedPlayerPrefs.keys[2] = "PREFS_KEY_02";
		EncryptedPlayerPrefs.keys[3] = "PREFS_KEY_03";
		EncryptedPlayerPrefs.keys[4] = "PREFS_KEY_04";
		EncryptedPlayerPrefs.keys[5] = "PREFS_KEY_05";
		EncryptedPlayerPrefs.keys[6] = "PREFS_KEY_06";
		EncryptedPlayerPrefs.keys[7] = "PREFS_KEY_07";
		EncryptedPlayerPrefs.keys[8] = "PREFS_KEY_08";
		EncryptedPlayerPrefs.keys[9] = "PREFS_KEY_09";
		EncryptedPlayerPrefs.keys[10]= "PREFS_KEY_10";
		EncryptedPlayerPrefs.keys[11]= "PREFS_KEY_11";
		EncryptedPlayerPrefs.keys[12]= "PREFS_KEY_12";
		EncryptedPlayerPrefs.keys[13]= "PREFS_KEY_13";
		EncryptedPlayerPrefs.keys[14]= "PREFS_KEY_14";
		EncryptedPlayerPrefs.keys[15]= "PREFS_KEY_15";
		EncryptedPlayerPrefs.keys[16]= "PREFS_KEY_16";
		EncryptedPlayerPrefs.keys[17]= "PREFS_KEY_17";
		EncryptedPlayerPrefs.keys[18]= "PREFS_KEY_18";
		EncryptedPlayerPrefs.keys[19]= "PREFS_KEY_19";
		EncryptedPlayerPrefs.keys[20]= "PREFS_KEY_20";
		EncryptedPlayerPrefs.keys[21]= "PREFS_KEY_21";
		EncryptedPlayerPrefs.keys[22]= "PREFS_KEY_22";
		EncryptedPlayerPrefs.keys[23]= "PREFS_KEY_23";

	// The saved value is 1-based: 1 maps to allWeapons[0] and 8 to allWeapons[7].
	selectedWeapon = EncryptedPlayerPrefs.GetInt("selectedWeapon");	
	
	canSwitch = true;
	
		//switch on weapons so that they can be collected
		for (int i = 0; i < transform.childCount; i++)
			transform.GetChild(i).gameObject.SetActive(true);
		
		//if you want to indicate the objects individually, than you need in modifying this line
		availableWeapons = gameObject.GetComponentsInChildren<WeaponScript>();
		
		// The children were switched on above because GetComponentsInChildren with no argument
		// returns only components on active objects. They are switched off again so that no weapon
		// shows until one is taken.
		for (int i = 0; i < transform.childCount; i++)
			transform.GetChild(i).gameObject.SetActive(false);
		
		for(int i = 0; i !=  allWeapons.Count; i++)
			allWeapons[i].gameObject.SetActive(false);
		
		// With a saved value of 3, allWeapons[2] is activated and sent selectWeapon.
		TakeFirstWeapon(allWeapons[selectedWeapon-1].gameObject);
		
	}	
	
	void Start()
	{
		btnKnifeGun = GameObject.Find("btnKnifeGun");	
		knifeGunSprite = btnKnifeGun.GetComponent<UISprite>();
		knifeGunSprite.spriteName = "__gun";

		UIEventListener.Get( btnKnifeGun ).onClick = AnswerButtonClick;

	// The knife/gun button is visible and clickable only if the player starts on weapon 8.
	// Otherwise it is nearly transparent and its collider is off.
	if (selectedWeapon != 8) 
		{
			isStartKnife = false;
			knifeGunSprite.alpha = 0.01f;
			btnKnifeGun.GetComponent<Collider>().enabled = false;
		}else{
			isStartKnife = true;
			knifeGunSprite.alpha = 1.0f;
			btnKnifeGun.GetComponent<Collider>().enabled = true;
		}
	}
	
	private void AnswerButtonClick(GameObject button)
	{

		// canSwitch is false while SwitchWeapons runs, so clicks during the SwitchTime wait are
		// ignored.
		if( button.name == "btnKnifeGun" && canSwitch){

		if (selectedWeapon == 8){
			// The index is saved at once, so Update sees it before the coroutine swaps the
			// objects. For example, on weapon 8 a click saves 1 and swaps allWeapons[7] for
			// allWeapons[0].
			EncryptedPlayerPrefs.SetInt("selectedWeapon",1);
			StartCoroutine(SwitchWeapons(allWeapons[7].gameObject , allWeapons[0].gameObject));
			}else{
			EncryptedPlayerPrefs.SetInt("selectedWeapon",8);
			StartCoroutine(SwitchWeapons(allWeapons[0].gameObject , allWeapons[7].gameObject));			
			}
		}		
	}	

	void Update () {

		// This is read every frame, so a write to "selectedWeapon" from anywhere changes
		// SelectedWeapon on the next frame.
		selectedWeapon = EncryptedPlayerPrefs.GetInt("selectedWeapon");
		
		if (selectedWeapon == 8){
				knifeGunSprite.spriteName = "__gun";
				}	
		
		if (selectedWeapon == 1 && isStartKnife){
			knifeGunSprite.spriteName = "__knife";
		}	
		
        // While the game is paused, SelectedWeapon keeps its last value.
        if (Time.timeScale < 0.01f)
            return;		
		
		SelectedWeapon = allWeapons[selectedWeapon-1];	
		
		if (allWeapons.Count < 2)
			return;
	}
	
	
	public void TakeFirstWeapon (GameObject nextWeapon)
	{ 
			//play sound when we take weapon
		    audio.clip = takeInAudio;
		    audio.Play();
		    nextWeapon.SetActive(true);
		    nextWeapon.SendMessage("selectWeapon");
	}
	  
	  public IEnumerator SwitchWeapons(GameObject currentWeapon, GameObject nextWeapon) {
		canSwitch = false;
		
		// The current weapon runs its deselectWeapon step and stays active for SwitchTime seconds
		// before it is turned off below.
		if(currentWeapon.activeSelf)
			currentWeapon.SendMessage ("deselectWeapon");
		
		yield return new WaitForSeconds (SwitchTime); 
		
	 //Sound play when switch weapon
		audio.clip = takeInAudio;
		audio.Play();

		currentWeapon.SetActive (false);
		nextWeapon.SetActive (true);
		
		// The message is sent after SetActive(true), so it reaches the newly activated weapon.
		nextWeapon.SendMessage ("selectWeapon");
		
		canSwitch = true;
	}
}
