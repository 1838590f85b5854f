using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Plays the engine's part: loads the splash, then runs frames of 1/60 s of game time as the typed
/// commands ask, one a line, until the input ends.
/// </summary>
public static class Program {

	/// <summary>
	/// One frame of game time; "wait" turns seconds into whole frames of this length.
	/// </summary>
	const float Frame = 1 / 60f;

	public static void Main(){
		Screen.width = 1280;
		Screen.height = 720;
		Screen.dpi = 160;
		Scenes.Register();
		Application.LoadLevel("Splash");
		// Runs one frame so the splash scene is under way before the first command is read.
		EngineHost.Run(1, Frame);
		string line;
		while((line = Console.ReadLine()) != null){
			try {
				// Repeated spaces make no empty arguments, and a blank line becomes an empty
				// array, which Command ignores.
				Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
			} catch(Exception e){
				// A bad command prints its error and the loop reads the next line.
				Console.WriteLine(e.Message);
			}
		}
	}

	static void Command(string[] a){
		if(a.Length == 0){
			return;
		}
		if(a[0] == "wait" && a.Length == 2){
			// Seconds are rounded to whole frames: "wait 0.5" runs 30 frames, and "wait 0.005"
			// (0.3 frames) runs none.
			EngineHost.Run((int)Math.Round(Number(a[1]) / Frame), Frame);
		}else if(a[0] == "send" && a.Length == 3){
			Find(a[1]).SendMessage(a[2]);
		}else if(a[0] == "enter" && a.Length == 3){
			Collider col = Find(a[2]).GetComponent<Collider>();
			if(col == null){
				throw new ArgumentException(a[2] + " has no collider");
			}
			// The first object receives OnTriggerEnter with the second object's collider as its
			// argument.
			Find(a[1]).SendMessage("OnTriggerEnter", col);
		}else if(a[0] == "touch" && (a.Length == 4 || a.Length == 6)){
			Touch touch = new Touch { position = new Vector2(Number(a[1]), Number(a[2])), phase = Enum.Parse<TouchPhase>(a[3], true) };
			if(a.Length == 6){
				touch.deltaPosition = new Vector2(Number(a[4]), Number(a[5]));
			}
			// Touches pile up across commands until "release" clears them all.
			Input.touches = Input.touches.Append(touch).ToArray();
		}else if(a[0] == "release" && a.Length == 1){
			Input.touches = new Touch[0];
		}else if(a[0] == "show" && a.Length == 1){
			foreach(GameObject go in EngineHost.Objects.Where(o => o.activeInHierarchy)){
				UILabel label = go.GetComponent<UILabel>();
				TextMesh mesh = go.GetComponent<TextMesh>();
				Console.WriteLine(go.name + " [" + go.tag + "] " + go.transform.position + (label != null ? " \"" + label.text + "\"" : "") + (mesh != null ? " \"" + mesh.text + "\"" : ""));
			}
			foreach(string drawn in EngineHost.Drawn){
				Console.WriteLine("GUI: " + drawn);
			}
		}else if(a[0] == "show" && a.Length == 2){
			foreach(Component c in Find(a[1]).GetComponents<Component>()){
				Console.WriteLine(c.GetType().Name);
				foreach(MemberInfo m in c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance)){
					FieldInfo f = m as FieldInfo;
					PropertyInfo p = m as PropertyInfo;
					Type type = f != null ? f.FieldType : p != null && p.CanRead && p.GetIndexParameters().Length == 0 ? p.PropertyType : null;
					// Only value types and strings are printed, so referenced objects are not
					// walked.
					if(type != null && (type.IsValueType || type == typeof(string))){
						Console.WriteLine("  " + m.Name + " = " + (f != null ? f.GetValue(c) : p.GetValue(c)));
					}
				}
			}
		}else{
			Console.WriteLine("Unknown command: " + string.Join(" ", a));
		}
	}

	static float Number(string s){
		// Invariant culture, so "0.5" parses the same whatever the machine's locale.
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	static GameObject Find(string name){
		// Only active objects are found, so an inactive one reads as missing.
		GameObject go = GameObject.Find(name);
		if(go == null){
			throw new ArgumentException("No active object named " + name);
		}
		return go;
	}
}
