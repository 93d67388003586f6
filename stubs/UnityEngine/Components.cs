// Stand-in for the Unity engine (UnityEngine): colliders, wheels, rigid bodies, animators and audio, without physics or sound.
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>A shape that reports trigger entries.</summary>
	public class Collider : Component {
	}

	/// <summary>Where a wheel touches the ground.</summary>
	public struct WheelHit {
		public Vector3 point;
	}

	/// <summary>
	/// A wheel over the ground plane y = 0; rpm is set by the host, as there is no physics.
	/// </summary>
	public class WheelCollider : Collider {
		public float radius = 0.5f;
		public float suspensionDistance = 0.3f;
		public float steerAngle;
		public float brakeTorque;
		public float rpm;

		/// <summary>The point straight below; true when the wheel hangs within radius plus suspension of the ground.</summary>
		public bool GetGroundHit(out WheelHit hit) {
			Vector3 p = transform.position;
			hit = new WheelHit { point = new Vector3(p.x, 0, p.z) };
			return p.y <= radius + suspensionDistance;
		}
	}

	/// <summary>Sums the forces put on it in a frame, and their torque about its position.</summary>
	public class Rigidbody : Component {
		public Vector3 force { get; internal set; }
		public Vector3 torque { get; internal set; }

		public void AddForceAtPosition(Vector3 force, Vector3 position) {
			this.force += force;
			torque += Vector3.Cross(position - transform.position, force);
		}
	}

	/// <summary>Animation parameters, stored by name.</summary>
	public class Animator : Behaviour {
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { return floats.GetValueOrDefault(name); }
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.GetValueOrDefault(name); }
	}

	/// <summary>A sound clip's length in seconds.</summary>
	public class AudioClip : Object {
		public float length;
	}

	/// <summary>
	/// A sound that plays from time to the clip's end at its pitch, or on until stopped without a clip.
	/// </summary>
	public class AudioSource : Behaviour {
		float volumeValue = 1;
		float endsAt;
		public AudioClip clip;
		public float pitch = 1;
		public float time;

		/// <summary>0 to 1, as Unity clamps it.</summary>
		public float volume { get { return volumeValue; } set { volumeValue = Mathf.Clamp(value, 0, 1); } }
		public bool isPlaying { get { return Time.time < endsAt; } }

		public void Play() { endsAt = clip == null ? float.MaxValue : Time.time + (clip.length - time) / pitch; }
		public void Stop() { endsAt = 0; }
	}
}
