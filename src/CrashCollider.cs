/*
 * Latches terrain and bird hits on this trigger into two flags, chosen by the other object's tag.
 * The flags stay set until the matching reset, and ignore blocks new hits.
 */
using UnityEngine;

public class CrashCollider : MonoBehaviour
{
	private bool crashFestgestellt;
	private bool vogelCrashFestgestellt;

	public bool ignore;

	public void resetCrashCollider()
	{
		crashFestgestellt = false;
	}
	
	public bool getCrashState()
	{
		return crashFestgestellt;
	}

	public void resetVogelCrashCollider()
	{
		vogelCrashFestgestellt = false;
	}
	
	public bool getVogelCrashState()
	{
		return vogelCrashFestgestellt;
	}

	void OnTriggerEnter(Collider other)
	{
		if(!ignore)
		{
			if(other.gameObject.tag == "Terrain") crashFestgestellt = true;
			if(other.gameObject.tag == "Bird") vogelCrashFestgestellt = true;
		}
	}
}
