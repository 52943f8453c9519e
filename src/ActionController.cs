/*
 * Turns an integer action code into settings on an AnimController, choosing its action and, for
 * gadget codes, which gadget to use. Start uses the one on the same GameObject if none was
 * assigned, so setAction relies on Start having run or on animScript being set beforehand.
 */
using UnityEngine;

public class ActionController : MonoBehaviour {
	public AnimController animScript;
	
	private void Start () {
		if (animScript == null) {
			animScript = GetComponent<AnimController> ();
		}
	}
	
	/// <summary>
	/// Codes outside 0 to 9 change nothing. Codes 5 to 8 set both fields; for example, 6 sets the
	/// action to gadget and the gadget to backPack0.
	/// </summary>
	public void setAction (int actionNumber) {
		switch (actionNumber) {
		case 0:
			animScript.action = AnimController.triggerAction.nothing;
			break;
		case 1:
			animScript.action = AnimController.triggerAction.loot;
			break;
		case 2:
			animScript.action = AnimController.triggerAction.winken;
			break;
		case 3:
			animScript.action = AnimController.triggerAction.comeHere;
			break;
		case 4:
			animScript.action = AnimController.triggerAction.crouch;
			break;
		case 5:
			animScript.action = AnimController.triggerAction.gadget;
			animScript.gadget = AnimController.gadgetType.gun;
			break;
		case 6:
			animScript.action = AnimController.triggerAction.gadget;
			animScript.gadget = AnimController.gadgetType.backPack0;
			break;
		case 7:
			animScript.action = AnimController.triggerAction.gadget;
			animScript.gadget = AnimController.gadgetType.backPack1;
			break;
		case 8:
			animScript.action = AnimController.triggerAction.gadget;
			animScript.gadget = AnimController.gadgetType.photo;
			break;
		// Code 9 clears only the gadget and leaves the current action unchanged.
		case 9:
			animScript.gadget = AnimController.gadgetType.nothing;
			break;
		}
	}
}
