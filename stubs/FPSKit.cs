// Stand-in for the FPS kit (not the kit): the weapon's ammunition and the input that the touch
// controls feed.
using UnityEngine;

public class WeaponBehavior : MonoBehaviour {
	public int bulletsLeft, ammo;
}

public class InputControl : MonoBehaviour {
	public float lookX, lookY, moveX, moveY;
	public bool fireHold, reloadPress, selectNextPress, sprintHold;
}
