// Stand-in for MegaFiers' MegaPathFollow: only the speed it is handed; the game walks the loft instead.
using UnityEngine;

/// <summary>Follows a path at speed.</summary>
public class MegaPathFollow : MonoBehaviour {
	public float speed;
}
