using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The Unity player's part: builds the scenes, runs frames, enters triggers, presses C and reports.
/// </summary>
public class Game {
	public const float step = 0.05f;
	public GameObject bike, camera, car, body;
	public ViewController view;
	public MegaWalkLoft walker;
	public readonly List<Trigger> triggers = new List<Trigger>();
	readonly HashSet<Trigger> inside = new HashSet<Trigger>();

	public static void Main() {
		new GameObject("loader").AddComponent<WaitSomeTimeAndLoadGame>();
		while (Application.loadedLevelName != "Main" && Time.time < 1) Player.Frame(step);
		Console.WriteLine("loaded " + Application.loadedLevelName);
		Game game = Build();
		foreach (Trigger t in game.triggers) t.gameObject.SendMessage("OnDrawGizmos");
		for (int frame = 1; frame <= 170; frame++) {
			if (frame % 50 == 0) {
				Console.WriteLine("press C");
				Player.Press(KeyCode.C);
			}
			if (frame == 100) {
				Console.WriteLine("makeLerp");
				game.body.GetComponent<LerpToNormalPose>().makeLerp();
			}
			game.Step();
			if (frame % 10 == 0) game.Report();
		}
	}

	static T Add<T>(string name, Vector3 position) where T : Component, new() {
		GameObject o = new GameObject(name);
		o.transform.position = position;
		return o.AddComponent<T>();
	}

	static AudioSource Sound(GameObject o, float length) {
		AudioSource s = o.AddComponent<AudioSource>();
		s.clip = new AudioClip { length = length };
		return s;
	}

	T Place<T>(string name, MegaSpline path, float distance) where T : Trigger, new() {
		T t = Add<T>(name, path.Interpolate(distance / path.length));
		triggers.Add(t);
		return t;
	}

	/// <summary>Builds Main: the track, the bike, triggers along the track, the camera, a car and a body.</summary>
	public static Game Build() {
		Game g = new Game();
		// 40 straight along z, a quarter circle of radius 20 to the right, then 20 along x.
		List<Vector3> points = new List<Vector3> { Vector3.zero };
		for (int i = 0; i <= 16; i++) points.Add(new Vector3(20 - 20 * MathF.Cos(i * MathF.PI / 32), 0, 40 + 20 * MathF.Sin(i * MathF.PI / 32)));
		points.Add(new Vector3(40, 0, 60));
		MegaSpline path = new MegaSpline(points.ToArray());
		GameObject track = new GameObject("track");
		MegaShapeLoft loft = track.AddComponent<MegaShapeLoft>();
		MegaLoftLayerSimple layer = track.AddComponent<MegaLoftLayerSimple>();
		loft.Layers = new[] { layer };
		layer.layerPath = track.AddComponent<MegaShape>();
		layer.layerPath.splines.Add(path);

		g.bike = new GameObject("bike");
		g.bike.AddComponent<Collider>();
		ViewController v = g.view = g.bike.AddComponent<ViewController>();
		v.animator = g.bike.AddComponent<Animator>();
		v.engineAudio = g.bike.AddComponent<AudioSource>();
		v.SpeedProc = g.bike.AddComponent<SpeedProcessor>();
		g.walker = v.megaLoftFolow = g.bike.AddComponent<MegaWalkLoft>();
		g.walker.surfaceLoft = loft;
		v.loft = true;
		v.Rule = new GameObject("handlebar").transform;
		v.ForwardWheelLeft = new GameObject("front wheel left").transform;
		v.ForwardWheelRight = new GameObject("front wheel right").transform;
		v.wheels = new List<Animator> { v.ForwardWheelLeft.gameObject.AddComponent<Animator>(), v.ForwardWheelRight.gameObject.AddComponent<Animator>() };
		GameObject sounds = new GameObject("sounds");
		v.mainMusic = sounds.AddComponent<AudioSource>();
		v.mainMusic.Play();
		v.soundEndObject = Sound(sounds, 3);
		v.landingAudios = new List<AudioSource> { Sound(sounds, 0.5f) };
		v.audioSources = new[] { Sound(sounds, 1.5f), Sound(sounds, 2), Sound(sounds, 2.5f) };

		g.Place<SetSpeedForObject>("speed 20", path, 0).newSpeed = 20;
		g.Place<JumpTrigger>("jump", path, 20);
		g.Place<JumpTrigger>("landing", path, 26).endJump = true;
		g.Place<FlyTrigger>("fly", path, 32);
		g.Place<FlyTrigger>("fly off", path, 38).off = true;
		g.Place<DriftTrigger>("drift", path, 44).value = 1;
		g.Place<DriftTrigger>("drift end", path, 50).endDrift = true;
		g.Place<WheelsTrigger>("wheels", path, 56);
		g.Place<WheelsTrigger>("wheels off", path, 62).endWheels = true;
		g.Place<OnPhysicsTrigger>("physics", path, 68);
		SetSpeedForObject fast = g.Place<SetSpeedForObject>("speed 30 at once", path, 74);
		fast.newSpeed = 30;
		fast.immidiately = true;
		g.Place<SoundStopTrigger>("sound stop", path, 84);

		g.camera = new GameObject("camera");
		g.camera.AddComponent<SmoothFollow>();
		g.camera.AddComponent<MouseOrbit>();
		g.camera.AddComponent<CamManager>().target = g.bike;

		// A car that steers toward the bike; its left wheels stand lower, so it leans.
		g.car = new GameObject("car");
		g.car.transform.position = new Vector3(60, 0.6f, 0);
		g.car.AddComponent<Rigidbody>();
		WheelPosRot car = g.car.AddComponent<WheelPosRot>();
		car.target = g.bike.transform;
		car.autoGaz = true;
		car.steeringCube = new GameObject("steering cube").transform;
		car.steeringCube.position = g.car.transform.position;
		WheelCollider[] w = new WheelCollider[4];
		for (int i = 0; i < 4; i++) {
			w[i] = Add<WheelCollider>("wheel " + i, new Vector3(59 + i % 2 * 2, 0.6f + i % 2 * 0.1f, i < 2 ? 1.5f : -1.5f));
			w[i].rpm = 120;
		}
		car.wheelColliderFL = w[0];
		car.wheelColliderFR = w[1];
		car.wheelColliderBL = w[2];
		car.wheelColliderBR = w[3];
		car.wheelGeometryFL = new GameObject("mesh FL").transform;
		car.wheelGeometryFR = new GameObject("mesh FR").transform;
		car.wheelGeometryBL = new GameObject("mesh BL").transform;
		car.wheelGeometryBR = new GameObject("mesh BR").transform;
		AntiRollBar bar = g.car.AddComponent<AntiRollBar>();
		bar.WheelL = w[0];
		bar.WheelR = w[1];

		g.body = new GameObject("body");
		g.body.transform.position = new Vector3(1, 2, 3);
		g.body.transform.rotation = Quaternion.Euler(0, 90, 0);
		g.body.AddComponent<Animator>().enabled = false;
		g.body.AddComponent<LerpToNormalPose>();
		return g;
	}

	/// <summary>Runs a frame, then sends OnTriggerEnter to each trigger that the bike has come within 2 of.</summary>
	public void Step() {
		Player.Frame(step);
		foreach (Trigger t in triggers) {
			if (Vector3.Distance(t.transform.position, bike.transform.position) >= 2) inside.Remove(t);
			else if (inside.Add(t)) Enter(t, bike.GetComponent<Collider>());
		}
	}

	public static void Enter(Trigger trigger, Collider other) {
		Console.WriteLine("enter " + trigger.name + " by " + other.name);
		trigger.gameObject.SendMessage("OnTriggerEnter", other);
	}

	/// <summary>Prints the bike's walk, animator flags, steering and sounds, the camera, the car and the body.</summary>
	public void Report() {
		string flags = "", drive = "";
		foreach (string f in new[] { "move", "makeDrift", "jump", "landing", "fly", "WheelsLeft" }) if (view.animator.GetBool(f)) flags += f + " ";
		for (int i = 0; i < 3; i++) if (view.audioSources[i].isPlaying) drive += i;
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture,
			"{0:F2} s: at {1:F1} speed {2} drift {3} {4}| steer {5:F1}/{6:F1} engine {7:F2}/{8:F2} drive [{9}] music {10:F2} | camera {11} {12} | brake {13:F0} torque {14} | body {15} animator {16}",
			Time.time, walker.distance, walker.speed, view.animator.GetFloat("drift"), flags,
			view.Rule.localRotation.eulerAngles.z, view.ForwardWheelLeft.localRotation.eulerAngles.y,
			view.engineAudio.volume, view.engineAudio.pitch, drive, view.mainMusic.volume,
			camera.GetComponent<CamManager>().cameraChangeCount, camera.transform.position,
			car.GetComponent<WheelPosRot>().wheelColliderBL.brakeTorque, car.GetComponent<Rigidbody>().torque, body.transform.localPosition, body.GetComponent<Animator>().enabled));
	}
}
