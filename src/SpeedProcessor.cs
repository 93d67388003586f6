using System;
using UnityEngine;

/// <summary>
/// Holds the object's speed and hands it to the MegaWalkLoft and MegaPathFollow on the same object;
/// SetSpeed eases toward a new speed, SetSpeedImmidiately takes it at once, and each change is
/// reported through ChangeSpeed.
/// </summary>
public class SpeedProcessor : MonoBehaviour {
	public event Action<float> ChangeSpeed;
	// Speed gained or lost each second while easing, e.g. 10 takes 2 s from 0 to 20.
	public float acceleration=10;
	float speed;
	float targetSpeed;

	public void SetSpeed(float newSpeed){
		targetSpeed=newSpeed;
	}
	public void SetSpeedImmidiately(float newSpeed){
		targetSpeed=newSpeed;
		applySpeed(newSpeed);
	}
	void Update(){
		if(speed!=targetSpeed)applySpeed(Mathf.MoveTowards(speed,targetSpeed,acceleration*Time.deltaTime));
	}
	void applySpeed(float value){
		speed=value;
		MegaWalkLoft walk=GetComponent<MegaWalkLoft>();
		if(walk!=null)walk.speed=speed;
		MegaPathFollow path=GetComponent<MegaPathFollow>();
		if(path!=null)path.speed=speed;
		if(ChangeSpeed!=null)ChangeSpeed(speed);
	}
}
