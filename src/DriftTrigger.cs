/*
 * The first time an object with a ViewController enters, starts a drift with value or ends the
 * drift.
 */
using UnityEngine;

public class DriftTrigger : Trigger {

	public bool endDrift;
	public float value;
	ViewController view;
	private bool once=true;
	protected override void MakeAction (Collider other)
	{
		if(once){
			view=other.GetComponent<ViewController>();
			if(view!=null){

			if(endDrift==false)
			{
				view.Drift(value);
			}else{
				view.exitDrift();
				}
				// Cleared only after a ViewController is found, so other colliders don't use up
				// the one shot.
				once=false;
			}
		}
	}
}
