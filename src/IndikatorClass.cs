/*
 * Keeps an integer level that grows by one each step interval and is lowered by subtrahieren;
 * reaching 0 ends it as healed (status 2), reaching the maximum ends it as burned out (status 1),
 * and from then on it stays fixed until initIndikator runs again. Nothing changes before
 * initIndikator has run, and while feuerIndikator is set each new level is passed to the
 * FeuerHerd.
 */
using UnityEngine;

public class IndikatorClass : MonoBehaviour {
	
	private int indikatorwert;
	private int maxIndikatorwert;
	
	private bool isReady;
	//Status 1: abgebrannt
	//Status 2: geheilt
	private bool geheilt;
	private bool abgebrannt;
	
	private float updateFrequenz;
	private float nextUpdateTime;
	private int updateSchritt;

	private bool keinUpdate;
	public FeuerHerd feuerHerd;
	public bool feuerIndikator;
	
	/// <summary>
	/// indikatorSchritt is the number of seconds between growth steps, not the step size, which is
	/// always 1. A value of -1 turns growth off, and any other value at or below 0 becomes 1.
	/// Calling this again restarts a finished indicator.
	/// </summary>
	public void initIndikator(int neuerIndikatorwert, int neuerMaxIndikatorwert, int indikatorSchritt, bool mitFeuer)
	{
		this.indikatorwert=neuerIndikatorwert;
		this.maxIndikatorwert=neuerMaxIndikatorwert;
		this.feuerIndikator=mitFeuer;
		if (this.feuerIndikator)
		{
			feuerHerd.initFeuer(indikatorwert);
		}
		else
		{
			feuerHerd.abschalten();	
		}
		
		this.updateSchritt= 1;
		this.updateFrequenz=indikatorSchritt;//nach welcher Zeit soll Feuer wieder anwachsen
		if (this.updateFrequenz!=-1)
		{
			if (this.updateFrequenz<=0)
			{
				Debug.Log ("Feuerupdatezeit darf nicht unter 0 sein");
				this.updateFrequenz=1;
			}
			this.nextUpdateTime=Time.time+this.updateFrequenz;
			keinUpdate=false;
		}
		else
		{
			keinUpdate=true;	
		}
		this.geheilt=false;
		this.abgebrannt=false;
		this.isReady=true;
	}
	
	public int getIndikatorwert()
	{
		return this.indikatorwert;	
	}
	
	public int getStatus()
	{
		if (this.isReady)
		{
			if (this.abgebrannt)
			{
				return 1;//abgebrannt
			}
			if (this.geheilt)
			{
				return 2;//geheilt
			}
			return -1;
		}
		else
		{
			return -1;	
		}
	}
	
	public void subtrahieren(int abzug)
	{
		if (this.geheilt==true || this.abgebrannt==true || this.isReady==false)
		{
			return;	
		}
		this.indikatorwert=this.indikatorwert-abzug;
		// Example: a level of 3 minus 5 gives -2, which is clamped to 0 and ends the indicator as
		// healed.
		if (this.indikatorwert<=0)
		{
			this.indikatorwert=0;
			this.geheilt=true;
			this.abgebrannt=false;
		}
		if (this.feuerIndikator)
		{
			feuerHerd.setFeuerStaerke(this.indikatorwert);
		}
	}
	
	private void Update()
	{
		// Game Paused?
		if (GameStateClass.getGameState()==GameStateClass.Gamestate.paused)
		{
			return;	
		}
					
		if (keinUpdate==false && this.isReady==true && this.updateFrequenz!=0 && Time.time > this.nextUpdateTime)
		{					
			this.nextUpdateTime=Time.time+this.updateFrequenz;;	
			addieren();
		}
	}
	
	private void addieren()
	{
		if (this.geheilt==true || this.abgebrannt==true || this.isReady==false)
		{
			return;	
		}
		this.indikatorwert=this.indikatorwert+this.updateSchritt;
		// Example: with a maximum of 10, a level of 9 becomes 10 and ends as burned out.
		if (this.indikatorwert>=this.maxIndikatorwert)
		{
			this.indikatorwert=this.maxIndikatorwert;
			this.geheilt=false;
			this.abgebrannt=true;
		}
		if (this.feuerIndikator)
		{
			feuerHerd.setFeuerStaerke(this.indikatorwert);
		}
	}
}
