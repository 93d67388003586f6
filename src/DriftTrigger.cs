using UnityEngine;

/// <summary>
/// Fires once per trigger instance, and only after a collider carrying a ViewController enters;
/// other colliders leave it armed.
/// </summary>
public class DriftTrigger : Trigger {

	public bool endDrift;
	public float value;
	ViewController animatioC;
	private bool once=true;
	protected override void MakeAction (Collider other)
	{
		if(once){
			animatioC=other.GetComponent<ViewController>();
			if(animatioC!=null){

			if(endDrift==false)
			{
				animatioC.Drift(value);
			}else{
				animatioC.exitDrift();
				}
				once=false;
			}
		}
	}
}
