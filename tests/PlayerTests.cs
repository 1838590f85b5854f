/*
 * Checks the player's touch input. Touch replaces Input.touches with a single touch and runs one
 * 1/60 s frame, so each call is one frame of input, and the InputControl fields are read right
 * after it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest {
	static void Touch(float x, float y, TouchPhase phase, float dx = 0, float dy = 0){
		Input.touches = new[] { new Touch { position = new Vector2(x, y), deltaPosition = new Vector2(dx, dy), phase = phase } };
		Wait(1 / 60f);
	}

	[Fact]
	public void SensitivityIsChosenByDpiOnceAndSaved(){
		Screen.dpi = 320;
		Play(1);
		// Both Plays share this test's prefs file, so the sensitivity chosen at dpi 320 is saved
		// and reused. Replaying at dpi 160 still gives 0.1.
		Assert.Equal(0.1f, Get<FPSInputControllerNew>("Player").TouchSensMult);
		Screen.dpi = 160;
		Play(1);
		Assert.Equal(0.1f, Get<FPSInputControllerNew>("Player").TouchSensMult);
	}

	[Fact]
	public void OnlyADragOutsideEveryControlSteers(){
		Play(1);
		InputControl control = Get<InputControl>("Player");
		foreach(TouchPhase phase in new[] { TouchPhase.Stationary, TouchPhase.Ended }){
			// A drag of (8,-4) at the centre of the 1280x720 screen gives a look of (2,-1), each a
			// quarter of the delta. A Stationary or Ended touch in the next frame resets look to
			// 0.
			Touch(640, 360, TouchPhase.Moved, 8, -4);
			Assert.Equal(2, control.lookX);
			Assert.Equal(-1, control.lookY);
			Touch(640, 360, phase);
			Assert.Equal(0, control.lookX);
		}
		// The same drag at (1180,320) lands on a control and does not steer.
		Touch(1180, 320, TouchPhase.Moved, 8, -4);
		Assert.Equal(0, control.lookX);
	}

	[Fact]
	public void ButtonsAndStickReachTheInput(){
		Play(1);
		InputControl control = Get<InputControl>("Player");
		// Five stationary touches in one frame must all register: four button flags and a stick
		// reading of 0.5 on each axis.
		Input.touches = new[] { new Vector2(1180, 100), new Vector2(150, 370), new Vector2(980, 50), new Vector2(1180, 670), new Vector2(225, 225) }
			.Select(p => new Touch { position = p, phase = TouchPhase.Stationary }).ToArray();
		Wait(1 / 60f);
		Assert.True(control.fireHold && control.sprintHold && control.reloadPress && control.selectNextPress);
		Assert.Equal(0.5f, control.moveX);
		Assert.Equal(0.5f, control.moveY);
	}

	[Fact]
	public void NoInputOnceLostWonOrPaused(){
		foreach(System.Action end in new System.Action[] { GameEvents.GameLost, GameEvents.LevelWon, () => Find("WinPosition").SendMessage("Pause") }){
			// Clears the touches before each Play so the last round's held touch does not run into
			// the loading frames of the new level.
			Input.touches = new Touch[0];
			Play(1);
			end();
			Touch(1180, 100, TouchPhase.Stationary);
			Assert.False(Get<InputControl>("Player").fireHold);
		}
	}

	[Fact]
	public void AmmoLabelShowsTheFirstActiveWeapon(){
		Play(1);
		AmmoBinder binder = Get<AmmoBinder>("AmmoLabel");
		Wait(1 / 60f);
		// The label shows 30/90 for the first weapon and 12/36 for the second, and is empty when
		// neither is active.
		Assert.Equal("30/90", binder.Text.text);
		binder.Weapons[0].gameObject.SetActive(false);
		binder.Weapons[1].gameObject.SetActive(true);
		Wait(1 / 60f);
		Assert.Equal("12/36", binder.Text.text);
		binder.Weapons[1].gameObject.SetActive(false);
		Wait(1 / 60f);
		Assert.Equal("", binder.Text.text);
	}
}
