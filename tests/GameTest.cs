using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the engine stand-in afresh with the example's scenes and a PlayerPrefs file of
/// its own.
/// </summary>
public abstract class GameTest {
	protected GameTest(){
		EngineHost.Reset();
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs"));
		Screen.width = 1280;
		Screen.height = 720;
		Screen.dpi = 160;
		Scenes.Register();
	}

	protected static void Wait(float seconds){ EngineHost.Run((int)Math.Round(seconds * 60), 1 / 60f); }
	protected static GameObject Find(string name){ return GameObject.Find(name); }
	protected static T Get<T>(string name) where T : Component { return Find(name).GetComponent<T>(); }

	protected static void Load(string scene){
		Application.LoadLevel(scene);
		Wait(2 / 60f);
	}

	/// <summary>Unlocks up to the level on the map, taps its button and waits until the level is set up.</summary>
	protected static void Play(int level){
		PlayerPrefs.SetInt("CurrentLevel", level);
		Load("Map");
		Find("Level" + level + "Button").SendMessage("OnMouseDown");
		Wait(0.05f);
	}
}
