// ThirdPersonControllerLock_C, the pilot's controller on
// "Model_Pilot": walks the pilot by the Horizontal and Vertical axes through its CharacterController
// and keeps the camera behind him, written like ThirdPersonCameraLock_C.
using UnityEngine;

public class ThirdPersonControllerLock_C : MonoBehaviour {

	public Transform cameraTransform;														// Defaults to the main camera.
	public bool follow = true;
	public float distance = 5.0f;															// Distance of the camera behind the pilot.
	public float height = 3.0f; 															// Height of the camera above the pilot.
	public float addTargetHeight = 1.5f; 													// Height of the view target above the pilot.
	private float walkSpeed = 2.0f;
	private float turnSpeed = 120.0f;														// Degrees per second.

	private CharacterController controller;
	private bool controllable = true;
	private float verticalSpeed;
	private float speed;

	void Awake () 
	{
		controller = GetComponent<CharacterController>();
		if (cameraTransform == null) {
			cameraTransform = Camera.main.transform;
		}
	}

	void Update()
	{
		if(GameStateClass.getGameState() == GameStateClass.Gamestate.paused) return; 

		// Horizontal turns the pilot, Vertical walks him forward or back; gravity pulls him down
		// while he is off the ground.
		float vor = 0;
		if(controllable)
		{
			transform.Rotate(0, Input.GetAxis("Horizontal") * turnSpeed * Time.deltaTime, 0);
			vor = Input.GetAxis("Vertical") * walkSpeed;
		}
		verticalSpeed = controller.isGrounded ? 0 : verticalSpeed + Physics.gravity.y * Time.deltaTime;
		controller.Move((transform.forward * vor + Vector3.up * verticalSpeed) * Time.deltaTime);
		speed = Mathf.Abs(vor);
		KameraFolgen();
	}

	// The camera stands behind the pilot from the frame he is put out, not only from his next Update.
	void OnEnable() {KameraFolgen();}

	void KameraFolgen()
	{
		if(follow)
		{
			// Same placement as ThirdPersonCameraLock_C: distance behind and height above the pilot,
			// aimed at a point addTargetHeight above him.
			cameraTransform.position = transform.position + transform.TransformDirection(new Vector3 (0, height, -distance));
			cameraTransform.rotation = Quaternion.LookRotation(transform.position + new Vector3 (0, addTargetHeight, 0) - cameraTransform.position);
		}
	}

	/// <summary>
	/// Turns the pilot to the camera's heading plus winkel degrees (the aim of the sight).
	/// </summary>
	public void addRotY(float winkel)
	{
		transform.rotation = Quaternion.Euler(0, cameraTransform.eulerAngles.y + winkel, 0);
	}

	public float GetSpeed() {return speed;}

	public void setControllable(bool neuerStatus) {controllable = neuerStatus;}
}
