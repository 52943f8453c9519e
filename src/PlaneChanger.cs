/*
 * Manages four aircraft held in parallel per-plane arrays, of which one, indexed by currentPlane,
 * is active and receives wear, random failure events, crash damage and forced ejection. Start
 * caches each plane's unupgraded engine and brake values, then polls until the player data reports
 * ready; tryToInit then applies upgrades and condition through initPlanes and requests the saved
 * plane through setcurrentplane. Update does nothing until that point. After it, each frame runs
 * the wear and event timers, ends expired events through eventZuruecknehmen, checks crashes and
 * ejection, and carries out a pending plane switch. Condition values changed here are written back
 * to playerClass, keyed by the plane's ID.
 */
using UnityEngine;

public class PlaneChanger : MonoBehaviour
{
    public SteuerScript steuerScript;
    private string infoString;
    public Aircraft aktflugzeug;
    /// <summary>
    /// Every per-plane array below is indexed 0 to 3 by the same plane number. The loops in Start,
    /// initPlanes, setPlane, resetEngines and setEngineState cover all four slots, so each slot
    /// must be filled except where a null check allows an empty one.
    /// </summary>
    public Aircraft[] flugzeuge = new Aircraft[4];
    public FlugzeugClass[] flieger = new FlugzeugClass[4];
    public FlugzeugHeadClass[] fliegerHead = new FlugzeugHeadClass[4];
    public Engine[] engines = new Engine[4];
    /// <summary>
    /// A null slot marks a single-engine plane; every access here checks for null, and the mission
    /// controller is then told the engine count is 1.
    /// </summary>
    public Engine[] secondengines = new Engine[4];
    public Wing[] lWing=new Wing[4];
    public Wing[] rWing=new Wing[4];
    public Wing[] heckflosse=new Wing[4];
    /// <summary>
    /// May be null for planes with a single tail fin; each use below checks for null first.
    /// </summary>
    public Wing[] zweitHeckflosse=new Wing[4];
    public Wing[] ruder=new Wing[4];
    /// <summary>
    /// Moving this object shifts the load: ladungVeschoben moves it to one of the two shifted
    /// points, and taking the event back returns it to the centerGrundPunkt position.
    /// </summary>
    public GameObject[] gravityCenter=new GameObject[4];
    public Transform[] centerGrundPunkt=new Transform[4];
    public Transform[] centerVerschoben=new Transform[4];
    public Transform[] centerZweitverschiebung=new Transform[4];
    
    public WheelBrake[] bremseLinks=new WheelBrake[4];
    public WheelBrake[] bremseRechts=new WheelBrake[4];
    public ParticleEmitter[] rauchEffekt=new ParticleEmitter[4];
    private int currentPlane;
    private int oldPlane;
    /// <summary>
    /// Unupgraded engine and brake values, captured once in Start. Upgrade factors and the 0.4
    /// power loss are applied to these copies, so repeated initPlanes calls or events do not
    /// compound. Example: a base MaxRPM of 2000 at upgrade level 3 gives 3000 every time, never
    /// 4500.
    /// </summary>
    private float[] grundRPM=new float[4];
    private float[] grundRPMToAdd=new float[4];
    private float[] grundBremswert=new float[4];
    /// <summary>
    /// Parking spot that setPlane moves every plane to; only the active one is switched back on
    /// afterwards.
    /// </summary>
    private Vector3 grundPosition;
    private MissionController missionController;
    private bool leistungsAbfallLaeuft;
    /// <summary>
    /// Each running flag is paired with an end time below. startEvent sets both, and Update clears
    /// the flag and takes the event back once Time.time passes the end time.
    /// </summary>
    private bool luftlochLaeuft;
    private bool lastverschiebungLaeuft;
    private bool ruderschadenLaeuft;
    private bool feuerLaeuft;
    private float leistungsEventEndzeit;
    private float luftlochEventEndzeit;
    private float lastverschiebungEventEndzeit;
    private float ruderschadenEventEndzeit;
    private float feuerEventEndzeit;
    /// <summary>
    /// Rigidbody mass of the active plane as read at the last switch. Any event taken back with
    /// resetAktion true, or an ended air pocket, writes it back, which also removes mass that
    /// ueberlast added.
    /// </summary>
    private float grundGewicht;
    /// <summary>
    /// Set by a hangar switch. It makes Update run the switch even when the index did not change,
    /// and it then leaves the plane with aircraft and control disabled instead of saving the
    /// selection.
    /// </summary>
    private bool ausHangar;
    public MissionsGUI missionsGUI;
    public PlayerClass playerClass;
    /// <summary>
    /// Stays false until tryToInit finds the player data ready; Update returns early until then.
    /// </summary>
    private bool ready;
    private bool ersterDurchgang=true;
    /// <summary>
    /// Turns the random failure checks in checkEvent on or off; wear in checkAbnutzung runs either
    /// way.
    /// </summary>
    private bool mitEvent=true;
    /// <summary>
    /// Absolute Time.time deadlines. The four wear checks and the four failure-event checks each
    /// run on their own timer and reschedule themselves when they fire.
    /// </summary>
    private float nextAbnutzungsCheckzeitMotor;
    private float nextAbnutzungsCheckzeitRuder;
    private float nextAbnutzungsCheckzeitElektronik;
    private float nextAbnutzungsCheckzeitKarosse;
    private float nextMotorEventZeit;
    private float nextRuderEventZeit;
    private float nextElektroEventZeit;
    private float nextKarosseEventZeit;
    /// <summary>
    /// Wear interval range in seconds. checkAbnutzungsZeiten overwrites it from the weather each
    /// time a wear timer fires, so these start values only shape the first deadlines drawn in
    /// Start.
    /// </summary>
    private float minWartezeitSchaden=60f;
    private float maxWartezeitSchaden=300f;
    /// <summary>
    /// Failure-event interval range in seconds; unlike the wear range, nothing here changes it.
    /// </summary>
    private float minWartezeitEvent=90f;
    private float maxWartezeitEvent=180f;
    public CrashMelder crashmelder;
    public FloatingOrigin floatingOrigin;
    public LandebahnClass startbahn;
    /// <summary>
    /// Set when motorschaden switches the engines off. Update then shows a hint each frame until
    /// the current engine leaves the Off state, and that clears the flag.
    /// </summary>
    private bool motorAusgefallen;
    /// <summary>
    /// False right after setPlane or resetRauswurf. On the first check of an unfit plane on the
    /// ground, Update ejects at once; only later checks require near standstill and no crash
    /// protection.
    /// </summary>
    private bool rauswurfGeprueft;
    /// <summary>
    /// Keeps the ejection from repeating every frame. It is cleared by a hangar switch, by
    /// resetRauswurf or by rauswurfUeberdenken.
    /// </summary>
    private bool rausgeworfen;
    /// <summary>
    /// Per-plane height that setPlane applies to the runway's plane positioner, indexed like the
    /// plane arrays.
    /// </summary>
    public float[] tempV=new float[4];


    // Use this for initialization
    void Start()
    {
        // Sets up scene references and timers before the player data exists. The mission
        // controller starts with plane 0 and its engine list. The motoren array has two slots; the
        // second stays null, with a count of 1, for single-engine planes. The base values for all
        // four planes are cached before any upgrade touches them, and each FlugzeugClass gets its
        // array index as ID. The real plane choice waits for tryToInit.
        ready=false;
        currentPlane=0;
        oldPlane=currentPlane;
        grundPosition=new Vector3(13.62f,31.5f,-803f);
        missionController=(MissionController)gameObject.GetComponent("MissionController");
        missionController.setPlane(flugzeuge[currentPlane]);
        // When no PlayerObject exists in the scene, a new one is created with fresh data from
        // initPlayerData(0); otherwise the existing component is reused.
        if(GameObject.Find("PlayerObject")==null){
            GameObject player=new GameObject();
            player.name="PlayerObject";
            playerClass=(PlayerClass)player.AddComponent("PlayerClass");
            playerClass.initPlayerData(0);
        }else{
            playerClass=(PlayerClass)GameObject.Find("PlayerObject").GetComponent("PlayerClass");
        }
        Engine[] motoren=new Engine[2];
        motoren[0]=engines[currentPlane];
        if(secondengines[currentPlane]!=null){
            motoren[1]=secondengines[currentPlane];
            missionController.setEngines(motoren,2);
        }else{
            missionController.setEngines(motoren,1);
        }
        aktflugzeug=flugzeuge[currentPlane];
        grundGewicht=aktflugzeug.rigidbody.mass;
        // Each deadline is drawn separately. Wear checks first fire 60 to 300 s after start, and
        // failure checks fire 90 to 180 s after start.
        nextAbnutzungsCheckzeitMotor=Time.time + Random.Range(minWartezeitSchaden, maxWartezeitSchaden);
        nextAbnutzungsCheckzeitRuder=Time.time + Random.Range(minWartezeitSchaden, maxWartezeitSchaden);
        nextAbnutzungsCheckzeitElektronik=Time.time + Random.Range(minWartezeitSchaden, maxWartezeitSchaden);
        nextAbnutzungsCheckzeitKarosse=Time.time + Random.Range(minWartezeitSchaden, maxWartezeitSchaden);
        nextMotorEventZeit=Time.time + Random.Range(minWartezeitEvent, maxWartezeitEvent);
        nextRuderEventZeit=Time.time + Random.Range(minWartezeitEvent, maxWartezeitEvent);
        nextElektroEventZeit=Time.time + Random.Range(minWartezeitEvent, maxWartezeitEvent);
        nextKarosseEventZeit=Time.time + Random.Range(minWartezeitEvent, maxWartezeitEvent);
        for(int planeCount=0;planeCount<4;planeCount++){
            grundRPM[planeCount]=engines[planeCount].MaxRPM; //Standardwerte ermitteln
            grundRPMToAdd[planeCount]=engines[planeCount].RPMToAddPerKTOfSpeed;
            // Only the left brake's torque is cached; initPlanes applies the same scaled value to
            // both brakes.
            grundBremswert[planeCount]=bremseLinks[planeCount].BrakeTorque;
            flieger[planeCount]=(FlugzeugClass)flugzeuge[planeCount].gameObject.GetComponent("FlugzeugClass");
            flieger[planeCount].setID(planeCount);
        }
        crashmelder.setFlugzeug(flieger[currentPlane]);
        // tryToInit clears ersterDurchgang once it succeeds. The poll starts 0.1 s in and repeats
        // every 3 s until then.
        if(ersterDurchgang){
            InvokeRepeating ("tryToInit",0.1f,3f);
        }
    }

    /// <summary>
    /// Stops its own repeat before calling initPlanes and requesting the plane, so the work runs
    /// once. ready is set last, so Update's wear, event and switch handling start only after the
    /// upgrades and the saved plane are applied. setcurrentplane only changes the index: when the
    /// saved plane is, say, 2, the next Update sees 2 against oldPlane 0 and performs the switch. A
    /// saved plane 0 causes no switch at all.
    /// </summary>
    private void tryToInit(){
        if(playerClass.isReady()){
            CancelInvoke("tryToInit");
            ersterDurchgang=false;
            initPlanes();
            setcurrentplane(playerClass.getSelectedPlane(),false);
            ready=true;
        }
    }

    /// <summary>
    /// Pushes saved ownership, colour, condition and upgrade levels from playerClass into all four
    /// planes. Brake torque and engine values are rebuilt from the cached base times a level
    /// factor, so calling it again gives the same result.
    /// </summary>
    public void initPlanes(){
        for(int planesAdjust=0;planesAdjust<4;planesAdjust++){
            flieger[planesAdjust].setImBesitz(playerClass.getImBesitz(planesAdjust));
            flieger[planesAdjust].setColor(playerClass.getFarbe(planesAdjust));
            if(planesAdjust==0){
                // For plane 0 only, a true result from a condition setter makes the player data
                // store 30 for that part. For the other planes the result is ignored.
                if (flieger[planesAdjust].setZustandMotor(playerClass.getMotorzustand(planesAdjust))){
                    playerClass.setMotorzustand(0,30);
                }
                if (flieger[planesAdjust].setZustandElektro(playerClass.getElektrozustand(planesAdjust))){
                    playerClass.setElektrozustand(0,30);
                }
                if (flieger[planesAdjust].setZustandRuder(playerClass.getRuderzustand(planesAdjust))){
                    playerClass.setRuderzustand(0,30);
                }
                if (flieger[planesAdjust].setZustandKarosse(playerClass.getKarossezustand(planesAdjust))){
                    playerClass.setKarossezustand(0,30);
                }
            }else{
                flieger[planesAdjust].setZustandMotor(playerClass.getMotorzustand(planesAdjust));
                flieger[planesAdjust].setZustandElektro(playerClass.getElektrozustand(planesAdjust));
                flieger[planesAdjust].setZustandRuder(playerClass.getRuderzustand(planesAdjust));
                flieger[planesAdjust].setZustandKarosse(playerClass.getKarossezustand(planesAdjust));
            }
            // Bremsen
            float factor=1f;
            flieger[planesAdjust].setupgradeStufeBremsen(playerClass.getBremsenstufe(planesAdjust));
            // Levels 1, 2 and 3 give factors 1, 1.25 and 1.5; any other level keeps 1. Example: a
            // base torque of 100 at level 2 becomes 125 on both wheels.
            switch (playerClass.getBremsenstufe(planesAdjust)){
                case 1:
                    factor=1f;
                    break;
                case 2:
                    factor=1.25f;
                    break;
                case 3:
                    factor=1.5f;
                    break;
            }
            float neueBremse=grundBremswert[planesAdjust];
            neueBremse=neueBremse*factor;
            bremseLinks[planesAdjust].BrakeTorque=neueBremse;
            bremseRechts[planesAdjust].BrakeTorque=neueBremse;
            // Motoren
            flieger[planesAdjust].setUpgradestufeMotor(playerClass.getMotorstufe(planesAdjust));
            factor=1f;
            // Same factor table as the brakes. It is applied to both the max RPM and the RPM added
            // per knot, and mirrored onto a second engine when one exists. eventZuruecknehmen
            // repeats this table when a power loss ends.
            switch (playerClass.getMotorstufe(planesAdjust)){
                case 1:
                    factor=1f;
                    break;
                case 2:
                    factor=1.25f;
                    break;
                case 3:
                    factor=1.5f;
                    break;
            }
            float neueDrehzahl=grundRPM[planesAdjust];
            float neueBeastung=grundRPMToAdd[planesAdjust];
            neueDrehzahl=neueDrehzahl*factor;
            neueBeastung=neueBeastung*factor;
            engines[planesAdjust].MaxRPM=neueDrehzahl;
            engines[planesAdjust].RPMToAddPerKTOfSpeed=neueBeastung;
            if(secondengines[planesAdjust] != null){
                secondengines[planesAdjust].MaxRPM=neueDrehzahl;
                secondengines[planesAdjust].RPMToAddPerKTOfSpeed=neueBeastung;
            }
            // Karosse
            flieger[planesAdjust].setupgradeStufeKarosse(playerClass.getKarosseStufe(planesAdjust));
        }
    }

    /// <summary>
    /// Applies currentPlane to the scene; Update calls it when a switch is pending. It moves the
    /// runway positioner to that plane's tempV height and parks all four planes at grundPosition
    /// with zero rotation, deactivated. It then reactivates only the current plane and hands it to
    /// the mission controller and the crash reporter. Velocity is written only on non-kinematic
    /// bodies. Clearing rauswurfGeprueft makes the next ejection check act at once.
    /// </summary>
    public void setPlane(){
        switch(currentPlane){
            case 0:
                startbahn.flugzeugPositionator.transform.position=new Vector3(startbahn.flugzeugPositionator.transform.position.x,tempV[0],startbahn.flugzeugPositionator.transform.position.z);
                break;
            case 1:
                startbahn.flugzeugPositionator.transform.position=new Vector3(startbahn.flugzeugPositionator.transform.position.x,tempV[1],startbahn.flugzeugPositionator.transform.position.z);
                break;
            case 2:
                startbahn.flugzeugPositionator.transform.position=new Vector3(startbahn.flugzeugPositionator.transform.position.x,tempV[2],startbahn.flugzeugPositionator.transform.position.z);
                break;
            case 3:
                startbahn.flugzeugPositionator.transform.position=new Vector3(startbahn.flugzeugPositionator.transform.position.x,tempV[3],startbahn.flugzeugPositionator.transform.position.z);
                break;
        }
        for (int planeCount = 0; planeCount < 4; planeCount++){
            flugzeuge[planeCount].gameObject.SetActive(false);
            // The cockpit area is optional per plane and is switched off together with the plane.
            if(fliegerHead[planeCount].CockpitBereich!=null){
                fliegerHead[planeCount].CockpitBereich.SetActive(false);
            }

            flugzeuge [planeCount].transform.position = grundPosition;
            flugzeuge [planeCount].transform.rotation = Quaternion.Euler (Vector3.zero);
            if (!flugzeuge [planeCount].gameObject.rigidbody.isKinematic){
                flugzeuge [planeCount].gameObject.rigidbody.velocity = Vector3.zero;
            }
        }
        flugzeuge[currentPlane].gameObject.SetActive(true);
        missionController.setPlane(flugzeuge[currentPlane]);
        crashmelder.setFlugzeug(flieger[currentPlane]);
        // FloatingOrigin is fetched lazily from the main camera when it was not assigned.
        if(floatingOrigin==null){
            floatingOrigin=Camera.main.GetComponent<FloatingOrigin>();
        }
        rauswurfGeprueft=false;
        floatingOrigin.StartEmiter();
    }

    /// <summary>
    /// Zeroes the angular drag of the active plane. Linear and angular motion are stopped only when
    /// the body is non-kinematic; a kinematic body's velocity fields are left untouched.
    /// </summary>
    public void resetRigid(){
        flugzeuge[currentPlane].rigidbody.angularDrag=0F;
        if (!flugzeuge[currentPlane].rigidbody.isKinematic){
            flugzeuge[currentPlane].rigidbody.velocity=Vector3.zero;
            flugzeuge[currentPlane].rigidbody.angularVelocity=Vector3.zero;
        }
    }

    /// <summary>
    /// Centres every control surface of the active plane; the second tail fin is optional.
    /// </summary>
    public void resetWings(){
        lWing[currentPlane].setCurrentDeflection(0f);
        rWing[currentPlane].setCurrentDeflection(0f);
        heckflosse[currentPlane].setCurrentDeflection(0f);
        if(zweitHeckflosse[currentPlane]!=null){
            zweitHeckflosse[currentPlane].setCurrentDeflection(0f);
        }
        ruder[currentPlane].setCurrentDeflection(0f);
    }
    /// <summary>
    /// Zeroes current and desired RPM on every engine of all four planes and clears the input axes.
    /// setEngineState then leaves only the current plane's engines running.
    /// </summary>
    public void resetEngines(){
        for(int engineCounter=0;engineCounter<4;engineCounter++){
            engines[engineCounter].setCurrentRPM(0f);
            engines[engineCounter].setDesiredRPM(0f);
            if(secondengines[engineCounter]!=null){
                secondengines[engineCounter].setCurrentRPM(0f);
                secondengines[engineCounter].setDesiredRPM(0f);
            }
        }
        Input.ResetInputAxes();
        setEngineState(Engine.EngineState.Running);
    }

    /// <summary>
    /// Makes the active body non-kinematic so it can fall and settle, and freezes it again after 2
    /// s through resetKinematic. The delayed call acts on whatever currentPlane is when it fires.
    /// </summary>
    private void activateFallPhysik(){
        flugzeuge[currentPlane].rigidbody.isKinematic=false;
        Invoke("resetKinematic",2f);
    }

    private void resetKinematic(){
        flugzeuge[currentPlane].rigidbody.isKinematic=true;
    }

    /// <summary>
    /// First turns every engine of all four planes off, then gives the requested state to the
    /// current plane's engines only. After this call, only the current plane's engines can be in a
    /// state other than Off.
    /// </summary>
    public void setEngineState(Engine.EngineState newEngineState){
        for(int engineCounter=0;engineCounter<4;engineCounter++){
            engines[engineCounter].CurrentEngineState=Engine.EngineState.Off;
            if(secondengines[engineCounter] != null){
                secondengines[engineCounter].CurrentEngineState=Engine.EngineState.Off;
            }
        }
        engines[currentPlane].CurrentEngineState=newEngineState;
        if(secondengines[currentPlane] != null){
                secondengines[currentPlane].CurrentEngineState=newEngineState;
        }
    }

    /// <summary>
    /// Random.Range(0,100) gives 0 to 99. Values 51 to 99 (49 of 100) pick the first shifted point,
    /// and 0 to 50 (51 of 100) pick the second. infoString is set before startEvent because
    /// startEvent displays it.
    /// </summary>
    public void ladungVeschoben(float mindestDauer, float maxDauer){
        if (Random.Range(0, 100) > 50) {
            gravityCenter[currentPlane].transform.position = centerVerschoben[currentPlane].position;
        } else {
            gravityCenter[currentPlane].transform.position = centerZweitverschiebung[currentPlane].position;
        }
        infoString = BP_Sprache.Text(46);
        startEvent(mindestDauer,maxDauer,BuschEnums.Ereignisse.lastverschiebung);
    }

    public void feuer(float mindestDauer, float maxDauer ){
        rauchEffekt[currentPlane].gameObject.SetActive(true);
        infoString = BP_Sprache.Text(47);
        startEvent(mindestDauer,maxDauer,BuschEnums.Ereignisse.feuer);
    }

    /// <summary>
    /// Cuts both engine values to 40 % of the unupgraded base, whatever the upgrade level. For a
    /// base of 2000 RPM that gives 800 RPM. Ending the event restores 2000 times the level factor,
    /// for example 2500 at level 2.
    /// </summary>
    public void leistungsAbfall(float mindestDauer, float maxDauer ) {
        engines[currentPlane].MaxRPM = grundRPM[currentPlane]*0.4f;        
        engines[currentPlane].RPMToAddPerKTOfSpeed = grundRPMToAdd[currentPlane]*0.4f;
        if(secondengines[currentPlane]!=null){
            secondengines[currentPlane].MaxRPM = grundRPM[currentPlane]*0.4f;        
            secondengines[currentPlane].RPMToAddPerKTOfSpeed = grundRPMToAdd[currentPlane]*0.4f;
        }
        infoString = BP_Sprache.Text(48);
        startEvent(mindestDauer,maxDauer,BuschEnums.Ereignisse.leistungsabfall);
    }

    /// <summary>
    /// Deactivates every lift and control surface and multiplies the mass by 5.2, for example 1000
    /// to 5200. Ending the event reactivates the surfaces and writes grundGewicht back rather than
    /// dividing.
    /// </summary>
    public void luftloch(float mindestDauer, float maxDauer ){
        rWing[currentPlane].gameObject.SetActive(false);
        lWing[currentPlane].gameObject.SetActive(false);
        heckflosse[currentPlane].gameObject.SetActive(false);
        if(zweitHeckflosse[currentPlane]!=null){
            zweitHeckflosse[currentPlane].gameObject.SetActive(false);
        }
        ruder[currentPlane].gameObject.SetActive(false);
        flugzeuge[currentPlane].rigidbody.mass *= 5.2f;
        infoString = BP_Sprache.Text(49);
        startEvent(mindestDauer,maxDauer,BuschEnums.Ereignisse.luftloch);
    }

    /// <summary>
    /// Switches the engines off and sets motorAusgefallen, which Update clears once an engine runs
    /// again. The failure has no timed end and does not go through startEvent.
    /// </summary>
    public void motorschaden(){
        missionsGUI.showSchadensMessage(BP_Sprache.Text(50),5f);
        motorAusgefallen=true;
        setEngineState(Engine.EngineState.Off);
    }

    /// <summary>
    /// Adds 20 % mass with no timer; only a write of grundGewicht, from a reset or an ended air
    /// pocket, removes it. Repeated calls compound: 1000 becomes 1200, then 1440.
    /// </summary>
    public void ueberlast(){
        flugzeuge[currentPlane].rigidbody.mass*=1.2f;
        missionsGUI.showSchadensMessage(BP_Sprache.Text(51),5f);
    }

    /// <summary>
    /// Chooses which surface fails. An argument of -1 draws Random.Range(0,3), which yields 0 to 2
    /// (right wing, left wing, tail fins). Case 3, the rudder, is reached only when a caller passes
    /// 3, as the electrics check does. infoString is built from the surface text plus a common
    /// suffix before startEvent shows it.
    /// </summary>
    public void ruderAusfall(int ruderwahl, float mindestDauer, float maxDauer ) {
        infoString=string.Empty;
        if (ruderwahl == -1) {
            ruderwahl = Random.Range(0, 3);
        }
        switch (ruderwahl) {
            case 0:
                infoString =BP_Sprache.Text(52)+" ";
                rWing[currentPlane].gameObject.SetActive(false);
                break;
            case 1:
                infoString =BP_Sprache.Text(53)+" ";
                lWing[currentPlane].gameObject.SetActive(false);
                break;
            case 2:
                infoString =BP_Sprache.Text(54)+" ";
                heckflosse[currentPlane].gameObject.SetActive(false);
                if(zweitHeckflosse[currentPlane]!=null){
                    zweitHeckflosse[currentPlane].gameObject.SetActive(false);
                }
                break;
            case 3:
                infoString =BP_Sprache.Text(55)+" ";
                ruder[currentPlane].gameObject.SetActive(false);
                break;
        }
        infoString+=BP_Sprache.Text(56);
        startEvent(mindestDauer,maxDauer,BuschEnums.Ereignisse.ruderschaden);
    }

    /// <summary>
    /// Stores the end time as now plus a random duration between the two bounds and raises the
    /// event's flag. Starting an event that is already running just moves its end time. It shows
    /// infoString as the damage message, so callers must set it first.
    /// </summary>
    private void startEvent(float mindestDauer, float maxDauer, BuschEnums.Ereignisse eventArt){
        switch (eventArt){
            case BuschEnums.Ereignisse.lastverschiebung:
                lastverschiebungEventEndzeit=Time.time+Random.Range(mindestDauer,maxDauer);
                lastverschiebungLaeuft=true;
                break;
            case BuschEnums.Ereignisse.luftloch:
                luftlochEventEndzeit=Time.time+Random.Range(mindestDauer,maxDauer);
                luftlochLaeuft=true;
                break;
            case BuschEnums.Ereignisse.leistungsabfall:
                leistungsEventEndzeit=Time.time+Random.Range(mindestDauer,maxDauer);
                leistungsAbfallLaeuft=true;
                break;
            case BuschEnums.Ereignisse.ruderschaden:
                ruderschadenEventEndzeit=Time.time+Random.Range(mindestDauer,maxDauer);
                ruderschadenLaeuft=true;
                break;
            case BuschEnums.Ereignisse.feuer:
                feuerEventEndzeit=Time.time+Random.Range(mindestDauer,maxDauer);
                feuerLaeuft=true;
                break;
            default:
                break;
        }
        missionsGUI.showSchadensMessage(infoString,5f);
    }

    /// <summary>
    /// Undoes one event on the current plane. With resetAktion true, messages are suppressed and
    /// the mass is first set back to grundGewicht, whatever the event; setcurrentplane uses this
    /// for all five events. With false, the Update timers use it and the matching end message is
    /// shown.
    /// </summary>
    public void eventZuruecknehmen(BuschEnums.Ereignisse welches, bool resetAktion){
        if(resetAktion){
             flugzeuge[currentPlane].rigidbody.mass=grundGewicht;
         }
        switch (welches){
            case BuschEnums.Ereignisse.leistungsabfall:
                if(!resetAktion){
                    missionsGUI.showSchadensMessage(BP_Sprache.Text(57),5f);
                }
                // Rebuilds the upgraded values the same way initPlanes does, so the plane returns
                // to its upgraded power rather than the raw base.
                float factor=1f;
                float newDrehzahl=grundRPM[currentPlane];
                float newBeastung=grundRPMToAdd[currentPlane];
                switch (playerClass.getMotorstufe(currentPlane)){
                    case 1:
                        factor=1f;
                        break;
                    case 2:
                        factor=1.25f;
                        break;
                    case 3:
                        factor=1.5f;
                        break;
                }
                newDrehzahl=newDrehzahl*factor;
                newBeastung=newBeastung*factor;
                engines[currentPlane].MaxRPM=newDrehzahl;
                engines[currentPlane].RPMToAddPerKTOfSpeed=newBeastung;
                if(secondengines[currentPlane]!=null){
                    secondengines[currentPlane].MaxRPM=newDrehzahl;
                    secondengines[currentPlane].RPMToAddPerKTOfSpeed=newBeastung;
                }
                break;
            case BuschEnums.Ereignisse.luftloch:
                if(!resetAktion){
                    missionsGUI.showSchadensMessage(BP_Sprache.Text(58),5f);
                }
                rWing[currentPlane].gameObject.SetActive(true);
                lWing[currentPlane].gameObject.SetActive(true);
                heckflosse[currentPlane].gameObject.SetActive(true);
                if(zweitHeckflosse[currentPlane]!=null){
                    zweitHeckflosse[currentPlane].gameObject.SetActive(true);
                }

                ruder[currentPlane].gameObject.SetActive(true);
                flugzeuge[currentPlane].rigidbody.mass = grundGewicht;
                break;
            case BuschEnums.Ereignisse.lastverschiebung:
                if(!resetAktion){
                    missionsGUI.showSchadensMessage(BP_Sprache.Text(59),5f);
                }
                gravityCenter[currentPlane].transform.position = centerGrundPunkt[currentPlane].position;
                break;
            case BuschEnums.Ereignisse.ruderschaden:
                if(!resetAktion){
                    missionsGUI.showSchadensMessage(BP_Sprache.Text(60),5f);
                }
                rWing[currentPlane].gameObject.SetActive(true);
                lWing[currentPlane].gameObject.SetActive(true);
                heckflosse[currentPlane].gameObject.SetActive(true);
                if(zweitHeckflosse[currentPlane]!=null){
                    zweitHeckflosse[currentPlane].gameObject.SetActive(true);
                }
                ruder[currentPlane].gameObject.SetActive(true);
                break;
            case BuschEnums.Ereignisse.feuer:
                if(!resetAktion){
                    missionsGUI.showSchadensMessage(BP_Sprache.Text(61),5f);
                }
                rauchEffekt[currentPlane].gameObject.SetActive(false);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Runs each of the four failure checks whose deadline has passed; each check reschedules
    /// itself.
    /// </summary>
    private void checkEvent(){
        if(Time.time>nextMotorEventZeit){
            checkMotorEvent();
        }
        if(Time.time>nextRuderEventZeit){
            checkRuderEvent();
        }
        if(Time.time>nextElektroEventZeit){
            checkElektroEvent();
        }
        if(Time.time>nextKarosseEventZeit){
            checkKarossenEvent();
        }
    }

    /// <summary>
    /// Sets the wear interval range from weather slot 0. Worse weather shortens it, from 120 to 600
    /// s in clear weather down to 40 to 120 s in a storm. A weather value not listed leaves the
    /// previous range in place.
    /// </summary>
    private void checkAbnutzungsZeiten(){
         switch(playerClass.getWetterEnum(0)){
             case BuschEnums.Wetter.clear:
             case BuschEnums.Wetter.summerClouds:
                 minWartezeitSchaden=120f;
                 maxWartezeitSchaden=600f;
                 break;
             case BuschEnums.Wetter.partlyCloudy:
             case BuschEnums.Wetter.highAltitudeClouds:
                 minWartezeitSchaden=100f;
                 maxWartezeitSchaden=480f;
                 break;
             case BuschEnums.Wetter.cloudy:
             case BuschEnums.Wetter.valleyMist:
             case BuschEnums.Wetter.misty:
             case BuschEnums.Wetter.lightRain:
                 minWartezeitSchaden=80f;
                 maxWartezeitSchaden=360f;
                 break;
             case BuschEnums.Wetter.stormy:
                 minWartezeitSchaden=60f;
                 maxWartezeitSchaden=240f;
                 break;
             case BuschEnums.Wetter.storm:
                 minWartezeitSchaden=40f;
                 maxWartezeitSchaden=120f;
                 break;
        }
    }

    /// <summary>
    /// Four independent timers cover engine, rudder, electrics and body. When one expires, it
    /// refreshes the range from the weather and draws the next deadline. Only when the pilot has
    /// not exited and the plane is airborne does it wear that part by 0 to 2 (Random.Range(0,3)
    /// excludes 3) and save the new value under the plane's ID. On the ground the tick is used up
    /// without damage. It acts on the plane selected in playerClass, not on currentPlane.
    /// </summary>
    private void checkAbnutzung(){
        if(Time.time>nextAbnutzungsCheckzeitMotor){
             checkAbnutzungsZeiten();
             nextAbnutzungsCheckzeitMotor=Time.time+Random.Range(minWartezeitSchaden,maxWartezeitSchaden);
             if(!missionController.getAusstiegStatus() && !FlugGUI.amBoden){
                 flieger[playerClass.getSelectedPlane()].beschaedigeMotor(Random.Range(0,3));
                 playerClass.setMotorzustand(flieger[playerClass.getSelectedPlane()].getID(),flieger[playerClass.getSelectedPlane()].getZustandMotor());
             }
        }
        if(Time.time>nextAbnutzungsCheckzeitRuder){
             checkAbnutzungsZeiten();
             nextAbnutzungsCheckzeitRuder=Time.time+Random.Range(minWartezeitSchaden,maxWartezeitSchaden);
             if(!missionController.getAusstiegStatus() && !FlugGUI.amBoden){
                 flieger[playerClass.getSelectedPlane()].beschaedigeRuder(Random.Range(0,3));
                 playerClass.setRuderzustand(flieger[playerClass.getSelectedPlane()].getID(),flieger[playerClass.getSelectedPlane()].getRuderzustand());
             }

        }
        if(Time.time>nextAbnutzungsCheckzeitElektronik){
             checkAbnutzungsZeiten();
             nextAbnutzungsCheckzeitElektronik=Time.time+Random.Range(minWartezeitSchaden,maxWartezeitSchaden);
             if(!missionController.getAusstiegStatus() && !FlugGUI.amBoden){
                 flieger[playerClass.getSelectedPlane()].beschaedigeElektro(Random.Range(0,3));
                 playerClass.setElektrozustand(flieger[playerClass.getSelectedPlane()].getID(),flieger[playerClass.getSelectedPlane()].getElektrozustand());
             }
        }
        if(Time.time>nextAbnutzungsCheckzeitKarosse){
             checkAbnutzungsZeiten();
             nextAbnutzungsCheckzeitKarosse=Time.time+Random.Range(minWartezeitSchaden,maxWartezeitSchaden);
             if(!missionController.getAusstiegStatus() && !FlugGUI.amBoden){
                 flieger[playerClass.getSelectedPlane()].beschaedigeKarosse(Random.Range(0,3));
                 playerClass.setKarossezustand(flieger[playerClass.getSelectedPlane()].getID(),flieger[playerClass.getSelectedPlane()].getKarossezustand());
             }
        }
    }

    //Ruder
    private void checkRuderEvent(){
        // Rescheduling comes before the early returns, so a check that falls on the ground or
        // after exiting is skipped, not retried. Condition above 75 gives 5, above 50 gives 10,
        // else 25. The draw Random.Range(2,100) gives 2 to 99, and an event fires for draws below
        // the value: 3 of 98 at 5, 8 of 98 at 10, 23 of 98 at 25. Worse condition also picks
        // longer failures, 5 to 10 s at 25.
        int eventWert=0;
        nextRuderEventZeit=Time.time+Random.Range(minWartezeitEvent,maxWartezeitEvent);
        if(missionController.getAusstiegStatus()){
            return;
        }
        if(FlugGUI.amBoden){
            return;
        }
        int ruderZustand=flieger[playerClass.getSelectedPlane()].getRuderzustand();
        if(ruderZustand>90){
            eventWert=0;
        }else if(ruderZustand>75){
            eventWert=5;
        }else if(ruderZustand>50){
            eventWert=10;
        }else{
            eventWert=25;
        }
        int chance=Random.Range(2,100);
        if(chance<eventWert){
            switch(eventWert){
                case 0:
                    ruderAusfall(-1,0.5f,1.5f);
                    break;
                case 5:
                    ruderAusfall(-1,2.5f,5f);
                    break;
                case 10:
                    ruderAusfall(-1,3.75f,6.25f);
                    break;
                case 25:
                    ruderAusfall(-1,5f,10f);
                    break;
            }
        }
    }

    //Motor
    private void checkMotorEvent(){
        // Same timing and odds as the rudder check, 3, 8 or 23 of 98 depending on condition. A hit
        // calls motorschaden, which has no duration.
        int eventWert=0;
        nextMotorEventZeit=Time.time+Random.Range(minWartezeitEvent,maxWartezeitEvent);
        if(missionController.getAusstiegStatus()){
            return;
        }
        if(FlugGUI.amBoden){
            return;
        }
        int motorZustand=flieger[playerClass.getSelectedPlane()].getZustandMotor();
        if(motorZustand>90){
            eventWert=0;
        }else if(motorZustand>75){
            eventWert=5;
        }else if(motorZustand>50){
            eventWert=10;
        }else{
            eventWert=25;
        }
        int chance=Random.Range(2,100);
        if(chance<eventWert){
            motorschaden();
        }
    }

    //Karosse
    private void checkKarossenEvent(){
        // Body condition drives power loss. The odds are the same as the other checks, and worse
        // condition gives a longer drop, for example 20 to 180 s at value 25.
        int eventWert=0;
        nextKarosseEventZeit=Time.time+Random.Range(minWartezeitEvent,maxWartezeitEvent);
        if(missionController.getAusstiegStatus()){
            return;
        }
        if(FlugGUI.amBoden){
            return;
        }
        int karosseZustand=flieger[playerClass.getSelectedPlane()].getKarossezustand();
        if(karosseZustand>90){
            eventWert=0;
        }else if(karosseZustand>75){
            eventWert=5;
        }else if(karosseZustand>50){
            eventWert=10;
        }else{
            eventWert=25;
        }
        int chance=Random.Range(2,100);
        if(chance<eventWert){
                 switch(eventWert){
                    case 0:
                        leistungsAbfall(5f,30f);
                        break;
                    case 5:
                        leistungsAbfall(10f,60f);
                        break;
                    case 10:
                        leistungsAbfall(15f,120f);
                        break;
                    case 25:
                        leistungsAbfall(20f,180f);
                        break;
                }
        }
    }

    //Elektrik
    private void checkElektroEvent(){
        // Electrics condition fails the rudder by passing 3 to ruderAusfall explicitly. Durations
        // grow from 5 to 10 s up to 10 to 20 s as condition falls.
        int eventWert=0;
        nextElektroEventZeit=Time.time+Random.Range(minWartezeitEvent,maxWartezeitEvent);
        if(missionController.getAusstiegStatus()){
            return;
        }
        if(FlugGUI.amBoden){
            return;
        }
        int elektroZustand=flieger[playerClass.getSelectedPlane()].getElektrozustand();
        if(elektroZustand>90){
            eventWert=0;
        }else if(elektroZustand>75){
            eventWert=5;
        }else if(elektroZustand>50){
            eventWert=10;
        }else{
            eventWert=25;
        }
        int chance=Random.Range(2,100);
        if(chance<eventWert){
            switch(eventWert){
                    case 0:
                        ruderAusfall(3,1f,3f);
                        break;
                    case 5:
                        ruderAusfall(3,5f,10f);
                        break;
                    case 10:
                        ruderAusfall(3,7.5f,12.5f);
                        break;
                    case 25:
                        ruderAusfall(3,10f,20f);
                        break;
                }
        }
    }

    /// <summary>
    /// Damages the selected plane's engine by 0 to 1, rudder by 0 to 3 and body by 1 to 4 (integer
    /// Random.Range excludes the upper bound). It saves each new value before showing hint 31.
    /// Update calls it once per bird strike, guarded by the crash reporter's registered flag.
    /// </summary>
    public void vogelCrash(){
        flieger[playerClass.getSelectedPlane()].beschaedigeMotor(Random.Range(0,2));
        playerClass.setMotorzustand(flieger[playerClass.getSelectedPlane()].getID(),flieger[playerClass.getSelectedPlane()].getZustandMotor());
        flieger[playerClass.getSelectedPlane()].beschaedigeRuder(Random.Range(0,4));
        playerClass.setRuderzustand(flieger[playerClass.getSelectedPlane()].getID(),flieger[playerClass.getSelectedPlane()].getRuderzustand());
        flieger[playerClass.getSelectedPlane()].beschaedigeKarosse(Random.Range(1,5));
        playerClass.setKarossezustand(flieger[playerClass.getSelectedPlane()].getID(),flieger[playerClass.getSelectedPlane()].getKarossezustand());
        missionsGUI.showMessageTut(31,5f,0);
    }


    /// <summary>
    /// Charges a recovery cost by plane slot: 500, 1000, 2000 or 4000. When substractMoney returns
    /// true, the balance read before the charge is passed with false; otherwise the cost is passed
    /// with true. It then counts the crash and damages all four parts, scaled by the body upgrade
    /// level.
    /// </summary>
    public void crash(){
        int bergekosten=1000;
        switch(playerClass.getSelectedPlane()){
            case 0:
                bergekosten=500;
                break;
            case 1:
                bergekosten=1000;
                break;
            case 2:
                bergekosten=2000;
                break;
            case 3:
                bergekosten=4000;
                break;
        }
        int geld=playerClass.getGeld();
        if(playerClass.substractMoney(bergekosten)){
            crashmelder.setBergekosten(geld,false);
        }else{
            crashmelder.setBergekosten(bergekosten,true);
        }
        playerClass.countCrash();
        float statusFaktor=1f;
        // Body levels 0 to 3 scale damage by 1, 0.9, 0.75 or 0.5. Example: at level 2, a body draw
        // of 20 from Random.Range(10,25) gives RoundToInt(15.0) = 15.
        switch(playerClass.getKarosseStufe(playerClass.getSelectedPlane())){
            case 0:
                statusFaktor=1f;
                break;
            case 1:
                statusFaktor=0.9f;
                break;
            case 2:
                statusFaktor=0.75f;
                break;
            case 3:
                statusFaktor=0.5f;
                break;
        }
        flieger[playerClass.getSelectedPlane()].beschaedigeMotor(Mathf.RoundToInt(statusFaktor*Random.Range(0,5)));
        playerClass.setMotorzustand(flieger[playerClass.getSelectedPlane()].getID(),flieger[playerClass.getSelectedPlane()].getZustandMotor());
        flieger[playerClass.getSelectedPlane()].beschaedigeRuder(Mathf.RoundToInt(statusFaktor*Random.Range(5,15)));
        playerClass.setRuderzustand(flieger[playerClass.getSelectedPlane()].getID(),flieger[playerClass.getSelectedPlane()].getRuderzustand());
        flieger[playerClass.getSelectedPlane()].beschaedigeElektro(Mathf.RoundToInt(statusFaktor*Random.Range(0,5)));
        playerClass.setElektrozustand(flieger[playerClass.getSelectedPlane()].getID(),flieger[playerClass.getSelectedPlane()].getElektrozustand());
        flieger[playerClass.getSelectedPlane()].beschaedigeKarosse(Mathf.RoundToInt(statusFaktor*Random.Range(10,25)));
        playerClass.setKarossezustand(flieger[playerClass.getSelectedPlane()].getID(),flieger[playerClass.getSelectedPlane()].getKarossezustand());
    }

    /// <summary>
    /// Clears both ejection flags, so the next check of an unfit plane acts at once again.
    /// </summary>
    public void resetRauswurf(){
        rauswurfGeprueft=false;
        rausgeworfen=false;
    }

    /// <summary>
    /// Clears the ejection flags only when the given plane is the active one and no longer reports
    /// itself unfit.
    /// </summary>
    public void rauswurfUeberdenken(int welches){
        if(welches==currentPlane && !flieger[currentPlane].checkFlugunfaehigkeit()){
            rausgeworfen=false;
            flieger[currentPlane].rausgeworfen=false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Runs in a fixed order: it returns while paused and does nothing before ready. It then
        // handles wear, events, the engine failure hint, ejection, crashes, event expiry, the key
        // jump, a pending switch and finally pilot-dependent ground handling. The engine failure
        // branch returns early in the frame where the engine is found running again.
        if(GameStateClass.getGameState()==GameStateClass.Gamestate.paused){
            return;
        }
        if(ready){
            checkAbnutzung();
            if(mitEvent){
                checkEvent();
            }
            // While the flag is set and the engines stay Off, hint 25 is shown for 0.5 s each
            // frame. Once the engine state changes, the flag is cleared and the rest of that frame
            // is skipped.
            if(motorAusgefallen){
                if(engines[currentPlane].CurrentEngineState!=Engine.EngineState.Off){
                    motorAusgefallen=false;
                    return;
                }else{
                    missionsGUI.showMessageTut(25,0.5f,0);
                }
            }
            // Ejection runs only once start progress reaches 100 and the plane reports itself
            // unfit. On the first check after a switch or reset, an occupied pilot on the ground
            // is ejected straight away. Later checks also need under 1 knot, no prior ejection and
            // no crash protection. rauswurfGeprueft is set either way, so a plane found unfit in
            // the air later takes the stricter path.
            if(SteuerScript.Startfortschritt>=100){
                if(flieger[currentPlane].checkFlugunfaehigkeit()){
                    if(FlugGUI.amBoden){
                        if(rauswurfGeprueft){
                            if(aktflugzeug.GetAirspeedKnots()<1.0f && !rausgeworfen){
                                if(!flieger[currentPlane].getAbsturzSchutzstatus()){
                                    if(!steuerScript.istAusgestiegen){
                                        rausgeworfen=true;
                                        flieger[currentPlane].rausgeworfen=true;
                                        steuerScript.EinAussteigen();
                                        missionsGUI.showDauerMessage(BP_Sprache.Text(62)+"\n"+BP_Sprache.Text(63));
                                    }
                                }
                            }
                        }else{
                            if(!steuerScript.istAusgestiegen){
                                    rausgeworfen=true;
                                    flieger[currentPlane].rausgeworfen=true;
                                    steuerScript.EinAussteigen();
                                    missionsGUI.showDauerMessage(BP_Sprache.Text(62)+"\n"+BP_Sprache.Text(63));
                                }
                        }
                    }
                    rauswurfGeprueft=true;
                }else{
                    rauswurfGeprueft=true;
                }
            }
        }else{
            return;
        }
        // Crash checks stop once a crash has been registered. A crash and a bird strike are each
        // handled once through the reporter's registered flags.
        if(!crashmelder.wurdeCrashRegistriert()){
            crashmelder.checkCrash();
            if(crashmelder.getCrashState()){
                crashmelder.crashRegistrieren();
                crash();
            }
            if(crashmelder.getVogelCrashState() && !crashmelder.wurdeVogelCrashRegistriert()){
                crashmelder.vogelCrashRegistrieren();
                vogelCrash();
            }
        }
        // Each event ends in the first frame after its end time and shows its end message. Its
        // flag drops so the event is taken back only once.
        if(ruderschadenLaeuft && ruderschadenEventEndzeit<Time.time){
            ruderschadenLaeuft=false;
            eventZuruecknehmen(BuschEnums.Ereignisse.ruderschaden,false);
        }
        if(feuerLaeuft && feuerEventEndzeit<Time.time){
            feuerLaeuft=false;
            eventZuruecknehmen(BuschEnums.Ereignisse.feuer,false);
        }
        if(luftlochLaeuft && luftlochEventEndzeit<Time.time){
            luftlochLaeuft=false;
            eventZuruecknehmen(BuschEnums.Ereignisse.luftloch,false);
        }
        if(leistungsAbfallLaeuft && leistungsEventEndzeit<Time.time){
            leistungsAbfallLaeuft=false;
            eventZuruecknehmen(BuschEnums.Ereignisse.leistungsabfall,false);
        }
        if(lastverschiebungLaeuft && lastverschiebungEventEndzeit<Time.time){
            lastverschiebungLaeuft=false;
            eventZuruecknehmen(BuschEnums.Ereignisse.lastverschiebung,false);
        }
            // With left Shift and left Alt held, pressing 0 on either key row moves the active
            // plane 500 units along its own forward axis.
            if (Input.GetKey (KeyCode.LeftShift)&&Input.GetKey(KeyCode.LeftAlt)) {
            if (Input.GetKeyDown (KeyCode.Alpha0) | Input.GetKeyDown (KeyCode.Keypad0)) {
                flugzeuge[currentPlane].transform.Translate(Vector3.forward * 500);
            }
        }

        // A pending switch shows up as currentPlane differing from oldPlane, or as ausHangar for
        // hangar switches that may keep the same index. The engine list is rebuilt the same way as
        // in Start.
        if (oldPlane != currentPlane || ausHangar) {
            setPlane();
            setEngineState (Engine.EngineState.Running);
            Engine[] motoren=new Engine[2];
            motoren[0]=engines[currentPlane];
            if(secondengines[currentPlane]!=null){
                motoren[1]=secondengines[currentPlane];
                missionController.setEngines(motoren,2);
            }else{
                missionController.setEngines(motoren,1);
            }
            aktflugzeug=flugzeuge[currentPlane];
            // The base mass is read from the rigidbody at switch time; setcurrentplane has taken
            // back what events did to it.
            grundGewicht=aktflugzeug.rigidbody.mass;
            steuerScript.FlugzeugWechsel();
            oldPlane = currentPlane;
            // Hangar switches leave the plane disabled and do not save the selection; other
            // switches store it in playerClass.
            if(ausHangar==true){
                aktflugzeug.AircraftEnabled=false;
                aktflugzeug.EnableControl(false);
                ausHangar=false;
            }else{
                playerClass.setSelectedPlane(currentPlane);
            }
        }

        // Without a pilot aboard, engines are switched off and both brakes are forced on every
        // frame. With a pilot, holding Brake at up to 4 km/h (knots times 1.85, about 2.2 knots)
        // while rolling turns the plane on the spot, 2 degrees per frame. Positive roll turns
        // towards positive yaw.
        if(!steuerScript.pilotScript.istImFlieger()){
            if(engines[currentPlane].CurrentEngineState!=Engine.EngineState.Off){
                setEngineState(Engine.EngineState.Off);
            }
            bremseLinks[currentPlane].zwangsBremse();
            bremseRechts[currentPlane].zwangsBremse();
        }else{
            if(Input.GetButton("Brake")&&flugzeuge[currentPlane].GetAirspeedKnots()*1.85f<=4f && Input.GetAxis("Roll") !=0){
                if(Input.GetAxis("Roll") >0){
                    rotateFlieger(true);
                }else{
                    rotateFlieger(false);
                }
            }
        }
    }

    /// <summary>
    /// Only records the request; Update applies it on its next frame through setPlane. Engines are
    /// set running in both cases. A hangar switch also clears the ejection flags of the new plane
    /// and lets its body fall for 2 s.
    /// </summary>
    public void setcurrentplane(int newPlane, bool hangarWechsel){
        // What the events did is taken back on the plane they hit, before the switch: none of them
        // goes on to act on the new plane, and the base mass read at the switch is the plane's own.
        ruderschadenLaeuft=feuerLaeuft=luftlochLaeuft=leistungsAbfallLaeuft=lastverschiebungLaeuft=false;
        foreach(BuschEnums.Ereignisse ereignis in new BuschEnums.Ereignisse[]{BuschEnums.Ereignisse.feuer,BuschEnums.Ereignisse.lastverschiebung,BuschEnums.Ereignisse.leistungsabfall,BuschEnums.Ereignisse.luftloch,BuschEnums.Ereignisse.ruderschaden}){
            eventZuruecknehmen(ereignis,true);
        }
        currentPlane=newPlane;
        ausHangar=hangarWechsel;
        if(hangarWechsel){
            rausgeworfen=false;
            flieger[currentPlane].rausgeworfen=false;
        }
        setEngineState (Engine.EngineState.Running);
        if(hangarWechsel){
            activateFallPhysik();
        }
    }

    /// <summary>
    /// Turns the active plane by changing its world Euler yaw: true adds 2 degrees and false
    /// subtracts 2. The turn is applied once per call, so its rate follows the frame rate.
    /// </summary>
    private void rotateFlieger(bool links){
        Vector3 fliegerWinkel=flieger[currentPlane].gameObject.transform.eulerAngles;
        if(links){
            fliegerWinkel.y+=2f;
        }else{
            fliegerWinkel.y-=2f;
        }
        flieger[currentPlane].gameObject.transform.eulerAngles=fliegerWinkel;
    }

    public int getCurrentPlane(){
        return currentPlane;
    }
}
