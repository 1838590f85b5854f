/*
 * Converts on-screen touches into values on a shared InputControl every frame. Touches inside the
 * six button areas drive fire, zoom, move, reload, weapon change and sprint, and any touch outside
 * them drives looking. Sensitivity is read from PlayerPrefs in Start, given a default based on
 * screen dpi, and saved back in OnDestroy. The end, loss, win and pause events set gameEnded,
 * which clears all input and hides the buttons.
 */
using UnityEngine;


public class FPSInputControllerNew : MonoBehaviour {

	
	public InputControl control;
	public TouchScreenVal touchShoot, touchZoom, touchMove, touchReload, touchChangeWeapon, touchSprint;	
	public float TouchSensMult;
	bool zoomHeld, flag, flag1;
	
	bool gameEnded;

	void Start () {
		Application.targetFrameRate = 60;
		Screen.lockCursor = false;

		TouchSensMult = PlayerPrefs.GetFloat("TouchSensitivity", 0);
		// GetFloat returns 0 when the key is not set. In that case screens below 240 dpi get 0.25
		// and all others get 0.1.
		if(TouchSensMult == 0){
			if(Screen.dpi<240)
				TouchSensMult = 0.25f;
			else
				TouchSensMult = 0.1f;
			PlayerPrefs.SetFloat("TouchSensitivity", TouchSensMult);
		}
	}

	void OnEnable(){
		GameEvents.OnGameEnded += GameEnded;
		GameEvents.OnGameLost += GameEnded;
		GameEvents.OnLevelWon += LevelWon;
		GameEvents.OnGamePause += GamePaused;
	}

	void OnDisable(){
		GameEvents.OnGameEnded -= GameEnded;
		GameEvents.OnLevelWon -= LevelWon;
		GameEvents.OnGamePause -= GamePaused;
		GameEvents.OnGameLost -= GameEnded;
	}

	void GamePaused (bool isPaused)
	{
		// Unpausing sets gameEnded back to false, which turns input on again.
		if(isPaused)
			gameEnded = true;
		else
			gameEnded = false;
	}


	void OnDestroy(){
		PlayerPrefs.SetFloat("TouchSensitivity", TouchSensMult);
	}

	void GameEnded(){
		gameEnded = true;


	}

	void LevelWon(){
		gameEnded = true;
	}

	void Update () {
		if(!gameEnded && Input.touchCount>0){
			for (int i = 0; i < Input.touchCount; i++)
			{
				// Touch y counts up from the bottom of the screen. Subtracting it from
				// Screen.height gives the top-left origin that OnGUI uses, where the areas are
				// drawn.
				Vector2 point = new Vector2(Input.touches[i].position.x, Screen.height - Input.touches[i].position.y);

				// Only touches outside every button area count as look input. If several such
				// touches exist, the last one processed in the frame sets the value.
				if(!touchShoot.AreaTouch.Contains(point) && !touchZoom.AreaTouch.Contains(point) && !touchMove.AreaTouch.Contains(point) && !touchReload.AreaTouch.Contains(point) && !touchChangeWeapon.AreaTouch.Contains(point) && !touchSprint.AreaTouch.Contains(point)){

					// Example: a finger that moves 20 px right this frame at sensitivity 0.25 sets
					// lookX to 5.
					if (Input.touches[i].phase == TouchPhase.Moved)
					{
						// Look follows the per-frame finger delta times the sensitivity. An ended,
						// cancelled or still touch zeroes it so the view stops turning.
						control.lookX = Input.touches[i].deltaPosition.x*TouchSensMult;
						control.lookY = Input.touches[i].deltaPosition.y*TouchSensMult;
						
					}
					else if ((Input.touches[i].phase == TouchPhase.Ended || Input.touches[i].phase == TouchPhase.Canceled || Input.touches[i].phase == TouchPhase.Stationary)){
						control.lookY = 0;
						control.lookX = 0;
					}
				}
			}
			if(touchZoom.OnTouchPress()){
				// zoomHeld is tracked here but is not passed on to control.
				zoomHeld = true;
			}
			if(touchZoom.OnTouchRelease() && zoomHeld){
				zoomHeld = false;
			}
		
			// Every button is read again each frame, so each flag is true only in frames where its
			// area reports a press.
			if(touchShoot.OnTouchPress()){
				control.fireHold = true;
			}else{
				control.fireHold = false;
			}
			if(touchReload.OnTouchPress()){
				control.reloadPress = true;
			}else{
				control.reloadPress = false;
			}
			if(touchChangeWeapon.OnTouchPress()){
				control.selectNextPress = true;
			}else{
				control.selectNextPress = false;
			}
			if(touchSprint.OnTouchPress()){
				control.sprintHold = true;
			}else{
				control.sprintHold = false;
			}
			Vector2 move = touchMove.OnTouchDirection(false);
			control.moveX = move.x;
			control.moveY = move.y;
		}else{
			// With no fingers down, or once the game has ended or paused, all input is cleared.
			control.lookX = 0;
			control.lookY = 0;
			control.moveX = control.moveY = 0;
			control.fireHold = control.reloadPress = control.selectNextPress = control.sprintHold = false;
		}
	}
	void OnGUI(){
		if(!gameEnded){
			touchShoot.Draw();
			touchZoom.Draw();
			touchMove.Draw();
			touchReload.Draw();
			touchChangeWeapon.Draw();
			touchSprint.Draw();
			GUILayout.Label(TouchSensMult.ToString());
		}
	}
}
