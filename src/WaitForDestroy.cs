using UnityEngine;

 //this script destroy projectile after "lifeTime" seconds (as grenade, rocket and etc)

public class WaitForDestroy : MonoBehaviour {

public float lifeTime = 5f;

 //destroy game object after several seconds of his live
void Awake ()
{
	// The timer starts in Awake, so later changes to lifeTime are ignored.
	Destroy(gameObject, lifeTime);
}
}
