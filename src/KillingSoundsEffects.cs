/*
 * Plays an announcer clip when other code raises one of the static flags below. Each frame Update
 * checks the flags in a fixed priority order, plays at most one clip and clears only that flag.
 * Flags raised together therefore play one per frame over the following frames.
 */
using UnityEngine;

public class KillingSoundsEffects : MonoBehaviour {

	public AudioClip firstBlood;
	public AudioClip doubleKill;
	public AudioClip tripleKill;
	public AudioClip rampage;
	public AudioClip megaKill;
	public AudioClip multiKill;
	public AudioClip monsterKill;
	public AudioClip unstopable;
	public AudioClip ownage;
	public AudioClip godlike;
	public AudioClip dominating;
	
	/// <summary>
	/// These flags are static and shared across instances, so whichever instance's Update runs
	/// first plays the clip and clears it.
	/// </summary>
	public static bool isFirstBlood = false;
	public static bool isDoubleKill;
	public static bool isTripleKill;
	public static bool isRampage;
	public static bool isMegaKill;
	public static bool isMultiKill;
	public static bool isMonsterKill;
	public static bool isUnstopable;
	public static bool isOwnage;
	public static bool isGodLike;
	public static bool isDominating;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(isFirstBlood == true)
		{
			audio.PlayOneShot(firstBlood);
			isFirstBlood=false;
		}
		else if(isDoubleKill == true)
		{
			audio.PlayOneShot(doubleKill);
			isDoubleKill=false;
			
		}
		else if(isTripleKill == true)
		{
			audio.PlayOneShot(tripleKill);
			isTripleKill=false;
			
		}
		else if(isRampage == true)
		{
			audio.PlayOneShot(rampage);
			isRampage=false;
			
		}
		else if(isMegaKill == true)
		{
			audio.PlayOneShot(megaKill);
			isMegaKill=false;
			
		}
		else if(isMultiKill == true)
		{
			audio.PlayOneShot(multiKill);
			isMultiKill=false;
			
		}
		else if(isMonsterKill == true)
		{
			audio.PlayOneShot(monsterKill);
			isMonsterKill=false;
			
		}
		else if(isUnstopable == true)
		{
			audio.PlayOneShot(unstopable);
			isUnstopable=false;
			
		}
		else if(isGodLike == true)
		{
			// Godlike is tested ahead of ownage, the reverse of the field order, so godlike sounds
			// first when both are set.
			audio.PlayOneShot(godlike);
			isGodLike=false;
			
		}
		else if(isOwnage == true)
		{
			audio.PlayOneShot(ownage);
			isOwnage=false;
			
		}
		else if(isDominating == true)
		{
			audio.PlayOneShot(dominating);
			isDominating=false;
			
		}
		
		
		
	}
}
