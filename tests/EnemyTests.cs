/*
 * Plays levels 1 to 3 and checks enemies through the static GameEvents. The damage of every hit on
 * the player is recorded in _hits, and every kill adds to _kills. The constructor subscribes and
 * Dispose unsubscribes, which xUnit runs after each test because the class is IDisposable, so
 * handlers from earlier tests do not pile up on the events. Each test looks for one damage value
 * (9, 7 or 20) so a hit can be traced to its source.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class EnemyTests : GameTest, System.IDisposable {
	List<int> _hits = new List<int>();
	int _kills;

	public EnemyTests(){
		GameEvents.OnPlayerWasHit += _hits.Add;
		GameEvents.OnEnemyKilled += Killed;
	}

	void Killed(){ _kills++; }

	public void Dispose(){
		// A new delegate made from the same list and method compares equal, so this removes the
		// one added in the constructor.
		GameEvents.OnPlayerWasHit -= _hits.Add;
		GameEvents.OnEnemyKilled -= Killed;
	}

	[Fact]
	public void SoldierRunsToCoverAndBackThenShootsWithAShortFlash(){
		Play(1);
		EnemySoldier soldier = Get<EnemySoldier>("Soldier1");
		soldier.damage = 9;
		Vector3 visible = soldier.transform.position;
		// 1.5 s is 90 frames of 1/60 s. By then the soldier must be within 0.5 of its hidden spot
		// and no longer running.
		Wait(1.5f);
		Assert.True(Vector3.Distance(soldier.transform.position, soldier.HiddenSpot.transform.position) < 0.5f);
		Assert.False(soldier.GetComponent<Animator>().GetBool("IsRunning"));
		while(!_hits.Contains(9) && Time.time < 30) Wait(1 / 60f);
		Assert.True(Vector3.Distance(soldier.transform.position, visible) < 0.5f);
		Assert.True(soldier.MuzzleParticle.activeSelf);
		Wait(1.5f);
		Assert.False(soldier.MuzzleParticle.activeSelf);
	}

	[Fact]
	public void KilledSoldierStopsFiring(){
		Play(1);
		EnemySoldier soldier = Get<EnemySoldier>("Soldier1");
		soldier.damage = 7;
		// Kills through SendMessage, then 20 s of play (1200 frames) must bring no hit of 7.
		Find("Soldier1").SendMessage("Kill");
		Assert.Equal("Untagged", soldier.tag);
		Assert.True(soldier.GetComponent<Animator>().GetBool("Kill"));
		Assert.Equal(1, _kills);
		Wait(20);
		Assert.DoesNotContain(7, _hits);
	}

	[Fact]
	public void TankDrivesToItsStopAndHitsOnlyWithAClearLine(){
		Play(2);
		while(!_hits.Contains(20) && Time.time < 30) Wait(1 / 60f);
		Assert.True(Vector3.Distance(Find("Tank").transform.position, Find("TankStop").transform.position) < 0.5f);
		Wait(1.5f);
		Assert.False(Get<EnemyTank>("Tank").MuzzleParticle.activeSelf);
		// Puts the wall at local (0,0,10). _hits is cleared after 1.5 s, so only hits from then on
		// count against the blocked line.
		Find("Wall").transform.localPosition = new Vector3(0, 0, 10);
		Wait(1.5f);
		_hits.Clear();
		Wait(15);
		Assert.DoesNotContain(20, _hits);
	}

	[Fact]
	public void FifthHitDestroysTheTankOnce(){
		Play(2);
		EnemyTank tank = Get<EnemyTank>("Tank");
		// Four hits leave the tank intact. The fifth starts the destruction, a sixth adds no
		// second kill, and after 4 s the body is kinematic again.
		for(int i = 0; i < 4; i++) tank.Kill();
		Assert.False(tank.DestroyParticle.activeSelf);
		tank.Kill();
		Wait(0.1f);
		Assert.True(tank.DestroyParticle.activeSelf);
		Assert.NotEqual(Vector3.zero, Find("Camera").transform.localPosition);
		Assert.Contains("Handheld.Vibrate", EngineHost.Log);
		Assert.False(tank.rigidbody.isKinematic);
		tank.Kill();
		Assert.Equal(1, _kills);
		Wait(4);
		Assert.True(tank.rigidbody.isKinematic);
	}

	[Fact]
	public void BombExplodesAfterItsTimerThenCountsAKill(){
		Play(3);
		BoomMotherfucker bomb = Get<BoomMotherfucker>("Bomb");
		Find("Bomb").SendMessage("OnMouseDown");
		Assert.Equal(bomb.BombPlantedMaterial, bomb.renderer.material);
		// 4.9 s is 294 frames and the later 0.2 s adds 12, so the checks bracket a 5 s timer from
		// the tap. The kill is counted only after 2 s more.
		Wait(4.9f);
		Assert.False(bomb.Explosions[0].activeSelf);
		Wait(0.2f);
		Assert.True(bomb.Explosions[1].activeSelf);
		Assert.NotEqual(Vector3.zero, Find("Camera").transform.localPosition);
		Assert.Contains("Handheld.Vibrate", EngineHost.Log);
		Assert.Equal(0, _kills);
		Wait(2);
		Assert.Equal(1, _kills);
		Assert.False(bomb.HelicopterAnim.isPlaying);
	}

	[Fact]
	public void OnlyThePlayerShowsTheTruck(){
		Play(1);
		GameObject truck = Get<TruckTrigger>("TruckTrigger").Truck;
		// A collider other than the player's leaves the truck hidden; the Player's collider then
		// shows it.
		Find("TruckTrigger").SendMessage("OnTriggerEnter", Get<Collider>("WinPosition"));
		Assert.False(truck.activeSelf);
		Find("TruckTrigger").SendMessage("OnTriggerEnter", Get<Collider>("Player"));
		Assert.True(truck.activeSelf);
	}
}
