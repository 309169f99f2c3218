using UnityEngine;

 //a weapon that WeaponManager takes up and puts away by message; SniperScope reads "aimed"

public class WeaponScript : MonoBehaviour {

public bool aimed;

 //a weapon is taken up un-aimed
void selectWeapon ()
{
	aimed = false;
}

 //and put away un-aimed, so putting the rifle away while aiming closes the scope
void deselectWeapon ()
{
	aimed = false;
}
}
