// Stand-in for Unity's Standard Assets MouseOrbit camera script, with no mouse to turn it.
using UnityEngine;

/// <summary>Keeps the camera's direction and puts it distance from the target.</summary>
public class MouseOrbit : MonoBehaviour {
	public Transform target;
	public float distance = 10;

	void LateUpdate() {
		if (target == null) return;
		transform.position = target.position - transform.forward * distance;
	}
}
