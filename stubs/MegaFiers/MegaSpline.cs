// Stand-in for MegaFiers' MegaSpline: a polyline through its points instead of a curve.
using UnityEngine;

/// <summary>A spline made of straight pieces between its points, with its length.</summary>
public class MegaSpline {
	readonly Vector3[] points;
	public float length;

	public MegaSpline(params Vector3[] points) {
		this.points = points;
		for (int i = 1; i < points.Length; i++) length += Vector3.Distance(points[i - 1], points[i]);
	}

	/// <summary>The point at fraction alpha of the length, held at the ends.</summary>
	public Vector3 Interpolate(float alpha) {
		float left = Mathf.Clamp(alpha, 0, 1) * length;
		for (int i = 1; i < points.Length; i++) {
			float piece = Vector3.Distance(points[i - 1], points[i]);
			if (left <= piece || i == points.Length - 1) return Vector3.Lerp(points[i - 1], points[i], left / piece);
			left -= piece;
		}
		return points[0];
	}
}
