/*
 * Each frame shows the first active weapon's bullets left and ammo as "left/ammo", or clears the
 * label when no weapon is active.
 */
using UnityEngine;

public class AmmoBinder : MonoBehaviour {

	public WeaponBehavior[] Weapons;
	public UILabel Text;

	void Start () {
	
	}
	
	void Update () {
		foreach (WeaponBehavior weapon in Weapons){
			if(weapon.gameObject.activeSelf){
				Text.text = string.Format("{0}/{1}", weapon.bulletsLeft, weapon.ammo);
				return;
			}
		}
		Text.text = string.Empty;
	}
}
