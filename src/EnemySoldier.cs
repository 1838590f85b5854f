/*
 * Moves a soldier in an endless loop between a hiding spot and the spot it started at, and it
 * shoots at the player once each time it comes back into view. Awake stores the starting position
 * as the visible spot. OnEnable starts StartMoving, which runs MoveToPosition and Shoot as nested
 * coroutines. Kill stops every coroutine, so the loop ends wherever it was.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Enemy behavior.
/// </summary>
[RequireComponent(typeof(Animator))]
public class EnemySoldier : MonoBehaviour {
	public GameObject MuzzleParticle;
	public string SoundFXGroup;
	public string FireSoundsGroup;
	private bool _playingSound;
	
	protected Animator _anim;
	protected GameObject _player;
	public GameObject HiddenSpot;
	private Vector3 visibleSpot;
	public int damage;
	NavMeshAgent _agent;
	public GameObject gun;
	bool isMoving;
	bool isGoingBack = true;
	public float SecondsOfAttack = 3;

	void Awake(){
		_anim= GetComponent<Animator>();
		_player = GameObject.FindGameObjectWithTag("Player");
		transform.LookAt(_player.transform);
		visibleSpot = gameObject.transform.position;
		_agent = GetComponent<NavMeshAgent>();
	}

	void OnEnable(){
		gameObject.tag = "Enemy";
		StartCoroutine(StartMoving());
	}
	
	IEnumerator StartMoving(){
		while(true){
			_anim.SetBool("IsRunning", true);
			transform.LookAt(HiddenSpot.transform.position);
			_agent.enabled = true;
			
			_agent.SetDestination(HiddenSpot.transform.position);

			yield return StartCoroutine(MoveToPosition());

			_anim.SetBool("IsRunning", false);

			// With int arguments Random.Range leaves out the maximum, so the pause lasts 2 or 3
			// whole seconds.
			yield return new WaitForSeconds(Random.Range(2,4));
			
			_anim.SetBool("IsRunning", true);
			transform.LookAt(visibleSpot);
			
			_agent.SetDestination(visibleSpot);

			yield return StartCoroutine(MoveToPosition());
			
			_anim.SetBool("IsRunning", false);
			// The agent stays off while the soldier shoots and is turned back on at the top of the
			// next loop.
			_agent.enabled = false;
			transform.LookAt(_player.transform);
			yield return StartCoroutine(Shoot());
		}
	}
	
	IEnumerator MoveToPosition(){
		// This waits until the path is computed and the remaining distance falls below the
		// stopping distance.
		while ( _agent.pathPending || _agent.remainingDistance >= _agent.stoppingDistance ) {
			yield return new WaitForEndOfFrame();
		}
	}
	
	
	void Update(){
	}
	
	IEnumerator Shoot(){
		gun.SetActive(true);
		yield return new WaitForSeconds(Random.RandomRange(1f,5f));
		if(MuzzleParticle){
			MuzzleParticle.SetActive(true);
		}
		// Damage is dealt on every shot, with no line-of-sight check.
		GameEvents.HitPlayer(damage);
		yield return new WaitForSeconds(Random.RandomRange(0.5f,1.5f));
		if(MuzzleParticle){
			MuzzleParticle.SetActive(false);
		}
		// This coroutine is started without a yield, so the gun is hidden at once while the sound
		// plays on.
		StartCoroutine(PlaySoundForSeconds(1));
	
		gun.SetActive(false);
	}
	
	IEnumerator PlaySoundForSeconds(float secs)
	{
		// The flag stops fire sounds from overlapping and stays set for the clip length plus 3
		// seconds. The sound is attached to the first child, so the soldier must have one.
		if(!_playingSound){
			_playingSound = true;
			AudioClip c = SoundManager.LoadFromGroup(FireSoundsGroup);
			SoundManager.PlaySFX(transform.GetChild(0).gameObject, c, false, 0, float.MaxValue, float.MaxValue, null, SoundDuckingSetting.DoNotDuck);
			yield return new WaitForSeconds(c.length + 3);
			_playingSound = false;
		}else{
			yield return new WaitForEndOfFrame();
		}

	}
	
	public virtual void Kill(){
		gun.SetActive(false);
		_agent.enabled = false;
		StopAllCoroutines();
		_anim.SetTrigger("Kill");
		gameObject.tag = "Untagged";
		if(MuzzleParticle){
			MuzzleParticle.SetActive(false);
		}
		GameEvents.EnemyKilled();
	}
}
