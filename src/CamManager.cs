/*
 * Switches among three camera modes on the same object. It writes the target and distance into
 * both SmoothFollow and MouseOrbit every frame, so changes to them apply at once.
 */
using UnityEngine;

public class CamManager : MonoBehaviour {
	private SmoothFollow followScript;
	private MouseOrbit orbitScript;
    public GameObject target;
    public float dist = 10;

    public int cameraChangeCount;

    void Start()
    {

        followScript = GetComponent<SmoothFollow>();
		orbitScript = GetComponent<MouseOrbit>();
    }
    void Update()
    {

		followScript.target = target.transform;
        followScript.distance = dist;
        // Height scales with distance, e.g. 10 gives a height of about 3.33.
        followScript.height = dist / 3;

		orbitScript.target = target.transform;
		orbitScript.distance = dist;

        if (Input.GetKeyDown(KeyCode.C))
        {
            // C cycles 0 → 1 → 2 → 0.
            cameraChangeCount++;
            if (cameraChangeCount == 3)
            {
                cameraChangeCount = 0;
            }
        }

        switch (cameraChangeCount)
        {
            case 0:
                orbitScript.enabled = false;
                followScript.enabled = true;
                break;
            case 1:
                orbitScript.enabled = true;
                followScript.enabled = false;
                break;
            // Mode 2 disables both scripts, leaving the camera where it last was.
            case 2:
                orbitScript.enabled = false;
                followScript.enabled = false;
                break;
        }


    }

}
