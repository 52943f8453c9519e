/*
 * live crossfades aliveAnimation on three tierLODs, slowing two named clips, and triggers "Aktion"
 * on each Animator present. die plays deathAnimation and crossfades "Reaktion". Both loops assume
 * at least three entries; menschenReaktion entries may be null.
 */
using UnityEngine;

public class StandAnimalController : MonoBehaviour {
	// Public Member
	// Tier LODs
	public string aliveAnimation;
	public string deathAnimation;
	public Animation[] tierLODs = new Animation[3];
	public Animator[] menschenReaktion = new Animator[3];
	
	// Public Method 
	// Methode für Lebend
	public void live (){
		for (int i = 0; i<3; i++){
			if (aliveAnimation == "2HitAttack"){tierLODs[i]["2HitAttack"].speed = 0.75f;}
			if (aliveAnimation == "biteHigh")	{tierLODs[i]["biteHigh"].speed = 0.5f;}
			tierLODs[i].CrossFade (aliveAnimation,0.5f);
			if (menschenReaktion[i] != null){menschenReaktion[i].CrossFade ("Aktion",0.5f);}
		}
	}
	
	// Methode für Tot
	public void die (){
		for (int i = 0; i<3; i++){tierLODs[i].Play (deathAnimation);
			if (menschenReaktion[i] != null){menschenReaktion[i].CrossFade ("Reaktion",0.5f);}
		}
	}
}
