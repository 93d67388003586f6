/*
 * Steers a four-wheel WheelCollider car toward a target and keeps the wheel meshes on the
 * colliders. A helper transform looks at the target. Its alignment with the car's forward and
 * right axes gives a throttle-like value and a front steering angle. Each frame the meshes are
 * placed at the contact point raised by the radius and spun by the collider rpm.
 */
using UnityEngine;

public class WheelPosRot : MonoBehaviour {
	public Transform target;
	public Transform steeringCube;
	public WheelCollider wheelColliderFR;
	public WheelCollider wheelColliderFL;
	public WheelCollider wheelColliderBR;
	public WheelCollider wheelColliderBL;
	public Transform wheelGeometryFR;
	public Transform wheelGeometryFL;
	public Transform wheelGeometryBR;
	public Transform wheelGeometryBL;
	
	/// <summary>
	/// A single hit buffer is reused for all four ground queries.
	/// </summary>
	WheelHit wheelHit1;
	float turn;
	float gaz;
	public bool autoGaz;
	void Start () {
		
	}
	

	void Update () {
		steeringCube.LookAt(target);
		// The dot products put gaz in -20..20 and turn in -15..15 degrees. A target straight to
		// the right gives turn 15 and gaz 0.
		gaz=Vector3.Dot(steeringCube.forward,transform.forward)*20;
		turn=Vector3.Dot(steeringCube.forward,transform.right)*15;
		print("forward"+gaz);
		print("Right"+turn);
		
		wheelColliderFR.steerAngle=turn;
		wheelColliderFL.steerAngle=turn;
		if(autoGaz){
			// With autoGaz, rear brake torque is gaz*50 (up to 1000) while the target is ahead,
			// and 0 when it is behind.
			if(gaz<0){
				wheelColliderBR.brakeTorque=0;
				wheelColliderBL.brakeTorque=0;
			}else{
		wheelColliderBR.brakeTorque=gaz*50;
		wheelColliderBL.brakeTorque=gaz*50;
			}
		}
		
		if(wheelColliderFR.GetGroundHit(out wheelHit1)){
			// Meshes are moved only while grounded. An airborne wheel keeps its last position.
			wheelGeometryFR.position=wheelHit1.point+wheelColliderFR.transform.up*wheelColliderFR.radius;
		}
		if(wheelColliderFL.GetGroundHit(out wheelHit1)){
			wheelGeometryFL.position=wheelHit1.point+wheelColliderFL.transform.up*wheelColliderFL.radius;
		}
		if(wheelColliderBR.GetGroundHit(out wheelHit1)){
			wheelGeometryBR.position=wheelHit1.point+wheelColliderBR.transform.up*wheelColliderBR.radius;
		}
		if(wheelColliderBL.GetGroundHit(out wheelHit1)){
			wheelGeometryBL.position=wheelHit1.point+wheelColliderBL.transform.up*wheelColliderBL.radius;
		}
		
		// Spins each mesh by rpm*6 degrees a second.
		wheelGeometryFR.Rotate(wheelColliderFR.rpm*6*Time.deltaTime,0,0);
		wheelGeometryFL.Rotate(wheelColliderFL.rpm*6*Time.deltaTime,0,0);
		wheelGeometryBR.Rotate(wheelColliderBR.rpm*6*Time.deltaTime,0,0);
		wheelGeometryBL.Rotate(wheelColliderBL.rpm*6*Time.deltaTime,0,0);
	}
}
