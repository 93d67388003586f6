/*
 * Waits 0.1 s after start, then loads the "Main" scene.
 */
using UnityEngine;
using System.Collections;

public class WaitSomeTimeAndLoadGame : MonoBehaviour {
	private float time=0.1f;
	private string gameScene="Main";
	void Start () {
		StartCoroutine(loadgame());
	}
	IEnumerator loadgame(){
		yield return new WaitForSeconds(time);
		Application.LoadLevel(gameScene);
		
		
	}
	void Update () {
	
	}

		
}
