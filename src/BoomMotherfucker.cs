using UnityEngine;
using System.Collections;

public class BoomMotherfucker : MonoBehaviour {

	public GameObject[] Explosions;
	public float ShakeAmount = 0.12f, ShakeDuration = 1.7f;
	public float BombTimer;
	public Material BombPlantedMaterial;
	public Animation HelicopterAnim;
	bool _planted;

	/// <summary>
	/// The first tap marks the bomb as planted and starts the countdown; later taps do nothing.
	/// </summary>
	void OnMouseDown(){
		if(_planted) return;
		_planted = true;
		renderer.material = BombPlantedMaterial;
		StartCoroutine(Boom());
	}

	IEnumerator Boom(){

		yield return new WaitForSeconds(BombTimer);
		Shake sh = new Shake();
		sh.shakeAmount = ShakeAmount;
		sh.ShakeDuration = ShakeDuration;
		Bigfoot.Singleton<ScreenShake>.Instance.ShakeCamera(sh);
		Handheld.Vibrate();
		foreach (GameObject go in Explosions){
			go.SetActive(true);
		}
		// The kill is counted two seconds after the explosions appear.
		yield return new WaitForSeconds(2);
		GameEvents.EnemyKilled();

		if(HelicopterAnim){
			HelicopterAnim.Stop();
		}
	}
}
