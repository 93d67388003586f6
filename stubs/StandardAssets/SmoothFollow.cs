// Stand-in for Unity's Standard Assets SmoothFollow camera script, without its damping.
using UnityEngine;

/// <summary>Keeps the camera distance behind and height above the target, looking at it.</summary>
public class SmoothFollow : MonoBehaviour {
	public Transform target;
	public float distance = 10;
	public float height = 5;

	void LateUpdate() {
		if (target == null) return;
		transform.position = target.position - target.forward * distance + Vector3.up * height;
		transform.LookAt(target);
	}
}
