using UnityEngine;

[AddComponentMenu ("FPS system/Weapon System/SniperScope")]

//This script is something like a script of weapon sway when you look at character
// but this script make effect "sniperScope" on FPS camera when you aim at the character
public class SniperScope : MonoBehaviour {
    
public GameObject[] objectsToDeactivate;
	
private WeaponScript weapScript;
/// <summary>
/// Being static, this flag is shared by every SniperScope, so the instance updated last in a frame
/// sets its value.
/// </summary>
public static bool slowZoom = false;

    void Awake()
    {
        //read the "WeaponScript" script;
        weapScript = gameObject.GetComponent<WeaponScript>();
    }
    
    /// <summary>
    /// Runs every frame, so the overlay and objects are set again each frame, not only when aiming
    /// changes.
    /// </summary>
    void Update ()
    {
        if(weapScript.aimed)
        {
			 RoomMultiplayerMenu.zoomUi.alpha = 1;
			 slowZoom = true;
            //make objects disappear when aim at the character
            for(int i = 0; i < objectsToDeactivate.Length; i++)
            objectsToDeactivate[i].SetActive(false);
        } else
        {
			 RoomMultiplayerMenu.zoomUi.alpha = 0;
			 slowZoom = false;
            //enable the objects when they turned off
            for(int i = 0; i < objectsToDeactivate.Length; i++)
            objectsToDeactivate[i].SetActive(true);            
        }
    }
}
