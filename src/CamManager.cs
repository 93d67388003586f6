using UnityEngine;

/// <summary>
/// C cycles through follow camera, orbit camera and neither.
/// </summary>
public class CamManager : MonoBehaviour {
	private SmoothFollow cameraScript;
	private MouseOrbit orbitScript;
    public GameObject target;
    public float dist = 10;

    public int cameraChangeCount;

    void Start()
    {

        cameraScript = GetComponent<SmoothFollow>();
		orbitScript = GetComponent<MouseOrbit>();
    }
    void Update()
    {

		// Target and distance are pushed to both scripts every frame, so changes to dist apply at
		// once.
		cameraScript.target = target.transform;
        cameraScript.distance = dist;
        // Follow height is a third of the distance, e.g. 10 gives 3.33.
        cameraScript.height = dist / 3;

		orbitScript.target = target.transform;
		orbitScript.distance = dist;

        if (Input.GetKeyDown(KeyCode.C))
        {
            cameraChangeCount++;
            // Keeps the mode in 0..2.
            if (cameraChangeCount == 3)
            {
                cameraChangeCount = 0;
            }
        }

        switch (cameraChangeCount)
        {
            case 0:
                orbitScript.enabled = false;
                cameraScript.enabled = true;
                break;
            case 1:
                orbitScript.enabled = true;
                cameraScript.enabled = false;
                break;
            case 2:
                orbitScript.enabled = false;
                cameraScript.enabled = false;
                break;
        }


    }

}
