// Stand-in for MegaFiers' MegaShape: only its splines.
using System.Collections.Generic;
using UnityEngine;

/// <summary>A shape holding splines.</summary>
public class MegaShape : MonoBehaviour {
	public List<MegaSpline> splines = new List<MegaSpline>();
}
