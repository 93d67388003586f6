/*
 * Base trigger. OnTriggerEnter forwards to the virtual MakeAction, which subclasses override. In
 * the editor it draws an icon and a 2-unit wire sphere.
 */
using UnityEngine;

public class Trigger : MonoBehaviour {
	protected string gizmoName="SpeedGizmo.png";
	private void OnTriggerEnter(Collider other){
		MakeAction(other);
	}
	void OnDrawGizmos()
	{
		Gizmos.DrawIcon(transform.position, gizmoName,true);
		Gizmos.color=Color.white;
		Gizmos.DrawWireSphere( transform.position,2f);
	}
	
	protected virtual void MakeAction(Collider other){
	}
}
