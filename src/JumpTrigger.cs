using UnityEngine;

/// <summary>
/// Starts a jump, or a landing when endJump is set, for the first ViewController to enter.
/// </summary>
public class JumpTrigger : Trigger {
	public bool once=true;
	public bool endJump;
	ViewController animatioC;
	protected override void MakeAction (Collider other)
	{
		if(once){
			animatioC=other.GetComponent<ViewController>();
			if(animatioC!=null)
			{
				animatioC.makeJump(endJump);
				once=false;
			}
		}
	}
	}
