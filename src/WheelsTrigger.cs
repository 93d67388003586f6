/*
 * The first time a ViewController enters, sets the left or right wheels flag, true normally and
 * false when endWheels is set.
 */
using UnityEngine;

public class WheelsTrigger : Trigger {
	public bool right;
	public bool endWheels;
		ViewController view;
		private bool once=true;
	protected override void MakeAction (Collider other)
	{
		if(once){
			view=other.GetComponent<ViewController>();
			if(view!=null){
			if(right==false)
			{
				view.WheelsLeft(!endWheels);
			}else{
				view.WheelsRight(!endWheels);
				}
				once=false;
			}

		}
	}
}
