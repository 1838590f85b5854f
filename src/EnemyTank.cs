/*
 * Controls a tank that waits one second, drives to finalPosition, and then stays there firing at
 * the player at random intervals. A shot hurts the player only when nothing on ObstaclesMask lies
 * between the cannon and the player, and after each shot the cannon turns toward the player. Kill
 * counts hits against health. Once health runs out it plays the destruction effects and reports
 * the kill.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Enemy behavior.
/// </summary>
public class EnemyTank : MonoBehaviour {
	public GameObject cannon, MuzzleParticle;
	public AudioClip shootSound;
	
	public GameObject DestroyParticle;
	public Transform finalPosition;
	public AudioClip destroySound;

	protected GameObject _player;
	public int damage;
	NavMeshAgent _agent;
	public GameObject shooter, torch;
	public LayerMask ObstaclesMask;
	public int health = 5;
	public float rotationFactor = 0.5f;
	public float ShakeAmountForExplotion = 0.05f;
	/// <summary>
	/// Hits remaining: this starts at health and drops by one on each Kill call.
	/// </summary>
	int _currentHealth;
	/// <summary>
	/// This guard makes sure the kill is reported only once, however many extra Kill calls arrive.
	/// </summary>
	bool _isDead;
	void Start(){
		_currentHealth = health;
		_agent = GetComponent<NavMeshAgent>();
		_player = GameObject.FindGameObjectWithTag("Player");
	}

	void OnEnable(){
		StartCoroutine(StartMoving());
	}
	
	IEnumerator StartMoving(){
		// On first activation Start runs after OnEnable, and this wait lets Start assign _agent
		// and _player before they are used.
		yield return new WaitForSeconds(1f);
		_agent.SetDestination(finalPosition.position);
		yield return StartCoroutine(MoveToPosition());
		// From here on the agent no longer writes position or rotation to the tank's transform.
		_agent.updatePosition = false;
		_agent.updateRotation = false;
		yield return StartCoroutine(Shoot());
	}
	
	IEnumerator MoveToPosition(){
		while ( _agent.pathPending || _agent.remainingDistance >= _agent.stoppingDistance ) {
			yield return new WaitForEndOfFrame();
		}
	}
	
	
	IEnumerator SetCannon(){
		Vector3 directionToTarget = _player.transform.position - cannon.transform.position;
		while(Quaternion.Angle(cannon.transform.rotation, Quaternion.LookRotation(directionToTarget, Vector3.up)) >0){
			directionToTarget = _player.transform.position - cannon.transform.position;
			directionToTarget.y = 0;
			// Each frame turns the cannon by deltaTime × rotationFactor of the remaining angle. At
			// 60 fps with a factor of 0.5 that is about 0.8% per frame, so the turn eases in.
			// Zeroing y keeps the turn about the vertical axis.
			cannon.transform.rotation = Quaternion.Slerp( cannon.transform.rotation, Quaternion.LookRotation( directionToTarget, Vector3.up ), Time.deltaTime * rotationFactor);
			yield return new WaitForEndOfFrame();
		}
	}
	
	IEnumerator Shoot(){
		while(true){
			yield return new WaitForSeconds(Random.RandomRange(1f,5f));
			if(MuzzleParticle){
				MuzzleParticle.SetActive(true);
				MuzzleParticle.GetComponent<ParticleSystem>().Play();
			}
			if(shootSound){
				SoundManager.PlaySFX(shootSound);
			}
			RaycastHit hit;
			// Linecast returns true when a collider on ObstaclesMask blocks the line, so damage is
			// applied only when the line is clear.
			if(!Physics.Linecast(cannon.transform.position, _player.transform.position,out hit, ObstaclesMask)){
				GameEvents.HitPlayer(damage);
			}
			yield return new WaitForSeconds(Random.RandomRange(0.5f,1.5f));
			if(MuzzleParticle){
				MuzzleParticle.SetActive(false);
			}
			// SetCannon is started without a yield, so the turn overlaps the next wait, and a new
			// SetCannon starts after every shot.
			StartCoroutine(SetCannon());
		}
	}
	
	public virtual void Kill(){
		_currentHealth--;
		// Example: with health 5, the fifth Kill call reaches this branch. That call and any later
		// one replay the effects, but _isDead lets EnemyKilled fire only once.
		if(_currentHealth <= 0){
			if(DestroyParticle){
				DestroyParticle.SetActive(true);
			}

			Shake s = new Shake();
			s.shakeAmount = ShakeAmountForExplotion;
			s.ShakeDuration = 1.5f;
			Bigfoot.Singleton<ScreenShake>.Instance.ShakeCamera(s);

			Handheld.Vibrate();
			Debug.Log("=====================");
			gameObject.tag = "Untagged";
			if(shooter){
				shooter.SetActive(false);
			}
			if(MuzzleParticle){
				MuzzleParticle.SetActive(false);
			}
			// Physics is enabled for the blast push and made kinematic again after 4 seconds.
			rigidbody.isKinematic = false;
			rigidbody.AddExplosionForce(5, transform.position*1.13f, 10);
			// StopAllCoroutines ends the Shoot loop and any running SetCannon before the kinematic
			// timer starts, so the timer is the only coroutine left.
			StopAllCoroutines();
			StartCoroutine(KinematicAfterSeconds(4));

			if(destroySound){
				SoundManager.PlaySFX(destroySound);
			}
			if(!_isDead){
				_isDead = true;
				GameEvents.EnemyKilled();
			}

			if(torch){
				torch.SetActive(true);
			}
		}
	}

	IEnumerator KinematicAfterSeconds(float secs){
		yield return new WaitForSeconds(secs);
		rigidbody.isKinematic = true;
	}
}
