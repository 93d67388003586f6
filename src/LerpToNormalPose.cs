/*
 * Eases a transform back to zero local position and identity rotation, then re-enables its
 * Animator.
 */
using UnityEngine;

public class LerpToNormalPose : MonoBehaviour {
	protected Quaternion rotationLast;
	protected Vector3 positionLast;
	public Transform root;
	public float lerpTime=0.5f;
	protected float time;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(time>0){
			// The blend factor runs from 0 to 1 as time counts down from 0.5 (the default
			// lerpTime) to 0.
			transform.localPosition=Vector3.Lerp(positionLast,Vector3.zero,2*(lerpTime-time));
			transform.localRotation=Quaternion.Lerp(rotationLast,Quaternion.identity,2*(lerpTime-time));
			time-=Time.deltaTime;
			if(time<0){
				// The Animator is re-enabled once the countdown passes zero.
				GetComponent<Animator>().enabled=true;
			}
		}
	}

	/// <summary>
	/// Call this to snapshot the current pose and start the countdown.
	/// </summary>
	public void makeLerp(){
		positionLast=transform.localPosition;
		rotationLast=transform.localRotation;
		time=lerpTime;
	}
}
