/*
 * Opens a door the character controller runs into, keeps it open for doorTimer seconds and then
 * closes it, with the door's tag keeping repeated hits from restarting the sequence.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public class collisions : MonoBehaviour {

		public float doorTimer = 3;
		[HideInInspector] public bool hasKey = false;
		private bool lockedSoundPlaying = false;
	
	 public virtual void OnControllerColliderHit(ControllerColliderHit hit ) {
	 		if(hit.gameObject.tag == "doorClosed") 
	 			StartCoroutine(OpenAndShutDoor(hit.gameObject, hit.transform.position));
	
	}
	
	 public virtual IEnumerator OpenAndShutDoor(GameObject hitObject, Vector3 hitPos) {
	
		string originalTag = hitObject.tag;
		Transform hitObjectRoot = hitObject.transform.root;
		
		// Retagging stops further hits from starting a second coroutine while the door is open.
		hitObject.tag = "doorOpened";
		hitObjectRoot.animation.Play("opening");
		
		yield return new WaitForSeconds(doorTimer);
		
		hitObjectRoot.animation.Play("closing");
		// The tag is restored as closing starts, so a hit during the closing animation can start
		// the sequence again.
		hitObject.tag = originalTag;
		
		while (hitObjectRoot.animation.isPlaying) {
			yield return null;
		}
	}
}
