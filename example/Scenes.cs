using UnityEngine;

/// <summary>
/// The scenes that the scripts load, built in code with the inspector values that the scripts
/// expect. There is no art: objects are plain placeholders.
/// </summary>
public static class Scenes {

	public static void Register(){
		EngineHost.Register("Splash", Splash);
		EngineHost.Register("Map", Map);
		EngineHost.Register("Level", Level);
		// The key must match the FireSoundsGroup that Soldier gives each soldier.
		SoundManager.Groups["EnemyFire"] = new[] { new AudioClip { name = "EnemyRifle", length = 0.6f } };
	}

	static GameObject Make(string name, float x, float z, GameObject parent = null, bool active = true){
		GameObject go = new GameObject(name);
		// Uses Object's bool conversion, so a null or destroyed parent leaves the object at the
		// root.
		if(parent){
			go.transform.parent = parent.transform;
		}
		// Set after parenting, so x and z are relative to the parent; y is always 0.
		go.transform.localPosition = new Vector3(x, 0, z);
		go.SetActive(active);
		return go;
	}

	static void Splash(){
		SplashController splash = Make("Splash", 0, 0).AddComponent<SplashController>();
		splash.CompanySplash = Make("CompanyLogo", 0, 0);
		splash.CompanySplash.AddComponent<UI2DSprite>();
		splash.NextSceneLevel = "Map";
		splash.TimeToWait = 3;
	}

	static void Map(){
		MapController map = Make("Map", 0, 0).AddComponent<MapController>();
		map.LoadingScreen = Make("LoadingScreen", 0, 0, null, false);
		map.Levels = new ExampleLevelButton[3];
		for(int i = 0; i < 3; i++){
			// Buttons sit at x 0, 2 and 4.
			ExampleLevelButton button = Make("Level" + (i + 1) + "Button", i * 2, 0).AddComponent<ExampleLevelButton>();
			button.LevelSceneName = "Level";
			button.LevelNumber = i + 1;
			button.AmountToKill = 2;
			// Gives 90, 120 and 150 seconds for levels 1 to 3.
			button.Time = 90 + 30 * i;
			map.Levels[i] = button;
		}
		BannerLoader banner = Make("BannerLoader", 0, -2).AddComponent<BannerLoader>();
		banner.BannerId = Constants.Admob_Android_Id_BANNER;
		banner.text = banner.gameObject.AddComponent<TextMesh>();
		banner.text.text = "Request Banner";
		Make("AdsShow", 0, 0).AddComponent<AdsShow>();
	}

	static void Level(){
		GameObject player = Make("Player", 0, 0);
		player.tag = "Player";
		player.AddComponent<SphereCollider>();
		Make("Camera", 0, 0, player).AddComponent<ScreenShake>();
		FPSInputControllerNew input = player.AddComponent<FPSInputControllerNew>();
		input.control = player.AddComponent<InputControl>();
		// Touch areas are rectangles in the 1280x720 screen set in Program; the shoot area covers
		// x 1080 to 1280 and y 520 to 720.
		input.touchMove = Area(0, 420, 300, 300);
		input.touchSprint = Area(0, 300, 300, 100);
		input.touchShoot = Area(1080, 520, 200, 200);
		input.touchZoom = Area(1080, 300, 200, 200);
		input.touchReload = Area(880, 620, 200, 100);
		input.touchChangeWeapon = Area(1080, 0, 200, 100);
		AmmoBinder ammo = Make("AmmoLabel", 0, 0).AddComponent<AmmoBinder>();
		ammo.Text = ammo.gameObject.AddComponent<UILabel>();
		ammo.Weapons = new[] { Weapon("Rifle", player, true, 30, 90), Weapon("Pistol", player, false, 12, 36) };

		// The goal is at z 40 and has a collider of radius 2.
		GameController game = Make("WinPosition", 0, 40).AddComponent<GameController>();
		game.gameObject.AddComponent<SphereCollider>().radius = 2;
		game.Player = player;
		game.Timer = Make("Timer", 0, 0).AddComponent<UILabel>();
		game.LevelWonPanel = Make("LevelWon", 0, 0, null, false);
		game.LevelLostPanel = Make("LevelLost", 0, 0, null, false);
		game.Blood = Make("Blood", 0, 0);
		game.Blood.AddComponent<UI2DSprite>();
		game.Blood.AddComponent<TweenAlpha>();
		game.SpawnPlayerTransforms = new Transform[3];
		game.levelObjects = new GameObject[3];
		// Entry i serves level i + 1. Spawns and level roots sit 100 apart on x, and every level
		// root starts inactive.
		for(int i = 0; i < 3; i++){
			game.SpawnPlayerTransforms[i] = Make("Spawn" + (i + 1), i * 100, 0).transform;
			game.levelObjects[i] = Make("Level" + (i + 1) + "Objects", i * 100, 0, null, false);
		}

		GameObject level = game.levelObjects[0];
		Soldier("Soldier1", level, -6, 15);
		Soldier("Soldier2", level, 6, 15);
		Make("TruckTrigger", 0, 10, level).AddComponent<TruckTrigger>().Truck = Make("Truck", 3, 10, level, false);

		level = game.levelObjects[1];
		Soldier("Soldier3", level, 6, 15);
		EnemyTank tank = Make("Tank", 0, 30, level).AddComponent<EnemyTank>();
		tank.gameObject.AddComponent<NavMeshAgent>().stoppingDistance = 0.5f;
		tank.gameObject.AddComponent<Rigidbody>().isKinematic = true;
		tank.damage = 20;
		tank.cannon = Make("Cannon", 0, 0, tank.gameObject);
		tank.MuzzleParticle = Make("TankMuzzle", 0, -1, tank.gameObject, false);
		tank.MuzzleParticle.AddComponent<ParticleSystem>();
		tank.shooter = Make("TankShooter", 0, 0, tank.gameObject);
		tank.torch = Make("TankTorch", 0, 0, tank.gameObject, false);
		tank.DestroyParticle = Make("TankExplosion", 0, 0, tank.gameObject, false);
		tank.finalPosition = Make("TankStop", 0, 20, level).transform;
		tank.shootSound = new AudioClip { name = "TankShot", length = 1 };
		tank.destroySound = new AudioClip { name = "TankExplosion", length = 2 };
		// Selects layer 8, which the wall below is put on; Linecast only tests objects whose layer
		// bit is in the mask.
		tank.ObstaclesMask = 1 << 8;
		// In level 2, at world (105, 0, 10), the wall is off the line from the tank's stop (100,
		// 0, 20) to Spawn2 (100, 0, 0).
		GameObject wall = Make("Wall", 5, 10, level);
		wall.layer = 8;
		// Linecast only sees sphere colliders.
		wall.AddComponent<SphereCollider>().radius = 1;

		level = game.levelObjects[2];
		Soldier("Soldier4", level, 6, 15);
		// Level 3 root is at x 200, so the bomb is at (200, 0, 10).
		BoomMotherfucker bomb = Make("Bomb", 0, 10, level).AddComponent<BoomMotherfucker>();
		bomb.gameObject.AddComponent<Renderer>().material = new Material { name = "Bomb" };
		bomb.BombPlantedMaterial = new Material { name = "BombPlanted" };
		bomb.BombTimer = 5;
		bomb.Explosions = new[] { Make("Explosion1", 0, 12, level, false), Make("Explosion2", 2, 12, level, false) };
		bomb.HelicopterAnim = Make("Helicopter", 0, 14, level).AddComponent<Animation>();
	}

	static TouchScreenVal Area(float x, float y, float width, float height){
		return new TouchScreenVal { AreaTouch = new Rect(x, y, width, height) };
	}

	static WeaponBehavior Weapon(string name, GameObject player, bool active, int bullets, int ammo){
		WeaponBehavior weapon = Make(name, 0, 0, player, active).AddComponent<WeaponBehavior>();
		weapon.bulletsLeft = bullets;
		weapon.ammo = ammo;
		return weapon;
	}

	static void Soldier(string name, GameObject level, float x, float z){
		GameObject go = Make(name, x, z, level);
		Make(name + "Voice", 0, 0, go);
		EnemySoldier soldier = go.AddComponent<EnemySoldier>();
		go.AddComponent<NavMeshAgent>().stoppingDistance = 0.5f;
		// The cover spot is a sibling in the level, 4 units along x from the soldier, so it does
		// not move when the soldier moves.
		soldier.HiddenSpot = Make(name + "Cover", x + 4, z, level);
		soldier.gun = Make(name + "Gun", 0, 0, go, false);
		soldier.MuzzleParticle = Make(name + "Muzzle", 0, 0, go, false);
		soldier.damage = 10;
		soldier.FireSoundsGroup = "EnemyFire";
	}
}
