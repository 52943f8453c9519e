/*
 * Shows an edge-of-screen arrow pointing at one interaction target and switches which target
 * object is shown. activateOnly hides every referenced object through deactivateAll, then enables
 * the objects for the chosen BuschEnums value and records the target in activeObject. Outside
 * pause, Update calls Check_ImBlickfeld. Its first call only runs StartUp. Later calls either mark
 * the object as in view or compute a screen edge and rect into PointerType and PixelPos, which
 * OnGUI draws. Kammera must be set before the first Update, and KammeraDummy1 and KammeraDummy2
 * before the second.
 */
using UnityEngine;
using CloudSystem;

public class LaufZielPfeilClass : MonoBehaviour {
	
	/// <summary>
	/// Stays false until the first Check_ImBlickfeld, which then runs StartUp instead of any
	/// visibility test.
	/// </summary>
	private bool aktiviert=false;
	
	//Kammera als statisches Objekt, damit alle drauf zu greifen können!!
	public static GameObject Kammera;
	/// <summary>
	/// KammeraDummy1 is static and is moved onto each instance's object whenever that instance
	/// recomputes its arrow, so all instances share and overwrite its position.
	/// </summary>
	public static GameObject KammeraDummy1;
	public static GameObject KammeraDummy2;
	private GameObject KammeraDummy=null;
	/// <summary>
	/// _XPix, _YPix and _APix hold the camera's pixel width, pixel height and their ratio, read
	/// once in StartUp.
	/// </summary>
	private int _XPix;
	private int _YPix;
	private float _APix;
	
	public TargetMarker zielPfeil;
	
	public GameObject brunnen;
	public GameObject koffer1;
	public GameObject koffer2;
	public GameObject brieftasche;
	public GameObject laptopkoffer;
	public GameObject gefahrgut;
	public GameObject kiste;
	public GameObject statue;
	public GameObject zelt;
	public GameObject jeep;
	
	public GameObject forscher;
	
	public GameObject wuetendesNashorn;
	public GameObject wuetenderLoewe;
	public GameObject wuetendesKrokodil;
	public GameObject verletze;
	public GameObject mechaniker;
	public GameObject touristen;
	public GameObject eingeborene;
	public GameObject mechanikerAllein;
	
	public GameObject Jaeger;
	public GameObject krieger;
	public GameObject schamane;
	public GameObject tourist1;
	public GameObject tourist2;
	public GameObject hueter1;
	public GameObject hueter2;
	public GameObject hueterin;
	
	public GameObject verletzterForscher;
	public GameObject verletzterJaeger;
	public GameObject verletzterKrieger;
	public GameObject verletzterSchamane;
	public GameObject verletzterHueter1;
	public GameObject verletzterHueter2;
	public GameObject verletzterMechaniker;
	public GameObject verletzterTourist1;
	public GameObject verletzterTourist2;
	
	public GameObject verletzterElefant;
	public GameObject verletztesZebra;
	public GameObject verletzteGiraffe;
	public GameObject verletzteGazelle;
	
	public GameObject hubschrauber;
	public GameObject jet;
	public GameObject diamanten;
	public GameObject ausgrabung;
	public GameObject waffenlager;
	
	public GameObject krokodil;
	public GameObject nilpferd;
	public GameObject loewe;
	public GameObject feuer;
	
	/// <summary>
	/// For animal targets activeObject is the photo point, and the animal itself goes to
	/// activeAnimal.
	/// </summary>
	private GameObject activeObject;
	private GameObject activeAnimal;
	
	public GameObject abwurfzone;
	public GameObject fotopunkt;
	public GameObject abwurfObjekt;
	
	private Texture2D BildLinks;
	private Texture2D BildRechts;
	private Texture2D BildHoch;
	private Texture2D BildRunter;
	
	/// <summary>
	/// The last computed arrow rect and edge (0 none, 1 left, 2 right, 3 up, 4 down); OnGUI draws
	/// from them even on frames where they were not recomputed.
	/// </summary>
	private Rect PixelPos;
	private int PointerType;
	
	//Zu Bildnummer: 1:links, 2: rechts, 3: oben, 4: unten
	
	private int AlleXFrames=2; 
	private bool Im_Sichtfeld=false;
	
	private float abstand;
	
	/// <summary>
	/// Visibility from the last check; OnGUI hides the marker's status plane only when this is
	/// false.
	/// </summary>
	private bool sichtbar;
	
	/// <summary>
	/// Static, so this switches the edge arrows off or on for every instance at once.
	/// </summary>
	public static bool Pfeilean=true;
	
	
	
	/// <summary>
	/// Runs once. A later change of the camera's pixel size is not reflected in the arrow
	/// positions. _APix uses float division, e.g. 1280 by 800 gives 1.6.
	/// </summary>
	private void StartUp()
	{
		aktiviert=true;
		Im_Sichtfeld=false;
		
		// Kamera Informationen holen
		_XPix=Mathf.RoundToInt(Kammera.camera.pixelWidth);
		_YPix=Mathf.RoundToInt(Kammera.camera.pixelHeight);
		
		_APix=Kammera.camera.pixelWidth/Kammera.camera.pixelHeight;
		
		// Bild laden (muss in einem Ordner namens Resources liegen)
		BildLinks = (Texture2D)Resources.Load("gfx/controller/braun/links");
		BildRechts = (Texture2D)Resources.Load("gfx/controller/braun/rechts");
		BildHoch = (Texture2D)Resources.Load("gfx/controller/braun/hoch");
		BildRunter = (Texture2D)Resources.Load("gfx/controller/braun/runter");
	}
	
	/// <summary>
	/// Every listed reference must be assigned in the scene; an unassigned one throws and leaves
	/// the objects after it in this list untouched.
	/// </summary>
	public void deactivateAll()
	{
		feuer.SetActive(false);
		abwurfzone.SetActive(false);	
		brunnen.SetActive(false);
		forscher.SetActive(false);
		verletze.SetActive(false);
		wuetendesNashorn.SetActive(false);
		wuetenderLoewe.SetActive(false);
		wuetendesKrokodil.SetActive(false);
		verletze.SetActive(false);
		mechaniker.SetActive(false);
		touristen.SetActive(false);
		eingeborene.SetActive(false);
		krokodil.SetActive(false);
		nilpferd.SetActive(false);
		loewe.SetActive(false);
		koffer1.SetActive(false);
		koffer2.SetActive(false);
		brieftasche.SetActive(false);
		laptopkoffer.SetActive(false);
		gefahrgut.SetActive(false);
		kiste.SetActive(false);
		statue.SetActive(false);
		zelt.SetActive(false);
		jeep.SetActive(false);
		mechanikerAllein.SetActive(false);
		Jaeger.SetActive(false);
		krieger.SetActive(false);
		schamane.SetActive(false);
		tourist1.SetActive(false);
		tourist2.SetActive(false);
		hueter1.SetActive(false);
		hueter2.SetActive(false);
		hueterin.SetActive(false);
		verletzterForscher.SetActive(false);
		verletzterJaeger.SetActive(false);
		verletzterKrieger.SetActive(false);
		verletzterSchamane.SetActive(false);
		verletzterHueter1.SetActive(false);
		verletzterHueter2.SetActive(false);
		verletzterMechaniker.SetActive(false);
		verletzterTourist1.SetActive(false);
		verletzterTourist2.SetActive(false);
		verletzterElefant.SetActive(false);
		verletztesZebra.SetActive(false);
		verletzteGiraffe.SetActive(false);
		verletzteGazelle.SetActive(false);
		abwurfObjekt.SetActive(false);
		hubschrauber.SetActive(false);
		jet.SetActive(false);
		diamanten.SetActive(false);
		ausgrabung.SetActive(false);
		waffenlager.SetActive(false);
		fotopunkt.SetActive(false);
	}
	
	public GameObject getActiveObject()
	{
		return this.activeObject;
	}
	
	public GameObject getActiveAnimal()
	{
		return this.activeAnimal;
	}
	
	/// <summary>
	/// Only the yaw is replaced and pitch and roll are kept; without an active animal nothing
	/// happens.
	/// </summary>
	public void rotateActiveAnimal(int neueRotation)
	{
		if (this.activeAnimal!=null)
		{
			Vector3 animalRot=this.activeAnimal.transform.eulerAngles;
			animalRot.y=neueRotation;
			this.activeAnimal.transform.eulerAngles=animalRot;
		}
	}
	
	/// <summary>
	/// Because deactivateAll runs first, only the objects enabled by the matching case end up
	/// active. activeAnimal is assigned only in the animal and fossilforscher cases, so any other
	/// target keeps the previous activeAnimal.
	/// </summary>
	public void activateOnly(BuschEnums.Interaktionsziel neuesZiel)
	{
		deactivateAll();
		
		// An enum value without a case leaves everything hidden and keeps the old activeObject.
		switch(neuesZiel)
		{
		case BuschEnums.Interaktionsziel.brunnen:
			brunnen.SetActive(true);
			activeObject=brunnen;
			break;
		case BuschEnums.Interaktionsziel.forscher:
			forscher.SetActive(true);
			activeObject=forscher;
			break;
		case BuschEnums.Interaktionsziel.tier:
			deactivateAll();
			fotopunkt.SetActive(true);
			activeObject=fotopunkt;
			break;
		case BuschEnums.Interaktionsziel.wildhueter:
		// wildhueter has no objects of its own and falls through to the angry rhino setup.
		case BuschEnums.Interaktionsziel.wuetendesNashorn:
			wuetendesNashorn.SetActive(true);
			// The controller is looked up by its type name and live() is called each time this
			// target is chosen; the photo point becomes the target, and the animal is kept for
			// rotateActiveAnimal.
			StandAnimalController anim=(StandAnimalController)wuetendesNashorn.GetComponent("StandAnimalController");
			anim.live();
			fotopunkt.SetActive(true);
			activeObject=fotopunkt;
			activeAnimal=wuetendesNashorn;
			break;
		case BuschEnums.Interaktionsziel.wuetenderLoewe:
			wuetenderLoewe.SetActive(true);
			anim=(StandAnimalController)wuetenderLoewe.GetComponent("StandAnimalController");
			anim.live();
			fotopunkt.SetActive(true);
			activeObject=fotopunkt;
			activeAnimal=wuetenderLoewe;
			break;
		case BuschEnums.Interaktionsziel.wuetendesKrokodil:
			wuetendesKrokodil.SetActive(true);
			anim=(StandAnimalController)wuetendesKrokodil.GetComponent("StandAnimalController");
			anim.live();
			fotopunkt.SetActive(true);
			activeObject=fotopunkt;
			activeAnimal=wuetendesKrokodil;
			break;
		case BuschEnums.Interaktionsziel.fossilforscher:
			// The dig site is stored as activeAnimal, so rotateActiveAnimal turns it like an
			// animal.
			ausgrabung.SetActive(true);
			fotopunkt.SetActive(true);
			activeObject=fotopunkt;
			activeAnimal=ausgrabung;
			break;
		case BuschEnums.Interaktionsziel.verletzte:
			verletze.SetActive(true);
			activeObject=verletze;
			break;
		case BuschEnums.Interaktionsziel.abwurfzone:
			// The drop zone also shows the drop object, while the abwurfbox case shows that object
			// alone and makes it the target.
			abwurfzone.SetActive(true);	
			abwurfObjekt.SetActive(true);
			activeObject=abwurfzone;
			break;
		case BuschEnums.Interaktionsziel.abwurfbox:
			abwurfObjekt.SetActive(true);
			activeObject=abwurfObjekt;
			break;
		case BuschEnums.Interaktionsziel.feuer:
			// The fire target also shows the drop zone, but the fire stays activeObject.
			feuer.SetActive(true);
			abwurfzone.SetActive(true);
			activeObject=feuer;
			break;
		case BuschEnums.Interaktionsziel.mechaniker:
			mechaniker.SetActive(true);
			activeObject=mechaniker;
			break;
		case BuschEnums.Interaktionsziel.touristen:
			touristen.SetActive(true);
			activeObject=touristen;
			break;
		case BuschEnums.Interaktionsziel.eingeborene:
			eingeborene.SetActive(true);
			activeObject=eingeborene;
			break;
		case BuschEnums.Interaktionsziel.loewe:
			loewe.SetActive(true);
			anim=(StandAnimalController)loewe.GetComponent("StandAnimalController");
			anim.live();
			fotopunkt.SetActive(true);
			activeObject=fotopunkt;
			activeAnimal=loewe;
			break;
		case BuschEnums.Interaktionsziel.krokodil:
			krokodil.SetActive(true);
			anim=(StandAnimalController)krokodil.GetComponent("StandAnimalController");
			anim.live();
			fotopunkt.SetActive(true);
			activeObject=fotopunkt;
			activeAnimal=krokodil;
			break;
		case BuschEnums.Interaktionsziel.nilpferd:
			nilpferd.SetActive(true);
			anim=(StandAnimalController)nilpferd.GetComponent("StandAnimalController");
			anim.live();
			fotopunkt.SetActive(true);
			activeObject=fotopunkt;
			activeAnimal=nilpferd;
			break;
		case BuschEnums.Interaktionsziel.koffer:
			koffer1.SetActive(true);
			activeObject=koffer1;
			break;
		case BuschEnums.Interaktionsziel.koffer2:
			koffer2.SetActive(true);
			activeObject=koffer2;
			break;
		case BuschEnums.Interaktionsziel.laptopkoffer:
			laptopkoffer.SetActive(true);
			activeObject=laptopkoffer;
			break;
		case BuschEnums.Interaktionsziel.brieftasche:
			brieftasche.SetActive(true);
			activeObject=brieftasche;
			break;
		case BuschEnums.Interaktionsziel.gefahrgut:
			gefahrgut.SetActive(true);
			activeObject=gefahrgut;
			break;
		case BuschEnums.Interaktionsziel.kiste:
			kiste.SetActive(true);
			activeObject=kiste;
			break;
		case BuschEnums.Interaktionsziel.Jaeger:
			Jaeger.SetActive(true);
			activeObject=Jaeger;
			break;
		case BuschEnums.Interaktionsziel.krieger:
			krieger.SetActive(true);
			activeObject=krieger;
			break;
		case BuschEnums.Interaktionsziel.schamane:
			schamane.SetActive(true);
			activeObject=schamane;
			break;
		case BuschEnums.Interaktionsziel.hueter1:
			hueter1.SetActive(true);
			activeObject=hueter1;
			break;
		case BuschEnums.Interaktionsziel.hueter2:
			hueter2.SetActive(true);
			activeObject=hueter2;
			break;
		case BuschEnums.Interaktionsziel.hueterin:
			hueterin.SetActive(true);
			activeObject=hueterin;
			break;
		case BuschEnums.Interaktionsziel.verletzterForscher:
			verletzterForscher.SetActive(true);
			activeObject=verletzterForscher;
			break;
		case BuschEnums.Interaktionsziel.verletzterTourist1:
			verletzterTourist1.SetActive(true);
			activeObject=verletzterTourist1;
			break;
		case BuschEnums.Interaktionsziel.verletzterTourist2:
			verletzterTourist2.SetActive(true);
			activeObject=verletzterTourist2;
			break;
		case BuschEnums.Interaktionsziel.verletzterMechaniker:
			verletzterMechaniker.SetActive(true);
			activeObject=verletzterMechaniker;
			break;
		case BuschEnums.Interaktionsziel.verletzterWildhueter1:
			verletzterHueter1.SetActive(true);
			activeObject=verletzterHueter1;
			break;
		case BuschEnums.Interaktionsziel.verletzterWildhueter2:
			verletzterHueter2.SetActive(true);
			activeObject=verletzterHueter2;
			break;
		case BuschEnums.Interaktionsziel.verletzterJaeger:
			verletzterJaeger.SetActive(true);
			activeObject=verletzterJaeger;
			break;
		case BuschEnums.Interaktionsziel.verletzterKrieger:
			verletzterKrieger.SetActive(true);
			activeObject=verletzterKrieger;
			break;
		case BuschEnums.Interaktionsziel.verletzterSchamane:
			verletzterSchamane.SetActive(true);
			activeObject=verletzterSchamane;
			break;
		case BuschEnums.Interaktionsziel.tourist1:
			tourist1.SetActive(true);
			activeObject=tourist1;
			break;
		case BuschEnums.Interaktionsziel.tourist2:
			tourist2.SetActive(true);
			activeObject=tourist2;
			break;
		case BuschEnums.Interaktionsziel.statue:
			statue.SetActive(true);
			activeObject=statue;
			break;
		case BuschEnums.Interaktionsziel.zelt:
			zelt.SetActive(true);
			activeObject=zelt;
			break;
		case BuschEnums.Interaktionsziel.jeep:
			jeep.SetActive(true);
			activeObject=jeep;
			break;
		case BuschEnums.Interaktionsziel.mechanikerAllein:
			mechanikerAllein.SetActive(true);
			activeObject=mechanikerAllein;
			break;
		case BuschEnums.Interaktionsziel.jet:
			jet.SetActive(true);
			activeObject=jet;
			break;
		case BuschEnums.Interaktionsziel.diamanten:
			diamanten.SetActive(true);
			activeObject=diamanten;
			break;
		case BuschEnums.Interaktionsziel.helikopter:
			hubschrauber.SetActive(true);
			activeObject=hubschrauber;
			break;
		case BuschEnums.Interaktionsziel.wildererwaffen:
			waffenlager.SetActive(true);
			activeObject=waffenlager;
			break;
		case BuschEnums.Interaktionsziel.verletzterElefant:
			verletzterElefant.SetActive(true);
			activeObject=verletzterElefant;
			break;
		case BuschEnums.Interaktionsziel.verletztesZebra:
			verletztesZebra.SetActive(true);
			activeObject=verletztesZebra;
			break;
		case BuschEnums.Interaktionsziel.verletzteGiraffe:
			verletzteGiraffe.SetActive(true);
			activeObject=verletzteGiraffe;
			break;
		case BuschEnums.Interaktionsziel.verletzteGazelle:
			verletzteGazelle.SetActive(true);
			activeObject=verletzteGazelle;
			break;
			
		}
	}
	
	// "Dummy-Kammera" an eine bestimmte Position
	public static void setKammeraDummy1(GameObject neuerDummy)
	{
		KammeraDummy1=neuerDummy;
	}
	
	/// <summary>
	/// KammeraDummy2 is the point from which Check_ImBlickfeld measures the 300-unit distance,
	/// shared by all instances.
	/// </summary>
	public static void setKammeraDummy2(GameObject neuerDummy)
	{
		KammeraDummy2=neuerDummy;
	}
	
	/// <summary>
	/// Results reach OnGUI only through the fields Im_Sichtfeld, sichtbar, PointerType and
	/// PixelPos.
	/// </summary>
	private void Update () 
	{
		if (GameStateClass.getGameState()==GameStateClass.Gamestate.paused)
		{
			return;	
		}
		
		Check_ImBlickfeld();
	}
	
	/// <summary>
	/// OnGUI can run several times per frame, and each pass draws from the fields last set by
	/// Check_ImBlickfeld.
	/// </summary>
	void OnGUI()
	{
		if (GameStateClass.getGameState()==GameStateClass.Gamestate.paused)
		{
			return;	
		}
		
        if (Pfeilean==false)
		{
			return;	
		}		
		
		// While the object is in view, initPfeil is called on every GUI pass and no edge arrow is
		// drawn.
		if (Im_Sichtfeld)
		{
			zielPfeil.initPfeil();		
		}			
		else 
		{	
			// A renderer that is visible but 300 or more units away keeps its status plane, and
			// the edge arrow is drawn as well.
			if (sichtbar==false)
			{		
				zielPfeil.hideStatusplane();
			}
			
			// PointerType 0 draws nothing. It is set before the first computation and when the
			// target lies exactly on a local axis.
			switch(PointerType)
			{
			case 1://links
				GUI.DrawTexture(PixelPos,BildLinks); 
				break;
			case 2://rechts
				GUI.DrawTexture(PixelPos,BildRechts); 
				break;
			case 3://oben
				GUI.DrawTexture(PixelPos,BildHoch); 
				break;
			case 4://unten
				GUI.DrawTexture(PixelPos,BildRunter); 
				break;
			}	
		}
	}
	
	/// <summary>
	/// Returns true when the object counts as in view, and false when the arrow path is taken or
	/// the frame is skipped.
	/// </summary>
	private bool Check_ImBlickfeld()
	{
		if (aktiviert==false)
		{
			StartUp();		
			return true;//wegen Achievement Overhead
		}
		
		// renderer.isVisible is true when any camera renders the object, not only Kammera.
		sichtbar=renderer.isVisible;
		
		abstand=Vector3.Distance(KammeraDummy2.transform.position, this.gameObject.transform.position);
		// Only visible and closer than 300 units counts as in view; a visible but farther object
		// still goes on to the arrow calculation.
		if (sichtbar && abstand<300)
		{
			if (!Im_Sichtfeld)
			{
				// On entering view, KammeraDummy1 is put back at its parent's origin once; later
				// frames in view skip this.
				KammeraDummy1.transform.localPosition = Vector3.zero;
				Im_Sichtfeld=true;
			}				
			return true;						
		}
		
		// On skipped frames Im_Sichtfeld and the previous arrow are left as they were, so leaving
		// the view can show up one frame late.
		if (Time.frameCount %AlleXFrames !=0)
		{
			return false;	
		}			
		
		//Position Objekt
		float xMP=0;
		int XdPix=0;
		int YdPix=0;
		//Bereich 1-4: rechts/links, 5-8: oben/unten
		int Bereich=0;
		
		// Reset before the quadrant tests, so a target on a local axis, which matches no branch,
		// leaves Bereich 0 and draws no arrow.
		Im_Sichtfeld=false;
		PointerType=0;
		
		// Moving the dummy onto this object turns its world position into localPosition in the
		// dummy's parent space; only x and y are used below, and z is ignored.
		KammeraDummy1.transform.position=this.transform.position;
			
		KammeraDummy=KammeraDummy1;
			
		if (KammeraDummy==null){return false;}
		
		// Each quadrant compares |x|/|y| with the camera aspect: at or above it the direction
		// meets a side edge, below it the top or bottom edge. Example with aspect 1.6: (2, 1)
		// gives 2 and Bereich 1, and (1, 1) gives 1 and Bereich 5.
		if (KammeraDummy.transform.localPosition.x>0)
		{
			if (KammeraDummy.transform.localPosition.y>0)//Quadrant 1
			{
				if (KammeraDummy.transform.localPosition.x/KammeraDummy.transform.localPosition.y>=Kammera.camera.aspect) // "unter" Diagonale von Quadrant 1, unten/rechts
				{
					Bereich=1;//rechts
				}
				else
				{
					Bereich=5;//oben
				}
				// xMP is |x|/|y| scaled by _APix over the camera aspect, a factor of 1 while both
				// describe the same camera size. The sign flips in the other quadrants keep xMP
				// positive.
				xMP=KammeraDummy.transform.localPosition.x*_APix/Kammera.camera.aspect/KammeraDummy.transform.localPosition.y;
			}
			else if (KammeraDummy.transform.localPosition.y<0)//Quadrant 2
			{
				if (KammeraDummy.transform.localPosition.x/(KammeraDummy.transform.localPosition.y*-1)>=Kammera.camera.aspect) // "über" Diagonale von Quadrant 2, Oben/rechts
				{
					Bereich=2;//rechts
				}
				else
				{
					Bereich=7;//unten
				}
				xMP=KammeraDummy.transform.localPosition.x*_APix/Kammera.camera.aspect/(KammeraDummy.transform.localPosition.y*-1);//Invertierung durch MalMinusEins von qutient
			}	
		}
		else if (KammeraDummy.transform.localPosition.x<0)
		{
			if (KammeraDummy.transform.localPosition.y>0)//Quadrant 4
			{
				if (KammeraDummy.transform.localPosition.x*-1/KammeraDummy.transform.localPosition.y>=Kammera.camera.aspect) // "über" Diagonale von Quadrant 4, Unten/Links	
				{
					Bereich=3;//links
				}
				else
				{
					Bereich=6;//oben
				}
				xMP=KammeraDummy.transform.localPosition.x*-1*_APix/Kammera.camera.aspect/KammeraDummy.transform.localPosition.y; // Invertierung durch MalMinusEins vom localPosition.x
			}
			else if (KammeraDummy.transform.localPosition.y<0)//Quadrant 3
			{
				if (KammeraDummy.transform.localPosition.x*-1/(KammeraDummy.transform.localPosition.y*-1)>=Kammera.camera.aspect) // "unter" Diagonale von Quadrant 3, Oben/Links	
				{
					Bereich=4;//links
				}
				else
				{
					Bereich=8;//unten
				}
				xMP=KammeraDummy.transform.localPosition.x*-1*_APix/Kammera.camera.aspect/(KammeraDummy.transform.localPosition.y*-1);// Invertierung durch MalMinusEins vom localPosition.x und Multiplikation mit -1 des Qutienent
			}	
		}
		
		
		switch(Bereich)
		{
		case 1://rechts, Quadrant 1
			PointerType=2;
			// Side edges offset the centre by half the width divided by xMP. Example at 1280×800
			// with xMP 2: 800/2 - 1280/2/2 = 400 - 320 = 80 pixels from the top. _YPix/2 is
			// integer division, so an odd height loses half a pixel.
			YdPix=Mathf.RoundToInt(_YPix/2-_XPix/xMP/2);
			XdPix=_XPix;
			break;
		case 2://rechts, Quadrant 2
			PointerType=2;
			YdPix=Mathf.RoundToInt(_YPix/2+_XPix/xMP/2);
			XdPix=_XPix;
			break;
		case 3://links, Quadrant 4
			PointerType=1;
			YdPix=Mathf.RoundToInt(_YPix/2-_XPix/xMP/2);
			XdPix=0;
			break;
		case 4://links, Quadrant 3
			PointerType=1;
			YdPix=Mathf.RoundToInt(_YPix/2+_XPix/xMP/2);
			XdPix=0;
			break;
		case 5://oben, Quadrant 1
			PointerType=3;
			// Top and bottom edges offset the centre by half the height times xMP. Example at
			// 1280×800 with xMP 1: 1280/2 + 800*1/2 = 640 + 400 = 1040, drawn at y 0.
			XdPix=Mathf.RoundToInt(_XPix/2+_YPix*xMP/2);
			YdPix=0;
			break;
		case 6://oben, Quadrant 4
			PointerType=3;
			XdPix=Mathf.RoundToInt(_XPix/2-_YPix*xMP/2);
			YdPix=0;
			break;
		case 7://unten, Quadrant 2
			PointerType=4;
			XdPix=Mathf.RoundToInt(_XPix/2+_YPix*xMP/2);
			YdPix=_YPix;
			break;
		case 8://unten, Quadrant 3
			PointerType=4;
			XdPix=Mathf.RoundToInt(_XPix/2-_YPix*xMP/2);
			YdPix=_YPix;
			break;
		}
		
		// The rect lies inside the screen at the edge point and is centred on the other axis. Left
		// arrows extend right from x 0, right arrows end at the width, top arrows hang down from y
		// 0 and bottom arrows sit above the height. Every case takes its size from BildLinks, so
		// all four textures are drawn at that size.
		switch(PointerType)//Rückgabe: 0:innerhalb, 1:links, 2: rechts, 3: oben, 4: unten
		{
		case 1://links
			PixelPos.xMax=XdPix+BildLinks.width;
			PixelPos.xMin=XdPix;
			PixelPos.yMin=YdPix-BildLinks.height/2;
			PixelPos.yMax=YdPix+BildLinks.height/2;
			break;
		case 2://rechts
			PixelPos.xMax=XdPix;
			PixelPos.xMin=XdPix-BildLinks.width;
			PixelPos.yMin=YdPix-BildLinks.height/2;
			PixelPos.yMax=YdPix+BildLinks.height/2;
			break;
		case 3://oben
			PixelPos.xMax=XdPix+BildLinks.width/2; 
			PixelPos.xMin=XdPix-BildLinks.width/2;
			PixelPos.yMin=YdPix;
			PixelPos.yMax=YdPix+BildLinks.height;
			break;
		case 4://unten
			PixelPos.xMax=XdPix+BildLinks.width/2;
			PixelPos.xMin=XdPix-BildLinks.width/2;
			PixelPos.yMin=YdPix-BildLinks.height;
			PixelPos.yMax=YdPix;
			break;
		}
		
		// Reaching here means the arrow fields were refreshed and the object is treated as out of
		// view.
		return false;
	}
}
