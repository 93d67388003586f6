/*
 * The first time a ViewController enters, starts a jump or, with endJump, plays the landing.
 */
using UnityEngine;

public class JumpTrigger : Trigger {
	public bool once=true;
	public bool endJump;
	ViewController view;
	protected override void MakeAction (Collider other)
	{
		if(once){
			view=other.GetComponent<ViewController>();
			if(view!=null)
			{
				view.makeJump(endJump);
				once=false;
			}
		}
	}
	}
