/*
 * The first time a ViewController enters, turns the fly animation on, or off when off is set.
 */
using UnityEngine;

public class FlyTrigger : Trigger {
	public bool off;
	public bool once=true;
	protected override void MakeAction (Collider other)
	{
		if(once){
			ViewController view= other.GetComponent<ViewController>();
			if(view!=null)
			{
				view.FlyAnimation(!off);
				once=false;
			}
		}
	}

}
