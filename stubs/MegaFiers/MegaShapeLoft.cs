// Stand-in for MegaFiers' MegaShapeLoft: only its layers, with no surface built.
using UnityEngine;

/// <summary>A loft made of layers.</summary>
public class MegaShapeLoft : MonoBehaviour {
	public MegaLoftLayerSimple[] Layers;
}
