/*
 * Drives Level1 through the text player and checks the state the game scripts leave behind: wheel
 * torques and steering, the checkpoint arrow, score and unlocked level in PlayerPrefs, which
 * dialogs show, time scale, timer text and controls scaled to the screen. Each test begins with
 * Game.Start or Game.ToLevel, which clear the saved prefs and make Program.Start reset timeScale,
 * the mouse flag and the touch list. As a result, no test depends on another's state. Tests that
 * set Input.acceleration put it back themselves.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LevelTests
{
	static WheelCollider Wheel(int n)
	{
		return Game.Find("wheel" + n).GetComponent<WheelCollider>();
	}

	static string Text(string name)
	{
		return Game.Find(name).GetComponent<TextMesh>().text;
	}

	[Fact]
	public void TouchPadsDriveTheCar()
	{
		Game.ToLevel();
		Game.Run("touch forward", "frames 2");
		// Rear drive by default: the asserts expect torque 300 on wheels 2 and 3 and none on wheel
		// 0.
		Assert.Equal((300f, 300f, 0f), (Wheel(2).motorTorque, Wheel(3).motorTorque, Wheel(0).motorTorque));
		Assert.Equal(30f, Game.Find("forward").transform.localRotation.eulerAngles.y);
		Game.Run("untouch forward");
		Assert.Equal(0f, Wheel(2).motorTorque);
		Game.Run("touch reverse");
		Assert.Equal(-300f, Wheel(3).motorTorque);
		Game.Run("untouch reverse", "touch brake");
		Assert.Equal(new[] { 300f, 300f, 300f, 300f }, new[] { Wheel(0).brakeTorque, Wheel(1).brakeTorque, Wheel(2).brakeTorque, Wheel(3).brakeTorque });
		Assert.Equal(0f, Wheel(2).motorTorque);
		Game.Run("untouch brake", "touch right", "frames 10");
		// Ten held frames giving 5 means the asserts expect 0.5 of steer per frame.
		Assert.Equal((5f, 5f), (Wheel(0).steerAngle, Wheel(1).steerAngle));
		Game.Run("frames 30");
		// 40 frames would reach 20 at that rate, so 15 is the limit the asserts expect; the front
		// disk turns with it.
		Assert.Equal(15f, Wheel(0).steerAngle);
		Assert.Equal(15f, Game.Find("disk1").transform.localRotation.eulerAngles.y);
		Game.Run("untouch right", "frames 5");
		// 15 down to 10 in five frames: the asserts expect the wheels to return by 1 per frame
		// once the pad is released.
		Assert.Equal(10f, Wheel(1).steerAngle);
		Game.Run("frames 10", "touch left", "frames 40");
		Assert.Equal((-15f, -15f), (Wheel(0).steerAngle, Game.Find("disk0").transform.localRotation.eulerAngles.y));
		// A touch at (0, 0) replaces the left pad's touch and ends it, since touches are matched
		// only through the list the frame reads.
		Input.touches[0] = new Touch { position = new Vector2(0, 0), phase = TouchPhase.Ended };
		Game.Run("frames 20");
		Assert.Equal(0f, Wheel(0).steerAngle);

		Game.Start();
		PlayerPrefs.SetInt("fourwheeldrive", 1);
		PlayerPrefs.SetInt("steering", 1);
		// With the fourwheeldrive pref, wheel 0 gets torque too; the prefs are set after Start's
		// clear and before the level loads.
		Game.Run("click play", "click select", "click Level1", "touch forward");
		Assert.Equal(300f, Wheel(0).motorTorque);
		Game.Run("touch brake");
		Assert.Equal(0f, Wheel(1).motorTorque);
		Input.acceleration = new Vector3(0.5f, 0, 0);
		Game.Run("frames 1");
		Input.acceleration = new Vector3(0, 0, 0);
		// A 0.5 tilt for one frame with the steering pref gives steer 10.
		Assert.Equal(10f, Wheel(0).steerAngle);
	}

	[Fact]
	public void MousePadsDriveTheCarInTheEditor()
	{
		Game.ToLevel("--editor");
		var seen = Game.Watch(() => Wheel(2).motorTorque + " " + Wheel(0).brakeTorque + " " + Wheel(0).steerAngle);
		Game.Run("hold forward 3", "click reverse", "click brake");
		// Hold 3 gives three frames at 300 and a release frame at 0; each click gives one pressed
		// frame and one release frame, so there are eight readings in all. The probe is made last,
		// so it reads after the car's Update.
		Assert.Equal(new[] { "300 0 0", "300 0 0", "300 0 0", "0 0 0", "-300 0 0", "0 0 0", "0 300 0", "0 0 0" }, seen);
		seen.Clear();
		Game.Run("click right");
		// The asserts expect the right pad's steer to show only on the release frame, at 0.5.
		Assert.Equal(new[] { "0 0 0", "0 0 0.5" }, seen);
	}

	[Fact]
	public void HornSounds()
	{
		Game.ToLevel();
		Assert.Contains("[audio] horn", Game.Run("click horn"));
	}

	[Fact]
	public void CheckpointsLeadToTheFinalSpot()
	{
		Game.ToLevel();
		var arrow = Game.Find("Arrow").transform;
		Assert.Equal(90f, arrow.localRotation.eulerAngles.y);
		Game.Run("trigger parking1");
		Assert.Null(Game.Find("parking1"));
		Assert.NotNull(Game.Find("parking2"));
		Assert.Equal(-90f, arrow.localRotation.eulerAngles.y);
		// Each checkpoint adds 100 to the saved score and its text; the arrow turns from 90 to
		// -90.
		Assert.Equal((100, "100"), (PlayerPrefs.GetInt("score"), Text("score")));
		Game.Run("trigger parking2");
		Assert.NotNull(Game.Find("final"));
		Assert.Equal(-90f, arrow.localRotation.eulerAngles.x);
		Assert.Equal(200, PlayerPrefs.GetInt("score"));

		Game.Run("collide pTorus1");
		Assert.NotNull(Game.Find("success"));
		Assert.Null(Game.Find("final"));
		Assert.Equal(0f, Time.timeScale);
		// Finishing adds 1000 to the 200 from the checkpoints and opens level 2.
		Assert.Equal((1200, 2), (PlayerPrefs.GetInt("score"), PlayerPrefs.GetInt("LevelOpen")));
	}

	[Fact]
	public void CrashesFailTheLevel()
	{
		Game.ToLevel();
		Game.Run("collide polySurface90");
		Assert.Null(Game.Find("failed"));
		Assert.NotNull(Game.Find("excavatorcontrollers"));
		Game.Run("collide wall");
		Assert.NotNull(Game.Find("failed"));
		Assert.Equal(0f, Time.timeScale);

		Game.Run("click restart");
		// The death animation plays at once, yet the asserts expect the failed dialog to be absent
		// at 40 frames and present by 46.
		Assert.Contains("[animation] civilian Death", Game.Run("collide civilian", "frames 40"));
		Assert.Null(Game.Find("failed"));
		Game.Run("frames 6");
		Assert.NotNull(Game.Find("failed"));
	}

	[Fact]
	public void TimerCountsDownToTimesUp()
	{
		Game.ToLevel();
		Assert.Equal("29/30", Text("timer"));
		// The timer reads 29/30 after the first frame; 880 more frames (about 29.3 s at 30 per
		// second) bring it to 0/30, and 30 more bring up timesup.
		Game.Run("frames 880");
		Assert.Equal("0/30", Text("timer"));
		Assert.Null(Game.Find("timesup"));
		Game.Run("frames 30");
		Assert.NotNull(Game.Find("timesup"));
		Assert.Null(Game.Find("excavatorcontrollers"));
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void PauseStopsTheLevelAndResumeGoesOn()
	{
		Game.ToLevel();
		Assert.Contains("[ads] showBanner", Game.Run("click pause"));
		Assert.NotNull(Game.Find("paused"));
		Assert.Null(Game.Find("excavatorcontrollers"));
		// Pausing stops time and sets all the brakes to 900.
		Assert.Equal((0f, 900f, 900f), (Time.timeScale, Wheel(0).brakeTorque, Wheel(3).brakeTorque));
		var left = Text("timer");
		Game.Run("frames 60");
		Assert.Equal(left, Text("timer"));

		Assert.Contains("[ads] hideBanner", Game.Run("click resume"));
		Assert.Null(Game.Find("paused"));
		Assert.NotNull(Game.Find("excavatorcontrollers"));
		Assert.Equal((1f, 0f), (Time.timeScale, Wheel(3).brakeTorque));
		Game.Run("frames 60");
		Assert.NotEqual(left, Text("timer"));
	}

	[Fact]
	public void DialogButtonsRestartAndGoOn()
	{
		Game.ToLevel();
		Assert.Contains("[scene] Level1", Game.Run("click pause", "click restart"));
		Assert.Null(Game.Find("paused"));
		// Level1 is scene index 3, after the menu, vehicle selection and level selection scenes.
		Assert.Equal((3, 1f), (Application.loadedLevel, Time.timeScale));
		Game.Run("trigger parking1", "trigger parking2", "collide pTorus1", "click next");
		Assert.Equal("Level2", Application.loadedLevelName);
		Game.Run("send hdCamera Btn_Restart");
		// Restart from Level2 reloads index 4, and next then moves on to index 5.
		Assert.Equal(4, Application.loadedLevel);
		Assert.NotNull(Game.Find("levelnumber"));
		Game.Run("send hdCamera Btn_Next");
		Assert.Equal(5, Application.loadedLevel);
	}

	[Fact]
	public void BannerMarkerColourAndScaledControls()
	{
		Game.Start();
		PlayerPrefs.SetInt("score", 5000);
		Game.Run("click play", "frames 30", "click next", "click select", "click Level1");
		Assert.Equal("green", Game.Find("body").renderer.material.mainTexture.name);
		Assert.Equal("Level1", Text("levelnumber"));
		var marker = Game.Find("parking1").renderer.material;
		Assert.Equal("red", marker.mainTexture.name);
		// The marker switches texture every 15 frames.
		Game.Run("frames 15");
		Assert.Equal("red1", marker.mainTexture.name);
		Game.Run("frames 15");
		Assert.Equal("red", marker.mainTexture.name);
		Game.Run("frames 55");
		Assert.NotNull(Game.Find("levelnumber"));
		Game.Run("frames 10");
		// The level number is still shown 85 frames after loading and gone by 95.
		Assert.Null(Game.Find("levelnumber"));
		var controls = Game.Find("excavatorcontrollers").transform;
		Assert.Equal((1f, 1f), (controls.localScale.x, controls.localPosition.x));

		Game.ToLevel("--screen", "1280x720");
		controls = Game.Find("excavatorcontrollers").transform;
		// At 1280x720 the aspect ratio is 1.7778 against the 1.6667 of 800x480, a factor of
		// 1.0667, which the asserts expect on both the controls' scale and their x.
		Assert.Equal(1.0667f, controls.localScale.x, 0.0001f);
		Assert.Equal(1.0667f, controls.localPosition.x, 0.0001f);
	}

	[Fact]
	public void UtilsMapTheLayoutToTheScreen()
	{
		Game.Start("--screen", "1280x720");
		// Layout numbers scale from 800x480: getX(400) gives 400×1280/800 = 640 and getY(240)
		// gives 240×720/480 = 360; percX(50) is half of 1280 and percY(25) a quarter of 720.
		Assert.Equal((640f, 360f), (Utils.getX(400), Utils.getY(240)));
		Assert.Equal((640f, 180f), (Utils.percX(50), Utils.percY(25)));
		var seen = Game.Watch(() => new Utils().isBackKeyPressed().ToString());
		Game.Run("frames 1", "key Escape", "frames 1");
		// Escape is seen only on the frame after the key command, as keysDown is cleared at the
		// end of each frame.
		Assert.Equal(new[] { "False", "True", "False" }, seen);
	}
}
