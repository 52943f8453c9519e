/*
 * Stores one aircraft's state (ownership, four part conditions, three upgrade levels, a
 * crash-protection flag and a paint index) and applies the paint index to its materials. Damage
 * methods subtract from a condition and clamp it at a floor of 30 when the ID is 0 and 0
 * otherwise, while repair methods reset it to 100. The setters apply the same ID 0 floor but no
 * upper limit. Because flugzeugID defaults to 0, the floor of 30 applies until setID is called.
 * checkFlugunfaehigkeit reads all four conditions to decide whether the aircraft can fly.
 */
using UnityEngine;

/// <summary>
/// Holds one aircraft's ownership, condition per part (0 to 100), upgrade levels 0 to 3 and paint
/// colour 0 to 2.
/// </summary>
public class FlugzeugClass : MonoBehaviour
{
	private int flugzeugID;
	private int farbe;
	public Material flugzeugMaterial;
	public Material flugzeugInnenMaterial;
	/// <summary>
	/// setColor indexes both arrays with farbe (0 to 2), so each needs three entries.
	/// </summary>
	public Texture2D[] flugzeugTexturen = new Texture2D[3];
	public Texture2D[] flugzeugInnenTexturen = new Texture2D[3];
	private bool imBesitz;
	/// <summary>
	/// Conditions start at 100, the same value the repair methods restore.
	/// </summary>
	private int zustandMotor = 100;
	private int zustandRuder = 100;
	private int zustandElektro = 100;
	private int zustandKarroserie = 100;
	private int upgradeStufeMotor;
	private int upgradeStufeKarosse;
	private int upgradeStufeBremsen;
	private bool hatAbsturzschutz;
	public CrashCollider[] crashCollider = new CrashCollider[6];
	/// <summary>
	/// raederAusklappen reads exactly indices 0 to 2, so this array must keep at least three slots;
	/// null slots are skipped.
	/// </summary>
	public RadKlapper[] raeder = new RadKlapper[3];
	public string fliegerName = "Flugzeug";
	public bool rausgeworfen;
	public LandingGear landingGear;
	
	public void setID(int newID)
	{
		// Changing the ID later changes which floor the damage methods and setters use from then
		// on.
		flugzeugID = newID;
	}
	
	public int getID()
	{
		return flugzeugID;
	}
	
	public string getName()
	{
		return fliegerName;
	}
	
	public bool getImBesitz()
	{
		return imBesitz;
	}
	
	public void setImBesitz(bool neuerZustand)
	{
		imBesitz = neuerZustand;
	}
	
	public void absturzSchutzSetzen()
	{
		hatAbsturzschutz = true;
	}
	
	public void absturzSchutzEntziehen()
	{
		hatAbsturzschutz = false;
	}
	
	//startet im zweifelsfall die ganzen Ausklappscripts.
	public void raederAusklappen()
	{
		for(int i = 0; i < 3; i++)
		{
			if(raeder[i] != null) raeder[i].missionsStartKlappen();
		}
		// The landing gear is optional and only triggered when assigned.
		if(landingGear != null) landingGear.missionsStartKlappen();
	}
	
	public bool getAbsturzSchutzstatus()
	{
		return hatAbsturzschutz;
	}
	//================================beschädigungen===================================
	public void beschaedigeMotor(int staerke)
	{
		// Aircraft with ID 0 never falls below 30; all others bottom out at 0.
		zustandMotor -= staerke;
		if(flugzeugID == 0)
		{
			if(zustandMotor < 30) zustandMotor = 30;
		}
		else if(zustandMotor < 0) zustandMotor = 0;
	}
	
	/// <summary>
	/// Returns true only when the value was raised to the ID 0 floor of 30; values above 100 are
	/// kept as given.
	/// </summary>
	public bool setZustandMotor(int neuerZustand)
	{
		zustandMotor = neuerZustand;
		if(flugzeugID == 0 && zustandMotor < 30)
		{
			zustandMotor = 30;
			return true;
		}
		return false;
	}
	
	public int getZustandMotor()
	{
		return zustandMotor;
	}

	public void repariereMotor()
	{
		zustandMotor = 100;
	}
	
	public void beschaedigeElektro(int staerke)
	{
		// Example: 40 minus 25 gives 15, which is raised to 30 for ID 0 and kept at 15 for any
		// other ID.
		zustandElektro -= staerke;
		if(flugzeugID == 0)
		{
			if(zustandElektro < 30) zustandElektro = 30;
		}
		else if(zustandElektro < 0) zustandElektro = 0;
	}
	
	public bool setZustandElektro(int neuerZustand)
	{
		zustandElektro = neuerZustand;
		if(flugzeugID == 0 && zustandElektro < 30)
		{
			zustandElektro = 30;
			return true;
		}
		return false;
	}
	
	public int getElektrozustand()
	{
		return zustandElektro;
	}
	
	public void repariereElektronik()
	{
		zustandElektro = 100;
	}
	
	public void beschaedigeRuder(int staerke)
	{
		zustandRuder -= staerke;
		if(flugzeugID == 0)
		{
			if(zustandRuder < 30) zustandRuder = 30;
		}
		else if(zustandRuder < 0) zustandRuder = 0;
	}
	
	public bool setZustandRuder(int neuerZustand)
	{
		zustandRuder = neuerZustand;
		// The true result tells the caller that the stored value differs from the value passed in.
		if(flugzeugID == 0 && zustandRuder < 30)
		{
			zustandRuder = 30;
			return true;
		}
		return false;
	}
	
	public int getRuderzustand()
	{
		return zustandRuder;
	}
	
	public void repariereRuder()
	{
		zustandRuder = 100;
	}
	
	public void beschaedigeKarosse(int staerke)
	{
		zustandKarroserie -= staerke;
		if(flugzeugID == 0)
		{
			if(zustandKarroserie < 30) zustandKarroserie = 30;
		}
		else if(zustandKarroserie < 0) zustandKarroserie = 0;
	}
	
	public bool setZustandKarosse(int neuerZustand)
	{
		zustandKarroserie = neuerZustand;
		if(flugzeugID == 0 && zustandKarroserie < 30)
		{
			zustandKarroserie = 30;
			return true;
		}
		return false;
	}
	
	public int getKarossezustand()
	{
		return zustandKarroserie;
	}
	
	public void repariereKarroserie()
	{
		zustandKarroserie = 100;
	}

	//=================upgrades=================================
	public void setUpgradestufeMotor(int neueStufe)
	{
		// No range check here, unlike upgradeMotor which stops at 3.
		upgradeStufeMotor = neueStufe;
	}
	
	public int getUpgradestufeMotor()
	{
		return upgradeStufeMotor;
	}
	
	public bool upgradeMotor()
	{
		// At level 3 this returns false and changes nothing; a level set above 3 through the
		// setter also returns false and is not lowered.
		if(upgradeStufeMotor < 3)
		{
			upgradeStufeMotor += 1;
			return true;
		}
		return false;
	}
	
	public void setupgradeStufeBremsen(int neueStufe)
	{
		// Accepts any value, like the engine setter, so callers must keep it within 0 to 3
		// themselves.
		upgradeStufeBremsen = neueStufe;
	}
	
	public int getBremsenstufe()
	{
		return upgradeStufeBremsen;
	}
	
	public bool upgradeBremsen()
	{
		if(upgradeStufeBremsen < 3)
		{
			upgradeStufeBremsen += 1;
			return true;
		}
		return false;
	}
	
	public void setupgradeStufeKarosse(int neueStufe)
	{
		upgradeStufeKarosse = neueStufe;
	}
	
	public int getKarosseStufe()
	{
		return upgradeStufeKarosse;
	}
	
	public bool upgradeKarosse()
	{
		if(upgradeStufeKarosse < 3)
		{
			upgradeStufeKarosse += 1;
			return true;
		}
		return false;
	}
	
	//================farbe===========================
	public int getColor()
	{
		return farbe;
	}

	public bool checkFlugunfaehigkeit()
	{
		// Any single part at 25 or below grounds the aircraft; the ID 0 floor of 30 means that
		// aircraft never is.
		int spielerminimum = 25;

		bool flugunfaehig = false;
		// The comparison is <=, so a part at exactly 25 already grounds the aircraft, while 26
		// does not. Every part is checked with no early exit.
		if(this.zustandMotor <= spielerminimum)
		{
			flugunfaehig = true;
		}
		if(this.zustandRuder <= spielerminimum)
		{
			flugunfaehig = true;
		}
		if(this.zustandKarroserie <= spielerminimum)
		{
			flugunfaehig = true;
		}
		if(this.zustandElektro <= spielerminimum)
		{
			flugunfaehig = true;
		}

		return flugunfaehig;
	}
	
	/// <summary>
	/// Cycles 0, 1, 2, 0.
	/// </summary>
	public void changeColor()
	{
		int neueFarbe = farbe;
		// Example: farbe 2 becomes 3, wraps to 0, and setColor then swaps the textures to index 0.
		neueFarbe++;
		if(neueFarbe > 2)
		{
			neueFarbe = 0;
		}
		setColor(neueFarbe);
	}
	
	public void setColor(int newColor)
	{
		// Clamped to 0..2 so it always indexes the three-entry texture arrays.
		if(newColor > 2)
		{
			newColor = 2;
		}
		if(newColor < 0)
		{
			newColor = 0;
		}
		farbe=newColor;
		// Unlike the interior material, this one has no null check and must be assigned. Setting
		// mainTexture changes the Material object itself, so every renderer that uses it shows the
		// new paint.
		flugzeugMaterial.mainTexture = flugzeugTexturen[farbe];
		if(flugzeugInnenMaterial != null) flugzeugInnenMaterial.mainTexture = flugzeugInnenTexturen[farbe];
	}
	
}
