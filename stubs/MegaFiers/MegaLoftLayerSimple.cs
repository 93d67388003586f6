// Stand-in for MegaFiers' MegaLoftLayerSimple: a layer along a spline, with no cross-section.
using UnityEngine;

/// <summary>A loft layer that runs along spline curve of layerPath, in this object's space.</summary>
public class MegaLoftLayerSimple : MonoBehaviour {
	public MegaShape layerPath;
	public int curve;

	/// <summary>
	/// The point at fraction alpha of the spline, the direction along it there, up and scale one; loft
	/// and crossalpha change nothing.
	/// </summary>
	public Vector3 GetPosAndFrame(MegaShapeLoft loft, float crossalpha, float alpha, float tangent, out Vector3 pos, out Vector3 frameTangent, out Vector3 up, out Vector3 scale) {
		MegaSpline spline = layerPath.splines[curve];
		pos = spline.Interpolate(alpha);
		frameTangent = (spline.Interpolate(alpha + tangent) - spline.Interpolate(alpha - tangent)).normalized;
		up = Vector3.up;
		scale = Vector3.one;
		return pos;
	}
}
