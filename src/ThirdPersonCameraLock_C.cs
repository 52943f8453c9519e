using UnityEngine;

public class ThirdPersonCameraLock_C : MonoBehaviour {

	public Transform cameraTransform; 														// Two objects we can bind our actions to. Given at setup time.
	public Transform targetTransform;														// Normally the camera is behind the guy we're trying to follow.
	public bool follow = true;
	public float distance = 5.0f;															// Distance from the player.
	public float height = 3.0f; 															// Height of the camera off the ground, relative to the player.
	public float targetHeight = 1.5f; 														// Height of the view target off the ground, relative to the player.
	
	private float yAngle;
	
	void Awake () 
	{
		// Defaults to the main camera, and to this object as the target, when nothing is assigned.
		if (cameraTransform == null) {
			cameraTransform = Camera.main.transform;
		}
		
		if (targetTransform == null) {
			targetTransform = transform;
		}
	}

	void Update()
	{
		if(GameStateClass.getGameState() == GameStateClass.Gamestate.paused) return; 

		if(follow)
		{
			// The camera sits distance behind and height above the target in its local space,
			// aimed at a point targetHeight above it. With follow false it is left untouched.
			cameraTransform.position = targetTransform.position + targetTransform.TransformDirection(new Vector3 (0, height, -distance));
			cameraTransform.rotation = Quaternion.LookRotation(targetTransform.position + new Vector3 (0, targetHeight, 0) - cameraTransform.position);
		}
	}
}
