/*
 * Combines the flags of the aircraft's six crash colliders into one terrain-crash state and one
 * bird-crash state, and stores the recovery cost. setFlugzeug must run first, because every reset
 * and check indexes flugzeug.crashCollider 0 to 5. checkCrash copies the collider flags in each
 * time it is called. Once a terrain crash is registered, checkCrash stops doing anything,
 * including clearing bird crashes.
 */
using UnityEngine;

public class CrashMelder : MonoBehaviour
{
	private bool crashFestgestellt;
	private bool crashRegistriert;

	private bool vogelCrashFestgestellt;
	private bool vogelCrashRegistriert;
	private float nextVogelCrashZeit;

	private int bergekosten;
	private bool bergekostenVollbezahlt = true;

	private FlugzeugClass flugzeug;

	public void resetCrashmelder()
	{
		bergekosten = 0;
		bergekostenVollbezahlt = true;
		for(int i = 0; i < 6; i++)
		{
			flugzeug.crashCollider[i].resetCrashCollider();
		}
		crashFestgestellt = false;
		crashRegistriert = false;
	}

	public void resetVogelCrashmelder()
	{
		for(int i = 0; i < 6; i++)
		{
			flugzeug.crashCollider[i].resetVogelCrashCollider();
		}
		vogelCrashFestgestellt = false;
		vogelCrashRegistriert = false;
	}

	public void setFlugzeug(FlugzeugClass neuesFlugzeug)
	{
		flugzeug = neuesFlugzeug;
		resetCrashmelder();
		resetVogelCrashmelder();
	}

	public void setBergekosten(int neueBergekosten, bool vollBezahlt)
	{
		bergekostenVollbezahlt = vollBezahlt;
		bergekosten = neueBergekosten;
	}

	public int getBergekosten()
	{
		return bergekosten;
	}

	public bool hatSpielerVollbezahlt()
	{
		return bergekostenVollbezahlt;
	}

	public void checkCrash()
	{
		if(!crashRegistriert)
		{
			for(int i = 0; i < 6; i++)
			{
				if(flugzeug.crashCollider[i].getCrashState()) crashFestgestellt = true;
				
				if(!vogelCrashRegistriert)
				{
					if(flugzeug.crashCollider[i].getVogelCrashState())
					{
						// Until a bird crash is registered, each detection moves the deadline
						// forward. A hit seen at time 10 allows a clear after 13.
						nextVogelCrashZeit = Time.time + 3;
						vogelCrashFestgestellt = true;
					}
				}
				else if(Time.time > nextVogelCrashZeit)
				{
					// Clears every collider's bird flag and both bird flags, so the next bird hit
					// can be detected and registered again.
					resetVogelCrashmelder();
				}
			}
		}

	}

	public bool getCrashState()
	{
		return crashFestgestellt;
	}
	
	public void crashRegistrieren()
	{
		crashRegistriert = true;
	}

	public bool wurdeCrashRegistriert()
	{
		return crashRegistriert;
	}
		//vogelcrashmelder
	public bool getVogelCrashState()
	{
		return vogelCrashFestgestellt;
	}
	
	public void vogelCrashRegistrieren()
	{
		vogelCrashRegistriert = true;
	}

	public bool wurdeVogelCrashRegistriert()
	{
		return vogelCrashRegistriert;
	}
}
