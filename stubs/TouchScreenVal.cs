// Stand-in for the touch controls' TouchScreenVal (not the library): one on-screen control, an area
// in GUI coordinates (y from the top) read against Input's touches.
using UnityEngine;

public class TouchScreenVal {
	public Rect AreaTouch;

	static Vector2 GuiPoint(Touch touch){ return new Vector2(touch.position.x, Screen.height - touch.position.y); }

	/// <summary>A current touch in the area.</summary>
	bool Held(Touch touch){ return touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled && AreaTouch.Contains(GuiPoint(touch)); }

	public bool OnTouchPress(){
		foreach(Touch t in Input.touches) if(Held(t)) return true;
		return false;
	}

	/// <summary>A touch in the area ended this frame.</summary>
	public bool OnTouchRelease(){
		foreach(Touch t in Input.touches)
			if(t.phase == TouchPhase.Ended && AreaTouch.Contains(GuiPoint(t))) return true;
		return false;
	}

	/// <summary>The touch's offset from the area's centre, -1 to 1 on each axis, y up; zero with no touch in the area. The scripts pass false, the only mode kept.</summary>
	public Vector2 OnTouchDirection(bool option){
		foreach(Touch t in Input.touches){
			if(!Held(t)) continue;
			Vector2 p = GuiPoint(t);
			return new Vector2(System.Math.Clamp((p.x - AreaTouch.center.x) / (AreaTouch.width / 2), -1, 1),
				System.Math.Clamp((AreaTouch.center.y - p.y) / (AreaTouch.height / 2), -1, 1));
		}
		return new Vector2(0, 0);
	}

	public void Draw(){ GUI.Box(AreaTouch, ""); }
}
