/*
 * Kill turns off nControll, enables the skybox and skybox clearing on mCamera, then destroys nuaj
 * and Orch.
 */
using UnityEngine;


	public class KillNuaj : MonoBehaviour {
    public GameObject Orch;
    public GameObject nuaj;
    public Camera mCamera;
    public Skybox mSkybox;
    public NuajController nControll;

		void Kill()
		{
			
			nControll.enabled=false;
			mSkybox.enabled=true;
			mCamera.clearFlags=CameraClearFlags.Skybox;
			Destroy(nuaj);
			Destroy(Orch);
		}
	}
