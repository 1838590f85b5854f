using UnityEngine;

/// <summary>
/// How far and how long to shake.
/// </summary>
public class Shake {
	public float shakeAmount;
	public float ShakeDuration;
}

/// <summary>
/// On the camera: shakes its transform, then puts it back.
/// </summary>
public class ScreenShake : MonoBehaviour {

	Vector3 _origin;
	float _amount, _timeLeft;

	public void ShakeCamera(Shake shake){
		if(_timeLeft <= 0){
			_origin = transform.localPosition;
		}
		_amount = shake.shakeAmount;
		_timeLeft = shake.ShakeDuration;
	}

	void Update(){
		if(_timeLeft <= 0){
			return;
		}
		_timeLeft -= Time.deltaTime;
		transform.localPosition = _timeLeft <= 0 ? _origin : _origin + new Vector3(Random.Range(-_amount, _amount), Random.Range(-_amount, _amount), Random.Range(-_amount, _amount));
	}
}
