/*
 * Every 10 to 14 seconds, after a random first delay, it has a 50 percent chance to crossfade all
 * tierLODs to another clip from Animationen.
 */
using UnityEngine;

public class SimpleStandAnimalController : MonoBehaviour {
	// Tier LODs
	public string[] Animationen = new string[3];
	public Animation[] tierLODs = new Animation[3];
	private int aktuelleAnim;

	// Use this for initialization
	void Start () {
		InvokeRepeating ("live", Random.Range (0.1f,4.9f),Random.Range (10,15));
	}

	private void live (){
		if (Random.Range (0,100)<50){
			changeAnimation ();
		}
	}

	private void changeAnimation () {
		int neueAnimation = Random.Range (0,Animationen.Length);
		// A repeated pick is rerolled once; if it matches again, nothing changes this time.
		if (neueAnimation == aktuelleAnim){neueAnimation = Random.Range (0,Animationen.Length);}
		if (neueAnimation != aktuelleAnim){
			for (int i = 0; i<tierLODs.Length;i++){
				tierLODs[i].CrossFade (Animationen[neueAnimation],0.5f);
			}
			aktuelleAnim = neueAnimation;
		}
	}

}
