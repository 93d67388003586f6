/*
 * Keeps a car body level by pushing the two wheels of an axle apart in force. Each physics step it
 * measures how far each grounded wheel's suspension is extended and applies opposite forces at the
 * two wheel positions, scaled by the difference in extension.
 */
using UnityEngine;

public class AntiRollBar : MonoBehaviour {
    public WheelCollider WheelL;
    public WheelCollider WheelR;
    public float AntiRoll = 5000.0f;

    void FixedUpdate()
    {
        WheelHit hit = new WheelHit();
        // 1.0 means fully extended, which is the value kept for a wheel with no ground contact.
        float travelL = 1.0f;
        float travelR = 1.0f;

        bool groundedL = this.WheelL.GetGroundHit(out hit);
        if (groundedL)
            travelL = (-this.WheelL.transform.InverseTransformPoint(hit.point).y - this.WheelL.radius) / this.WheelL.suspensionDistance;

        bool groundedR = this.WheelR.GetGroundHit(out hit);
        if (groundedR)
            travelR = (-this.WheelR.transform.InverseTransformPoint(hit.point).y - this.WheelR.radius) / this.WheelR.suspensionDistance;

        // Example: travelL 0.3 and travelR 0.7 give -2000 at the default 5000. The left point is
        // then pushed up by 2000 and the right point down by 2000.
        var antiRollForce = (travelL - travelR) * this.AntiRoll;

        // Force is applied only on grounded wheels, so an airborne wheel gets no push.
        if (groundedL)
            this.rigidbody.AddForceAtPosition(this.WheelL.transform.up * -antiRollForce, this.WheelL.transform.position);
        if (groundedR)
            this.rigidbody.AddForceAtPosition(this.WheelR.transform.up * antiRollForce, this.WheelR.transform.position);
    }
}
