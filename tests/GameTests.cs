using System;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in's scene and clock are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of the game, on the example's Main scene.
/// </summary>
public class GameTests {
	// Main as the loader leaves it, started by one frame.
	static Game MainScene(bool noBornOut = true) {
		Application.LoadLevel("Main");
		Game g = Game.Build();
		g.view.noBornOut = noBornOut;
		Player.Frame(Game.step);
		return g;
	}

	static void Run(float seconds) {
		for (int i = 0; i < Math.Round(seconds / 0.01f); i++) Player.Frame(0.01f);
	}

	static void Enter(Game g, string trigger, Collider other = null) {
		Game.Enter(g.triggers.Find(t => t.name == trigger), other ?? g.bike.GetComponent<Collider>());
	}

	static Collider Rock() { return new GameObject("rock").AddComponent<Collider>(); }

	[Fact]
	public void LoaderLoadsMainATenthOfASecondAfterItStarts() {
		Application.LoadLevel("Loader");
		new GameObject("loader").AddComponent<WaitSomeTimeAndLoadGame>();
		Player.Frame(0.05f);
		Player.Frame(0.09f);
		Assert.Equal("Loader", Application.loadedLevelName);
		Player.Frame(0.02f);
		Assert.Equal("Main", Application.loadedLevelName);
	}

	[Fact]
	public void SpeedTriggersEaseOrSetTheWalkerAndTheAnimationFollows() {
		Game g = MainScene();
		Animator a = g.view.animator;
		Enter(g, "speed 20");
		Player.Frame(0.05f);
		Assert.Equal(0.5f, g.walker.speed, 3);
		Assert.True(a.GetBool("stay") && !a.GetBool("move"));
		Assert.Equal(0.5f / 30, g.view.wheels[0].GetFloat("speed"), 3);
		Run(2);
		Assert.Equal(20, g.walker.speed);
		Assert.True(a.GetBool("move") && !a.GetBool("stay"));
		Assert.Equal(0.3f, a.GetFloat("jolting"), 3);
		Enter(g, "speed 30 at once", Rock());
		Assert.Equal(20, g.walker.speed);
		Enter(g, "speed 30 at once");
		Assert.Equal(30, g.walker.speed);
		Assert.Equal(1, g.view.wheels[1].GetFloat("speed"));
	}

	[Fact]
	public void IntroWobbleDriftsLeftThenRightThenStraightUnlessNoBornOut() {
		Game g = MainScene(false);
		Animator a = g.view.animator;
		Run(0.55f);
		Assert.True(a.GetBool("makeDrift"));
		Assert.Equal(-1, a.GetFloat("drift"));
		// The drift to the right finds a drift on: it exits and restarts 0.42 s later.
		Run(0.8f);
		Assert.False(a.GetBool("makeDrift"));
		Run(0.42f);
		Assert.True(a.GetBool("makeDrift"));
		Assert.Equal(1, a.GetFloat("drift"));
		Run(0.4f);
		Assert.False(a.GetBool("makeDrift"));

		a = MainScene().view.animator;
		Run(1);
		Assert.False(a.GetBool("makeDrift"));
	}

	[Fact]
	public void HandlebarAndFrontWheelsTurnIntoTheBendAndStayNearTheEnd() {
		Game g = MainScene();
		g.walker.distance = 50;
		Run(0.2f);
		float bar = g.view.Rule.localRotation.eulerAngles.z;
		float wheel = g.view.ForwardWheelLeft.localRotation.eulerAngles.y;
		Assert.InRange(bar, 1, 40);
		Assert.InRange(wheel, 1, 25);
		Assert.Equal(wheel, g.view.ForwardWheelRight.localRotation.eulerAngles.y);
		// On the last straight, less than 2 from the end.
		g.walker.distance = 90;
		Run(0.2f);
		Assert.Equal(bar, g.view.Rule.localRotation.eulerAngles.z);
	}

	[Fact]
	public void EngineVolumeAndPitchFollowTheSpeedWhileTheWalkerIsEnabled() {
		Game g = MainScene();
		AudioSource engine = g.view.engineAudio;
		g.view.SpeedProc.SetSpeedImmidiately(21);
		Run(3);
		Assert.Equal(0.7f, engine.volume, 2);
		Assert.Equal(1.4f, engine.pitch, 2);
		g.view.SpeedProc.SetSpeedImmidiately(60);
		Run(3);
		Assert.Equal(2, engine.pitch, 2);
		g.walker.enabled = false;
		g.view.SpeedProc.SetSpeedImmidiately(3);
		Run(1);
		Assert.Equal(2, engine.pitch, 2);
	}

	[Fact]
	public void DriveSoundsStartPastSpeedFiveAndTheSoundStopEndsThemAndTheMusic() {
		Game g = MainScene();
		ViewController v = g.view;
		v.SpeedProc.SetSpeedImmidiately(5);
		Run(0.1f);
		Assert.DoesNotContain(v.audioSources, s => s.isPlaying);
		v.SpeedProc.SetSpeedImmidiately(20);
		Run(0.1f);
		Assert.InRange(Assert.Single(v.audioSources, s => s.isPlaying).pitch, 0.9f, 1.2f);
		Enter(g, "sound stop");
		Assert.True(v.soundEndObject.isPlaying);
		Run(1.05f);
		Assert.Equal(0.5f, v.mainMusic.volume, 2);
		Run(1.2f);
		Assert.Equal(0, v.mainMusic.volume);
		Assert.DoesNotContain(v.audioSources, s => s.isPlaying);
		v.soundEndObject.Stop();
		Enter(g, "sound stop");
		Assert.True(v.soundEndObject.isPlaying);
	}

	[Fact]
	public void DriftJumpFlyAndWheelsTriggersActOnceOnTheFirstViewController() {
		Game g = MainScene();
		Animator a = g.view.animator;
		string[] on = { "drift", "jump", "fly", "wheels" }, flags = { "makeDrift", "jump", "fly", "WheelsLeft" };
		foreach (string t in on) Enter(g, t, Rock());
		Assert.DoesNotContain(flags, a.GetBool);
		foreach (string t in on) Enter(g, t);
		Assert.All(flags, f => Assert.True(a.GetBool(f)));
		Assert.Equal(1, a.GetFloat("drift"));
		foreach (string t in new[] { "drift end", "landing", "fly off", "wheels off" }) Enter(g, t);
		Assert.True(a.GetBool("landing"));
		Assert.True(g.view.landingAudios[0].isPlaying);
		Run(0.55f);
		Assert.False(a.GetBool("jump") || a.GetBool("landing"));
		foreach (string t in on) Enter(g, t);
		Assert.DoesNotContain(flags, a.GetBool);
	}

	[Fact]
	public void EachTriggerDrawsItsIconAndAWhiteSphereOfRadiusTwo() {
		Game g = MainScene();
		TextWriter console = Console.Out;
		StringWriter drawn = new StringWriter();
		Console.SetOut(drawn);
		g.triggers.Find(t => t.name == "jump").gameObject.SendMessage("OnDrawGizmos");
		Console.SetOut(console);
		Assert.Equal("gizmo: icon Gizmos/SpeedGizmo.png at (0.0, 0.0, 20.0)\ngizmo: RGBA(1, 1, 1, 1) wire sphere of radius 2 at (0.0, 0.0, 20.0)\n", drawn.ToString());
	}

	[Fact]
	public void CCyclesFollowOrbitAndNeitherAndTheScriptsGetTargetAndDistance() {
		Game g = MainScene();
		SmoothFollow follow = g.camera.GetComponent<SmoothFollow>();
		MouseOrbit orbit = g.camera.GetComponent<MouseOrbit>();
		g.camera.GetComponent<CamManager>().dist = 9;
		for (int presses = 0; presses < 4; presses++) {
			if (presses > 0) Player.Press(KeyCode.C);
			Player.Frame(0.01f);
			Assert.Equal(presses % 3 == 0, follow.enabled);
			Assert.Equal(presses == 1, orbit.enabled);
		}
		Assert.Equal(g.bike.transform, orbit.target);
		Assert.Equal(9, orbit.distance);
		Assert.Equal(3, follow.height);
		Transform bike = g.bike.transform;
		Assert.Equal(0, Vector3.Distance(bike.position - bike.forward * 9 + Vector3.up * 3, g.camera.transform.position), 3);
	}

	[Fact]
	public void MakeLerpEasesThePoseToZeroThenEnablesTheAnimator() {
		Game g = MainScene();
		Transform body = g.body.transform;
		g.body.GetComponent<LerpToNormalPose>().makeLerp();
		Run(0.25f);
		Assert.InRange(body.localPosition.magnitude, 1, 3);
		Assert.False(g.body.GetComponent<Animator>().enabled);
		Run(0.3f);
		Assert.True(g.body.GetComponent<Animator>().enabled);
		Assert.InRange(body.localPosition.magnitude, 0, 0.1f);
	}

	[Fact]
	public void CarSteersAndBrakesByItsTargetAndSitsItsWheelsOnTheGround() {
		Game g = MainScene();
		WheelPosRot car = g.car.GetComponent<WheelPosRot>();
		car.target = new GameObject("target").transform;
		car.target.position = g.car.transform.position + new Vector3(10, 0, 10);
		Player.Frame(0.01f);
		Assert.Equal(15 * MathF.Sqrt(0.5f), car.wheelColliderFL.steerAngle, 3);
		Assert.Equal(1000 * MathF.Sqrt(0.5f), car.wheelColliderBR.brakeTorque, 1);
		car.target.position = g.car.transform.position - new Vector3(0, 0, 10);
		Player.Frame(0.01f);
		Assert.Equal(0, car.wheelColliderBL.brakeTorque);
		Assert.Equal("(59.0, 0.5, 1.5)", car.wheelGeometryFL.position.ToString());
		Assert.Equal(120 * 6 * 0.07f, car.wheelGeometryFL.rotation.eulerAngles.x, 2);
	}

	[Fact]
	public void AntiRollPushesTheLowerSideUpTheOtherDownAndNotAnAirborneWheel() {
		Game g = MainScene();
		Rigidbody body = g.car.GetComponent<Rigidbody>();
		// Travel is 1/3 at the lower left wheel and 2/3 at the right: 5000/3 up at the left, down at the right.
		Player.Frame(0.01f);
		Assert.Equal(0, body.force.magnitude, 2);
		Assert.Equal(-10000 / 3f, body.torque.z, 0);
		g.car.GetComponent<AntiRollBar>().WheelR.transform.position += Vector3.up;
		Player.Frame(0.01f);
		Assert.Equal(10000 / 3f, body.force.y, 0);
	}
}
