using UnityEngine;

/// <summary>
/// Stops the drive sounds, plays the end sound and starts fading the music, on every entry.
/// </summary>
public class SoundStopTrigger : Trigger {

	protected override void MakeAction (Collider other)
	{
		ViewController animatioC=other.GetComponent<ViewController>();
		if(animatioC!=null){
		animatioC.endSound();
		animatioC.MusicSlowlyVolumeDown();
		}
	}


}
