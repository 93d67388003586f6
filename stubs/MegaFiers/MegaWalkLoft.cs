// Stand-in for MegaFiers' MegaWalkLoft: walks along a loft layer's spline, with no surface under it.
using UnityEngine;

/// <summary>
/// While enabled, distance grows by speed each second and the object sits on the layer's spline,
/// facing along it; past the end it stays at the end.
/// </summary>
public class MegaWalkLoft : MonoBehaviour {
	public MegaShapeLoft surfaceLoft;
	public int surfaceLayer;
	public float distance;
	public float crossalpha;
	public float tangent = 0.01f;
	public float speed;

	void Update() {
		distance += speed * Time.deltaTime;
		MegaLoftLayerSimple layer = surfaceLoft.Layers[surfaceLayer];
		float alpha = Mathf.Min(1, distance / layer.layerPath.splines[layer.curve].length);
		Vector3 pos, along, up, scale;
		layer.GetPosAndFrame(surfaceLoft, crossalpha, alpha, tangent, out pos, out along, out up, out scale);
		transform.position = layer.transform.TransformPoint(pos);
		transform.rotation = Quaternion.LookRotation(layer.transform.rotation * along);
	}
}
