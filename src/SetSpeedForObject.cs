/*
 * Changes the speed of any entering object that has a SpeedProcessor. The change is gradual or
 * instant depending on immidiately. It has no once flag, so it fires on every entry.
 */
using UnityEngine;

public class SetSpeedForObject : Trigger {

	public float newSpeed;

	public bool immidiately;

	SpeedProcessor target;
	protected override void MakeAction (Collider other)
	{
		print(name);
		target=other.GetComponent<SpeedProcessor>();
		if(target!=null){
			print("SpeedProcessorDetected");
		}
		if(target!=null){
		if(immidiately==false)
		{
			target.SetSpeed(newSpeed);
		}else{
			target.SetSpeedImmidiately(newSpeed);
			}
		}
	}
}
