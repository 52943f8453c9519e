/*
 * Drives the character's Animator and gadget objects each frame unless the game is paused. Update
 * sends the movement speed to the Animator, shows only the chosen gadget, and turns the Action
 * button into an Animator trigger or a toggle of gunUse or photoUse. It then poses the backpack by
 * the current Animator state, and from the two flags it switches the ShootingController's target
 * mode and the movement controller's controllability. LateUpdate bends the hand and finger bones
 * while the photo object is visible. Other scripts lock input through setSperrStatus and
 * setSonderSperrStatus.
 */
using UnityEngine;

public class AnimController : MonoBehaviour {

	/// <summary>
	/// Selects what the Action button does in Update; nothing starts no animation.
	/// </summary>
	public enum triggerAction
	{
		nothing,
		loot,
		winken,
		comeHere,
		crouch,
		gadget
    }

	/// <summary>
	/// Selects which object Update shows; photo shows nothing until photoUse reaches the Photo
	/// states.
	/// </summary>
	public enum gadgetType
	{
		nothing,
		gun,
		backPack0,
		backPack1,
		photo
    }

	public bool gunUse, photoUse;
	public GameObject gun, photo, backpack0, backpack1;
	/// <summary>
	/// Backpack poses as local position and Euler angles: On relative to spineTransform, Trans
	/// relative to handTransform, Off relative to this object.
	/// </summary>
	public Vector3 PosBpOn = new Vector3(-0.07f, -0.14f, 0.0f);
	public Vector3 RotBpOn = new Vector3(357.0f, 270.0f, 360.0f);
	public Vector3 PosBpTrans = new Vector3(0.14f, -0.2f, 0.1f);
	public Vector3 RotBpTrans = new Vector3(16.0f, 88.0f, 277.0f);
	public Vector3 PosBpOff = new Vector3(0.0f, 0.2f, 0.42f);
	public Vector3 RotBpOff = new Vector3(290.0f, 8.0f, 180.0f);

	/// <summary>
	/// Gun poses relative to the gun's own parent: Armed applies only during the Fire or
	/// WeaponInstant state while gunUse holds, NotArmed otherwise.
	/// </summary>
	public Vector3 PosGunArmed = new Vector3(-0.233f, 0.424f, 0.075f);
	public Vector3 RotGunArmed = new Vector3(7.802f, 275.782f, 304.414f);
	public Vector3 PosGunNotArmed = new Vector3(-0.083f, -0.103f, 0.023f);
	public Vector3 RotGunNotArmed = new Vector3(4.151f, 19.83f, 86.201f);

	/// <summary>
	/// Falls back to backpack0 each frame so the posing code always has a target, even when no
	/// backpack is chosen.
	/// </summary>
	private GameObject backPack;
	/// <summary>
	/// gesperrt blocks new actions; sonderGesperrt forces the gun or photo on and is cleared by
	/// every setSperrStatus call.
	/// </summary>
	private bool gesperrt, sonderGesperrt;

	public triggerAction action;
	public gadgetType gadget;

	public Transform handTransform, spineTransform;

	private Animator animCtrl;
	private ThirdPersonControllerLock_C ctrlScript;
	private ThirdPersonCameraLock_C camScript;
	private ShootingController sightScript;

	public Transform RightHand0, LeftHand0, LeftArm;

	void Awake()
	{
		sightScript = GetComponent<ShootingController>();
		animCtrl = GetComponent<Animator>();
		ctrlScript = GetComponent<ThirdPersonControllerLock_C>();
		camScript = GetComponent<ThirdPersonCameraLock_C>();

		// The paths begin with this object's name, so a renamed rig or missing bone makes Find
		// return null and .transform throws here.
		RightHand0 = GameObject.Find(this.gameObject.name + "/Reference/Hips/Spine/Spine1/Spine2/RightShoulder/RightArm/RightForeArm/RightHand").transform;
		LeftHand0 = GameObject.Find(this.gameObject.name + "/Reference/Hips/Spine/Spine1/Spine2/LeftShoulder/LeftArm/LeftForeArm/LeftHand").transform;
		LeftArm = GameObject.Find(this.gameObject.name + "/Reference/Hips/Spine/Spine1/Spine2/LeftShoulder/LeftArm").transform;
	}

	void Update () 
	{
		// Pausing freezes everything, including gadget visibility and controllability.
		if(GameStateClass.getGameState() == GameStateClass.Gamestate.paused) return;

		// Animationszustände an die Skripte senden, die die Spielsteuerung hauptsächlich übernommen haben

		animCtrl.SetFloat("Speed", ctrlScript.GetSpeed());

		// Hiding every gadget first and then showing the chosen one keeps exactly one visible;
		// photo stays hidden here.
		gun.SetActive(false);
		photo.SetActive(false);
		backPack = backpack0;
		backpack0.SetActive(false);
		backpack1.SetActive(false);
		switch(gadget)
		{
		case gadgetType.gun:gun.SetActive(true);break;
		case gadgetType.backPack0:backPack = backpack0;backPack.SetActive(true);break;
		case gadgetType.backPack1:backPack = backpack1;backPack.SetActive(true);break;
		}

		// Actions start only when almost standing still, speed below 0.1.
		if(Input.GetButtonDown("Action") && ctrlScript.GetSpeed() < 0.1f)
		{
			switch(action)
			{
			case triggerAction.loot: if(!gesperrt) {animCtrl.SetTrigger("Loot");};break;
			case triggerAction.winken: if(!gesperrt) {animCtrl.SetTrigger("Winken");};break;
			case triggerAction.comeHere: if(!gesperrt) {animCtrl.SetTrigger("ComeHere");};break;
			case triggerAction.crouch: if(!gesperrt) {animCtrl.SetTrigger("Crouch");};break;
			case triggerAction.gadget:

				if(gadget == gadgetType.gun)
				{
					// Forced on under the special lock, toggled when free, and only switched off
					// under a normal lock: gunUse true with gesperrt true becomes false.
					if(sonderGesperrt) {if(!gunUse) {gunUse = true;};}
					else if(!gesperrt) {gunUse ^= true;}
					else if(gunUse) {gunUse = false;}
                }
				if(gadget == gadgetType.photo)
				{
					if(sonderGesperrt) {if(!photoUse) {photoUse = true;};}
					else if(!gesperrt) {photoUse ^= true;}
					else if(photoUse) {photoUse = false;}
                }
				// The backpack trigger ignores both locks.
				if(gadget == gadgetType.backPack0 || gadget == gadgetType.backPack1) {animCtrl.SetTrigger("BackPack");}
				break;

			}
		}

		// Konstante Positionswerte auf Herumruschelszene übertragen, da nach der Animation immer Reset auf ICH-Pos stattfindet

		if(animCtrl.GetCurrentAnimatorStateInfo(0).IsName("BackPackTrans") || animCtrl.GetCurrentAnimatorStateInfo(0).IsName("BackPackTrans_I"))
		{
			// During the transfer states the backpack follows the hand.
			backPack.transform.parent = handTransform;
			backPack.transform.localPosition = PosBpTrans;
			backPack.transform.localEulerAngles = RotBpTrans;
		}
		else
		{
			backPack.transform.parent = spineTransform;
			if(animCtrl.GetCurrentAnimatorStateInfo(0).IsName("BackPackLoop"))
			{
				// In BackPackLoop the backpack rests on the character root instead of the spine.
				backPack.transform.parent = transform;
 				backPack.transform.localPosition = PosBpOff;
 				backPack.transform.localEulerAngles = RotBpOff;
			}
			else
 			{
 				backPack.transform.localPosition = PosBpOn;
 				backPack.transform.localEulerAngles = RotBpOn;
 			}
		}
		
		// Stati bewachen

		if(gunUse)
		{
			// Target mode starts only once the Animator reaches Fire or WeaponInstant; repeated
			// calls are ignored while it is already on.
			animCtrl.SetBool("GunUse", true);
			photo.SetActive(false);

			if(animCtrl.GetCurrentAnimatorStateInfo(0).IsName("Fire") || animCtrl.GetCurrentAnimatorStateInfo(0).IsName("WeaponInstant"))
			{
				sightScript.triggerTargetMode(true);
				gun.transform.localPosition = PosGunArmed;
				gun.transform.localEulerAngles = RotGunArmed;
			}

			// Movement stays locked for as long as the gun is in use.
			ctrlScript.setControllable(false);
		}
		else 
		{
            // The gun takes priority: photoUse is handled only while gunUse is false.
            if(photoUse)
			{
				animCtrl.SetBool("PhotoUse", true);

				gun.transform.localPosition = PosGunNotArmed;
 				gun.transform.localEulerAngles = RotGunNotArmed;

                if(animCtrl.GetCurrentAnimatorStateInfo(0).IsName("Photo") || animCtrl.GetCurrentAnimatorStateInfo(0).IsName("Photo2"))
                {
                    // Showing the photo object here is what enables the hand pose in LateUpdate.
                    sightScript.triggerTargetMode(true, false);
                    photo.SetActive(true);
                }

				ctrlScript.setControllable(false);
			}
			else
			{
				// With neither gadget in use, both Animator flags clear, target mode ends and
				// control returns unless the state is tagged noMove.
				animCtrl.SetBool("PhotoUse", false);
				animCtrl.SetBool("GunUse", false);
                sightScript.triggerTargetMode(false);

                photo.SetActive(false);
				gun.transform.localPosition = PosGunNotArmed;
 				gun.transform.localEulerAngles = RotGunNotArmed;

				if(animCtrl.GetCurrentAnimatorStateInfo(0).IsTag("noMove")) {ctrlScript.setControllable(false);}
				else {ctrlScript.setControllable(true);};
            }
        }
    }

	/// <summary>
	/// Runs after the Animator writes the pose, so these bone values win for this frame; Rotate
	/// adds to the animated pose, while assignments replace it.
	/// </summary>
	void LateUpdate()
	{
		// zusätzliche Handhaltung für das Fotografieren

		if(photo.activeSelf)
		{
			RightHand0.localEulerAngles = new Vector3(160.0f, -30.0f, -20.0f);						// Rechter Arm

 			// Child indices follow the rig's finger order; the fifth child gets its own pose.
 			RightHand0.GetChild(0).localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
 			RightHand0.GetChild(1).localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
 			RightHand0.GetChild(2).localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
 			RightHand0.GetChild(3).localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);

			RightHand0.GetChild(4).localEulerAngles = new Vector3(-18.7f, -93.0f, 94.0f);
 			RightHand0.GetChild(4).GetChild(0).localEulerAngles = new Vector3(21.0f, 19.0f, -2.0f);
 			RightHand0.GetChild(4).GetChild(0).GetChild(0).localEulerAngles = new Vector3(0.0f, 41.0f, 0.0f);

			LeftArm.Rotate(0.0f, -20.0f, 0.0f);														// Linker Arm
			LeftArm.GetChild(1).Rotate(0.0f, 10.0f, 20.0f);

			LeftHand0.Rotate(20.0f, 0.0f, 0.0f);
			LeftHand0.GetChild(0).localEulerAngles = new Vector3(0.0f, 0.0f, 30.0f);
 			LeftHand0.GetChild(0).GetChild(0).localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
 			LeftHand0.GetChild(0).GetChild(0).GetChild(0).localEulerAngles = new Vector3(0.0f, 0.0f, 10.0f);

 			LeftHand0.GetChild(1).localEulerAngles = new Vector3(0.0f, 0.0f, 40.0f);
  			LeftHand0.GetChild(1).GetChild(0).localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
  			LeftHand0.GetChild(1).GetChild(0).GetChild(0).localEulerAngles = new Vector3(0.0f, 0.0f, 10.0f);

 			LeftHand0.GetChild(2).localEulerAngles = new Vector3(0.0f, 0.0f, 60.0f);
   			LeftHand0.GetChild(2).GetChild(0).localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
   			LeftHand0.GetChild(2).GetChild(0).GetChild(0).localEulerAngles = new Vector3(0.0f, 0.0f, 10.0f);

 			LeftHand0.GetChild(3).localEulerAngles = new Vector3(0.0f, 0.0f, 50.0f);
 			LeftHand0.GetChild(3).GetChild(0).localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
 			LeftHand0.GetChild(3).GetChild(0).GetChild(0).localEulerAngles = new Vector3(0.0f, 0.0f, 10.0f);

 			LeftHand0.GetChild(4).localEulerAngles = new Vector3(0.0f, 0.0f, 40.0f);
  			LeftHand0.GetChild(4).GetChild(0).localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
  			LeftHand0.GetChild(4).GetChild(0).GetChild(0).localEulerAngles = new Vector3(0.0f, 0.0f, 10.0f);
		}
	}

	// Auslagerung der Sperrroutinen am Controller in allen Skripten

	public void setSperrStatus(bool neuerSperrstatus)
	{
		// A normal lock call always ends the special lock.
		gesperrt = neuerSperrstatus;
		sonderGesperrt = false;
	}

	/// <summary>
	/// Stays set until the next setSperrStatus call.
	/// </summary>
	public void setSonderSperrStatus() { sonderGesperrt = true;}

}
