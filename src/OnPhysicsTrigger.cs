/*
 * Subclasses Trigger without overriding MakeAction, so entries run the empty base action.
 */
using UnityEngine;

public class OnPhysicsTrigger : Trigger {
	

	
}
