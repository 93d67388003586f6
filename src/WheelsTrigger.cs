using UnityEngine;

/// <summary>
/// Switches the left or right wheels animation on, or off when endWheels is set, once per instance.
/// </summary>
public class WheelsTrigger : Trigger {
	public bool right;
	public bool endWheels;
		ViewController animatioC;
		private bool once=true;
	protected override void MakeAction (Collider other)
	{
		if(once){
			animatioC=other.GetComponent<ViewController>();
			if(animatioC!=null){
			if(right==false)
			{
				animatioC.WhelsLeft(!endWheels);
			}else{
				animatioC.WhelsRight(!endWheels);
				}
				once=false;
			}

		}
	}
}
