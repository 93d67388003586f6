/*
 * On each entry by a ViewController, plays its ending sound, stops the drive sounds and fades the
 * main music.
 */
using UnityEngine;

public class SoundStopTrigger : Trigger {

	protected override void MakeAction (Collider other)
	{
		ViewController view=other.GetComponent<ViewController>();
		if(view!=null){
		view.endSound();
		view.MusicSlowlyVolumeDown();
		}
	}


}
