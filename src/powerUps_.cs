/*
 * Spawns colored pickups at random spots between the two goals on a repeating timer, and applies
 * the timed effects those pickups stand for: ball size, car size, car jump and engine values, car
 * freeze, and goal size and position. Spawning runs as a self-restarting coroutine, and its
 * history fields keep each new pickup's spot and kind from repeating the previous one. Each effect
 * starts through a public method that first stops any running effect in the same slot; a coroutine
 * then applies the change, waits a fixed time and restores the default. The cancel methods stop
 * those coroutines and restore defaults at once. Car sizes come from scale tables that Start fills
 * from the blue cars' scales.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class powerUps_ : MonoBehaviour {

	/// <summary>
	/// Shared game controller. The spawner reads the goals Kale_1 and Kale_2 from it, and the goal
	/// and car effects move, scale or retune those goals and Car_1 and Car_2; the ball effects
	/// instead find the controller again by the object name "MainObj".
	/// </summary>
	public MainScript m;
	/// <summary>
	/// Pickup templates. The spawner clones the chosen one at the spawn point and gives the clone
	/// the field's own name as a string, so a clone's name tells which template it came from.
	/// </summary>
	public GameObject YELLOWpowerupballBiggerObj;//YELLOW
	public GameObject YELLOWpowerupballSmallerObj;

	public GameObject GREENpowerupPlayerJumpIncrease;
	public GameObject REDpowerupPlayerJumpDecrease;

	public GameObject REDpowerupPlayerOwnFreeze;
	public GameObject GREENpowerupPlayerOppFreeze;

	public GameObject GREENpowerupBasketOwnDecrease;
	public GameObject REDpowerupBasketOppDecrease;

	public GameObject GREENpowerupBasketOppIncrease;
	public GameObject REDpowerupBasketOwnIncrease;

	public GameObject GREENpowerupPlayerBigger;
	public GameObject REDpowerupPlayerSmaller;

	/// <summary>
	/// Ball scale targets. Big is about 1.41 times and small about 0.80 times the normal scale
	/// (16.35 / 11.61754 and 9.25 / 11.61754). Every ball effect and cancel returns to the normal
	/// value.
	/// </summary>
	private Vector3 BallbigVector3 = new Vector3(16.35f, 16.35f, 16.35f);
	private Vector3 BallnormalVector3 = new Vector3(11.61754f, 11.61754f, 11.61754f);
	private Vector3 BallsmallVector3 = new Vector3(9.25f, 9.25f, 9.25f);
	/// <summary>
	/// Per-car scale tables, indexed by the car choice stored in PlayerPrefs: "sira_bluepivot" for
	/// Car_1 and "sira_redpivot" for Car_2. Start overwrites one normal entry per blue stock car
	/// and derives the big and small entries from them. Normal must be at least as long as
	/// m.stockBlueCars, and big and small no longer than normal, or Start throws on the index.
	/// </summary>
	public Vector3[] PlayernormalVector3;
	public Vector3[] PlayerbigVector3;
	public Vector3[] PlayersmallVector3;
	/// <summary>
	/// Tween time in seconds for ball and car growth and shrinking. The goal effects use half of
	/// it, 0.15 s.
	/// </summary>
	private float bigAndSmallAnimTimer = 0.3f;
	/// <summary>
	/// Tween time for restoring defaults. Car sizes use it as is (0.01 s) and goals use half (0.005
	/// s), so restores look immediate.
	/// </summary>
	private float resetTimer = 0.01f;
	// Each team's running car size, jump, freeze and goal effect, so that a pickup stops only the
	// effect of its own team.
	private Coroutine[] playerMeasureRoutine = new Coroutine[2];
	/// <summary>
	/// Indexed by the team argument the public effect methods receive, so only 0 and 1 are valid;
	/// any other team throws on the array index before a coroutine starts.
	/// </summary>
	private Coroutine[] jumpRoutine = new Coroutine[2];
	private Coroutine[] freezeRoutine = new Coroutine[2];
	private Coroutine[] basketRoutine = new Coroutine[2];

	/// <summary>
	/// Every spawned pickup is appended here. Entries are never removed, so the destroy loops test
	/// each entry, and a destroyed object tests false.
	/// </summary>
	public List<GameObject> currentPowerUpList = new List<GameObject>();
	private string lastPowerUptype;
	/// <summary>
	/// Previous spawn point, used to keep the next pickup more than 5 units away. It stays zero
	/// until the first spawn and is reset to zero when spawning stops.
	/// </summary>
	private Vector3 lastSpawnLocation = Vector3.zero;

	private Vector3 SpawnLocation;
	private int randYellow;
	private int randRed;
	private int randGreen;
	/// <summary>
	/// A value of -1 means no history yet, so the next roll is taken as is. After the first roll
	/// these hold the previous spawn's values, which the next roll must differ from.
	/// </summary>
	private int randlastSpawnLocation = -1;
	private int randYellowLast = -1;
	private int randRedLast = -1;
	private int randGreenLast = -1;
	public string lastHit;
	/// <summary>
	/// Starts the spawn chain by method name, which is what lets stoppowerUpSpawn stop it by the
	/// same name. Calling it again while a chain runs starts a second chain that spawns alongside
	/// the first.
	/// </summary>
	public void startpowerUpSpawn(){
		StartCoroutine("powerUpGenerator");
	}
	/// <summary>
	/// Destroys the pickups still alive without stopping the spawner or touching the spawn history,
	/// so spawning carries on with its next timer.
	/// </summary>
	public void deleteCurrentPowerUps(){
		for(int i=0;i<currentPowerUpList.Count;i++){
			if(currentPowerUpList[i]){
				Destroy(currentPowerUpList[i].gameObject);
			}
		}
	}
	/// <summary>
	/// Stopping by name reaches the chain at any point, because each run starts its successor by
	/// the same name before it ends.
	/// </summary>
	public void stoppowerUpSpawn(){
		StopCoroutine("powerUpGenerator");
		for(int i=0;i<currentPowerUpList.Count;i++){
			if(currentPowerUpList[i]){
				Destroy(currentPowerUpList[i].gameObject);
			}
		}
		// Clearing the history lets the next round's first spawn pick any spot and any kind,
		// instead of being compared with the last round's final pickup.
		randYellowLast = -1;
		randRedLast = -1;
		randGreenLast = -1;
		randlastSpawnLocation = -1;
		lastSpawnLocation = Vector3.zero;
	}
	/// <summary>
	/// Spawns one pickup per run, then starts a fresh run. The five map branches repeat the same
	/// steps. They differ only in the lowest spawn height (-4 on map 1, -6 elsewhere) and in the
	/// final pause (5–10 s on map 0, 5–12 s elsewhere). A map number outside 0–4 spawns nothing and
	/// ends the chain.
	/// </summary>
	IEnumerator powerUpGenerator(){
		if(PlayerPrefs.GetInt("mapStatus_")==0){
			// Kale_2 is taken as the right bound and Kale_1 as the left bound of the spawn area.
			GameObject redPota = m.Kale_2;
			GameObject bluePota = m.Kale_1;
			// Initial wait of 4 to 12 s, float range inclusive, before this run's pickup appears.
			yield return new WaitForSeconds(Random.Range(4f,12f));
			if(randlastSpawnLocation==-1){
				// Insets x by 5 units from each goal. With goals at x -25 and 25, x falls between
				// -20 and 20, y between -6 and 12.5, and z is 0. Goal positions are read at spawn
				// time, so a goal moved by a basket effect shifts the range.
				SpawnLocation = new Vector3(Random.Range(bluePota.transform.position.x+5,redPota.transform.position.x-5), Random.Range(-6f,12.5f),0);
				// The first spawn has nothing to keep away from; it only records its point and
				// marks the history as started.
				lastSpawnLocation = SpawnLocation;
				randlastSpawnLocation = 0;
			}else{
				SpawnLocation = new Vector3(Random.Range(bluePota.transform.position.x+5,redPota.transform.position.x-5), Random.Range(-6f,12.5f),0);
				// Re-rolls until the new point is more than 5 units from the previous one. With
				// the previous point at (0,0,0), a candidate at (3,4,0) is exactly 5 away and is
				// rejected.
				while(Vector3.Distance(SpawnLocation,lastSpawnLocation)<=5){
					SpawnLocation = new Vector3(Random.Range(bluePota.transform.position.x+5,redPota.transform.position.x-5), Random.Range(-6f,12.5f),0);
				}
				lastSpawnLocation = SpawnLocation;
			}
			GameObject lastPowerUp=null;
			// Yellow has two kinds (integer Random.Range excludes its upper bound), so requiring a
			// value different from the last makes yellow alternate every spawn: 0, 1, 0, 1. It is
			// rolled even when another color is picked, so the alternation counts spawns, not
			// yellow pickups.
			if(randYellowLast==-1){
				randYellow = Random.Range(0,2);
				randYellowLast = randYellow;}
			else{
				randYellow = Random.Range(0,2);
				while(randYellow == randYellowLast){
					randYellow = Random.Range(0,2);
				}
				randYellowLast = randYellow;}

			// Red has three kinds and never repeats the previous spawn's roll. With a last value
			// of 2, the result is 0 or 1.
			if(randRedLast==-1){
				randRed = Random.Range(0,3);
				randRedLast = randRed;
			}else{
				randRed = Random.Range(0,3);
				while(randRed == randRedLast){
					randRed = Random.Range(0,3);
				}
				randRedLast = randRed;
			}

			// Green follows the same rule as red over three kinds.
			if(randGreenLast==-1){
				randGreen = Random.Range(0,3);
				randGreenLast = randGreen;
			}else{
				randGreen = Random.Range(0,3);
				while(randGreen == randGreenLast){
					randGreen = Random.Range(0,3);
				}
				randGreenLast = randGreen;
			}

			
			// Chooses the color uniformly: 0 yellow, 1 red, 2 green. The kind rolled above for
			// that color picks the template; the other two rolls only update history.
			int type = Random.Range(0,3);
			if(type==0){//YELLOW
				if(randYellow==0){//BALL INCREASE
					// All pickups are spawned rotated 90 degrees about z.
					lastPowerUp = Instantiate(YELLOWpowerupballBiggerObj,SpawnLocation, Quaternion.Euler(0,0,90)) as GameObject;
					lastPowerUp.name = "YELLOWpowerupballBiggerObj";
				}else if(randYellow==1){
					lastPowerUp = Instantiate(YELLOWpowerupballSmallerObj,SpawnLocation, Quaternion.Euler(0,0,90)) as GameObject;
					lastPowerUp.name = "YELLOWpowerupballSmallerObj";
				}
			}else if(type==1){//RED
				if(randRed==0){
					lastPowerUp = Instantiate(REDpowerupPlayerJumpDecrease,SpawnLocation, Quaternion.Euler(0,0,90)) as GameObject;
					lastPowerUp.name = "REDpowerupPlayerJumpDecrease";
				}else if(randRed==1){
					lastPowerUp = Instantiate(REDpowerupBasketOppDecrease,SpawnLocation, Quaternion.Euler(0,0,90)) as GameObject;
					lastPowerUp.name = "REDpowerupBasketOppDecrease";
				}else if(randRed==2){
					lastPowerUp = Instantiate(REDpowerupBasketOwnIncrease,SpawnLocation, Quaternion.Euler(0,0,90)) as GameObject;
					lastPowerUp.name = "REDpowerupBasketOwnIncrease";
				}
			}else if(type==2){//GREEN
				if(randGreen==0){
					lastPowerUp = Instantiate(GREENpowerupPlayerJumpIncrease,SpawnLocation, Quaternion.Euler(0,0,90)) as GameObject;
					lastPowerUp.name = "GREENpowerupPlayerJumpIncrease";
				}else if(randGreen==1){
					lastPowerUp = Instantiate(GREENpowerupBasketOwnDecrease,SpawnLocation, Quaternion.Euler(0,0,90)) as GameObject;
					lastPowerUp.name = "GREENpowerupBasketOwnDecrease";
				}else if(randGreen == 2){
					lastPowerUp = Instantiate(GREENpowerupBasketOppIncrease,SpawnLocation, Quaternion.Euler(0,0,90)) as GameObject;
					lastPowerUp.name = "GREENpowerupBasketOppIncrease";
				}
			}

			// The effectController is found by the object name "effectSource" on every spawn.
			GameObject.Find("effectSource").gameObject.GetComponent<effectController>().playPopInst();
			// Activates the clone, so it appears even when its template is stored inactive.
			lastPowerUp.SetActive(true);
			// Recorded so deleteCurrentPowerUps and stoppowerUpSpawn can destroy it later.
			currentPowerUpList.Add(lastPowerUp);
			// Pause of 5 to 10 s on this map; the next run then adds its own 4 to 12 s wait, so on
			// this map pickups are 9 to 22 s apart.
			yield return new WaitForSeconds(Random.Range(5f,10f));
			// Starts the next run as a new coroutine, and this one ends. The method then reaches
			// the other map checks, which fail while the stored map number is unchanged.
			StartCoroutine("powerUpGenerator");
		}
		// Map 1 follows the same steps as map 0, with a spawn height from -4 instead of -6 and a
		// final pause of 5 to 12 s.
		if(PlayerPrefs.GetInt("mapStatus_")==1){
			GameObject redPota = m.Kale_2;
			GameObject bluePota = m.Kale_1;
			yield return new WaitForSeconds(Random.Range(4f,12f));
			if(randlastSpawnLocation==-1){
				// Lowest spawn height -4 on this map; x is still inset 5 units from each goal.
				SpawnLocation = new Vector3(Random.Range(bluePota.transform.position.x+5,redPota.transform.position.x-5), Random.Range(-4f,12.5f),0);
				lastSpawnLocation = SpawnLocation;
				randlastSpawnLocation = 0;
			}else{
				SpawnLocation = new Vector3(Random.Range(bluePota.transform.position.x+5,redPota.transform.position.x-5), Random.Range(-4f,12.5f),0);
				// Same rule as map 0: more than 5 units from the previous spawn point.
				while(Vector3.Distance(SpawnLocation,lastSpawnLocation)<=5){
					SpawnLocation = new Vector3(Random.Range(bluePota.transform.position.x+5,redPota.transform.position.x-5), Random.Range(-4f,12.5f),0);
				}
				lastSpawnLocation = SpawnLocation;
			}
			GameObject lastPowerUp=null;
			// Kind rolls match map 0: yellow alternates, and red and green never repeat the
			// previous roll.
			if(randYellowLast==-1){
				randYellow = Random.Range(0,2);
				randYellowLast = randYellow;}
			else{
				randYellow = Random.Range(0,2);
				while(randYellow == randYellowLast){
					randYellow = Random.Range(0,2);
				}
				randYellowLast = randYellow;}

			if(randRedLast==-1){
				randRed = Random.Range(0,3);
				randRedLast = randRed;
			}else{
				randRed = Random.Range(0,3);
				while(randRed == randRedLast){
					randRed = Random.Range(0,3);
				}
				randRedLast = randRed;
			}

			if(randGreenLast==-1){
				randGreen = Random.Range(0,3);
				randGreenLast = randGreen;
			}else{
				randGreen = Random.Range(0,3);
				while(randGreen == randGreenLast){
					randGreen = Random.Range(0,3);
				}
				randGreenLast = randGreen;
			}

			
			int type = Random.Range(0,3);
			if(type==0){//YELLOW
				if(randYellow==0){//BALL INCREASE
					lastPowerUp = Instantiate(YELLOWpowerupballBiggerObj,SpawnLocation, Quaternion.Euler(0,0,90)) as GameObject;
					lastPowerUp.name = "YELLOWpowerupballBiggerObj";
				}else if(randYellow==1){
					lastPowerUp = Instantiate(YELLOWpowerupballSmallerObj,SpawnLocation, Quaternion.Euler(0,0,90)) as GameObject;
					lastPowerUp.name = "YELLOWpowerupballSmallerObj";
				}
			}else if(type==1){//RED
				if(randRed==0){
					lastPowerUp = Instantiate(REDpowerupPlayerJumpDecrease,SpawnLocation, Quaternion.Euler(0,0,90)) as GameObject;
					lastPowerUp.name = "REDpowerupPlayerJumpDecrease";
				}else if(randRed==1){
					lastPowerUp = Instantiate(REDpowerupBasketOppDecrease,SpawnLocation, Quaternion.Euler(0,0,90)) as GameObject;
					lastPowerUp.name = "REDpowerupBasketOppDecrease";
				}else if(randRed==2){
					lastPowerUp = Instantiate(REDpowerupBasketOwnIncrease,SpawnLocation, Quaternion.Euler(0,0,90)) as GameObject;
					lastPowerUp.name = "REDpowerupBasketOwnIncrease";
				}
			}else if(type==2){//GREEN
				if(randGreen==0){
					lastPowerUp = Instantiate(GREENpowerupPlayerJumpIncrease,SpawnLocation, Quaternion.Euler(0,0,90)) as GameObject;
					lastPowerUp.name = "GREENpowerupPlayerJumpIncrease";
				}else if(randGreen==1){
					lastPowerUp = Instantiate(GREENpowerupBasketOwnDecrease,SpawnLocation, Quaternion.Euler(0,0,90)) as GameObject;
					lastPowerUp.name = "GREENpowerupBasketOwnDecrease";
				}else if(randGreen == 2){
					lastPowerUp = Instantiate(GREENpowerupBasketOppIncrease,SpawnLocation, Quaternion.Euler(0,0,90)) as GameObject;
					lastPowerUp.name = "GREENpowerupBasketOppIncrease";
				}
			}

			GameObject.Find("effectSource").gameObject.GetComponent<effectController>().playPopInst();
			lastPowerUp.SetActive(true);
			currentPowerUpList.Add(lastPowerUp);
			// Longer pause than map 0, up to 12 s, before the next run's own 4 to 12 s wait.
			yield return new WaitForSeconds(Random.Range(5f,12f));
			StartCoroutine("powerUpGenerator");
		}
		// Map 2 follows map 0's steps, with the same height range; only the final pause, 5 to 12
		// s, differs.
		if(PlayerPrefs.GetInt("mapStatus_")==2){//kayanlar
			GameObject redPota = m.Kale_2;
			GameObject bluePota = m.Kale_1;
			yield return new WaitForSeconds(Random.Range(4f,12f));
			if(randlastSpawnLocation==-1){
				// Same x inset and height range as map 0.
				SpawnLocation = new Vector3(Random.Range(bluePota.transform.position.x+5,redPota.transform.position.x-5), Random.Range(-6f,12.5f),0);
				lastSpawnLocation = SpawnLocation;
				randlastSpawnLocation = 0;
			}else{
				SpawnLocation = new Vector3(Random.Range(bluePota.transform.position.x+5,redPota.transform.position.x-5), Random.Range(-6f,12.5f),0);
				while(Vector3.Distance(SpawnLocation,lastSpawnLocation)<=5){
					SpawnLocation = new Vector3(Random.Range(bluePota.transform.position.x+5,redPota.transform.position.x-5), Random.Range(-6f,12.5f),0);
				}
				lastSpawnLocation = SpawnLocation;
			}
			GameObject lastPowerUp=null;
			if(randYellowLast==-1){
				randYellow = Random.Range(0,2);
				randYellowLast = randYellow;}
			else{
				randYellow = Random.Range(0,2);
				while(randYellow == randYellowLast){
					randYellow = Random.Range(0,2);
				}
				randYellowLast = randYellow;}

			if(randRedLast==-1){
				randRed = Random.Range(0,3);
				randRedLast = randRed;
			}else{
				randRed = Random.Range(0,3);
				while(randRed == randRedLast){
					randRed = Random.Range(0,3);
				}
				randRedLast = randRed;
			}

			if(randGreenLast==-1){
				randGreen = Random.Range(0,3);
				randGreenLast = randGreen;
			}else{
				randGreen = Random.Range(0,3);
				while(randGreen == randGreenLast){
					randGreen = Random.Range(0,3);
				}
				randGreenLast = randGreen;
			}

			
			int type = Random.Range(0,3);
			if(type==0){//YELLOW
				if(randYellow==0){//BALL INCREASE
					lastPowerUp = Instantiate(YELLOWpowerupballBiggerObj,SpawnLocation, Quaternion.Euler(0,0,90)) as GameObject;
					lastPowerUp.name = "YELLOWpowerupballBiggerObj";
				}else if(randYellow==1){
					lastPowerUp = Instantiate(YELLOWpowerupballSmallerObj,SpawnLocation, Quaternion.Euler(0,0,90)) as GameObject;
					lastPowerUp.name = "YELLOWpowerupballSmallerObj";
				}
			}else if(type==1){//RED
				if(randRed==0){
					lastPowerUp = Instantiate(REDpowerupPlayerJumpDecrease,SpawnLocation, Quaternion.Euler(0,0,90)) as GameObject;
					lastPowerUp.name = "REDpowerupPlayerJumpDecrease";
				}else if(randRed==1){
					lastPowerUp = Instantiate(REDpowerupBasketOppDecrease,SpawnLocation, Quaternion.Euler(0,0,90)) as GameObject;
					lastPowerUp.name = "REDpowerupBasketOppDecrease";
				}else if(randRed==2){
					lastPowerUp = Instantiate(REDpowerupBasketOwnIncrease,SpawnLocation, Quaternion.Euler(0,0,90)) as GameObject;
					lastPowerUp.name = "REDpowerupBasketOwnIncrease";
				}
			}else if(type==2){//GREEN
				if(randGreen==0){
					lastPowerUp = Instantiate(GREENpowerupPlayerJumpIncrease,SpawnLocation, Quaternion.Euler(0,0,90)) as GameObject;
					lastPowerUp.name = "GREENpowerupPlayerJumpIncrease";
				}else if(randGreen==1){
					lastPowerUp = Instantiate(GREENpowerupBasketOwnDecrease,SpawnLocation, Quaternion.Euler(0,0,90)) as GameObject;
					lastPowerUp.name = "GREENpowerupBasketOwnDecrease";
				}else if(randGreen == 2){
					lastPowerUp = Instantiate(GREENpowerupBasketOppIncrease,SpawnLocation, Quaternion.Euler(0,0,90)) as GameObject;
					lastPowerUp.name = "GREENpowerupBasketOppIncrease";
				}
			}

			GameObject.Find("effectSource").gameObject.GetComponent<effectController>().playPopInst();
			lastPowerUp.SetActive(true);
			currentPowerUpList.Add(lastPowerUp);
			// Same 5 to 12 s pause as maps 1, 3 and 4.
			yield return new WaitForSeconds(Random.Range(5f,12f));
			StartCoroutine("powerUpGenerator");
		}
		// Map 3 follows map 0's steps, with a 5 to 12 s final pause.
		if(PlayerPrefs.GetInt("mapStatus_")==3){//ortasý delikler
			GameObject redPota = m.Kale_2;
			GameObject bluePota = m.Kale_1;
			yield return new WaitForSeconds(Random.Range(4f,12f));
			if(randlastSpawnLocation==-1){
				// Same x inset and height range as map 0.
				SpawnLocation = new Vector3(Random.Range(bluePota.transform.position.x+5,redPota.transform.position.x-5), Random.Range(-6f,12.5f),0);
				lastSpawnLocation = SpawnLocation;
				randlastSpawnLocation = 0;
			}else{
				SpawnLocation = new Vector3(Random.Range(bluePota.transform.position.x+5,redPota.transform.position.x-5), Random.Range(-6f,12.5f),0);
				while(Vector3.Distance(SpawnLocation,lastSpawnLocation)<=5){
					SpawnLocation = new Vector3(Random.Range(bluePota.transform.position.x+5,redPota.transform.position.x-5), Random.Range(-6f,12.5f),0);
				}
				lastSpawnLocation = SpawnLocation;
			}
			GameObject lastPowerUp=null;
			if(randYellowLast==-1){
				randYellow = Random.Range(0,2);
				randYellowLast = randYellow;}
			else{
				randYellow = Random.Range(0,2);
				while(randYellow == randYellowLast){
					randYellow = Random.Range(0,2);
				}
				randYellowLast = randYellow;}

			if(randRedLast==-1){
				randRed = Random.Range(0,3);
				randRedLast = randRed;
			}else{
				randRed = Random.Range(0,3);
				while(randRed == randRedLast){
					randRed = Random.Range(0,3);
				}
				randRedLast = randRed;
			}

			if(randGreenLast==-1){
				randGreen = Random.Range(0,3);
				randGreenLast = randGreen;
			}else{
				randGreen = Random.Range(0,3);
				while(randGreen == randGreenLast){
					randGreen = Random.Range(0,3);
				}
				randGreenLast = randGreen;
			}

			
			int type = Random.Range(0,3);
			if(type==0){//YELLOW
				if(randYellow==0){//BALL INCREASE
					lastPowerUp = Instantiate(YELLOWpowerupballBiggerObj,SpawnLocation, Quaternion.Euler(0,0,90)) as GameObject;
					lastPowerUp.name = "YELLOWpowerupballBiggerObj";
				}else if(randYellow==1){
					lastPowerUp = Instantiate(YELLOWpowerupballSmallerObj,SpawnLocation, Quaternion.Euler(0,0,90)) as GameObject;
					lastPowerUp.name = "YELLOWpowerupballSmallerObj";
				}
			}else if(type==1){//RED
				if(randRed==0){
					lastPowerUp = Instantiate(REDpowerupPlayerJumpDecrease,SpawnLocation, Quaternion.Euler(0,0,90)) as GameObject;
					lastPowerUp.name = "REDpowerupPlayerJumpDecrease";
				}else if(randRed==1){
					lastPowerUp = Instantiate(REDpowerupBasketOppDecrease,SpawnLocation, Quaternion.Euler(0,0,90)) as GameObject;
					lastPowerUp.name = "REDpowerupBasketOppDecrease";
				}else if(randRed==2){
					lastPowerUp = Instantiate(REDpowerupBasketOwnIncrease,SpawnLocation, Quaternion.Euler(0,0,90)) as GameObject;
					lastPowerUp.name = "REDpowerupBasketOwnIncrease";
				}
			}else if(type==2){//GREEN
				if(randGreen==0){
					lastPowerUp = Instantiate(GREENpowerupPlayerJumpIncrease,SpawnLocation, Quaternion.Euler(0,0,90)) as GameObject;
					lastPowerUp.name = "GREENpowerupPlayerJumpIncrease";
				}else if(randGreen==1){
					lastPowerUp = Instantiate(GREENpowerupBasketOwnDecrease,SpawnLocation, Quaternion.Euler(0,0,90)) as GameObject;
					lastPowerUp.name = "GREENpowerupBasketOwnDecrease";
				}else if(randGreen == 2){
					lastPowerUp = Instantiate(GREENpowerupBasketOppIncrease,SpawnLocation, Quaternion.Euler(0,0,90)) as GameObject;
					lastPowerUp.name = "GREENpowerupBasketOppIncrease";
				}
			}

			GameObject.Find("effectSource").gameObject.GetComponent<effectController>().playPopInst();
			lastPowerUp.SetActive(true);
			currentPowerUpList.Add(lastPowerUp);
			// Same 5 to 12 s pause as maps 1, 2 and 4.
			yield return new WaitForSeconds(Random.Range(5f,12f));
			StartCoroutine("powerUpGenerator");
		}
		// Map 4 follows map 0's steps, with a 5 to 12 s final pause.
		if(PlayerPrefs.GetInt("mapStatus_")==4){//pinball
			GameObject redPota = m.Kale_2;
			GameObject bluePota = m.Kale_1;
			yield return new WaitForSeconds(Random.Range(4f,12f));
			if(randlastSpawnLocation==-1){
				// Same x inset and height range as map 0.
				SpawnLocation = new Vector3(Random.Range(bluePota.transform.position.x+5,redPota.transform.position.x-5), Random.Range(-6f,12.5f),0);
				lastSpawnLocation = SpawnLocation;
				randlastSpawnLocation = 0;
			}else{
				SpawnLocation = new Vector3(Random.Range(bluePota.transform.position.x+5,redPota.transform.position.x-5), Random.Range(-6f,12.5f),0);
				while(Vector3.Distance(SpawnLocation,lastSpawnLocation)<=5){
					SpawnLocation = new Vector3(Random.Range(bluePota.transform.position.x+5,redPota.transform.position.x-5), Random.Range(-6f,12.5f),0);
				}
				lastSpawnLocation = SpawnLocation;
			}
			GameObject lastPowerUp=null;
			if(randYellowLast==-1){
				randYellow = Random.Range(0,2);
				randYellowLast = randYellow;}
			else{
				randYellow = Random.Range(0,2);
				while(randYellow == randYellowLast){
					randYellow = Random.Range(0,2);
				}
				randYellowLast = randYellow;}

			if(randRedLast==-1){
				randRed = Random.Range(0,3);
				randRedLast = randRed;
			}else{
				randRed = Random.Range(0,3);
				while(randRed == randRedLast){
					randRed = Random.Range(0,3);
				}
				randRedLast = randRed;
			}

			if(randGreenLast==-1){
				randGreen = Random.Range(0,3);
				randGreenLast = randGreen;
			}else{
				randGreen = Random.Range(0,3);
				while(randGreen == randGreenLast){
					randGreen = Random.Range(0,3);
				}
				randGreenLast = randGreen;
			}

			
			int type = Random.Range(0,3);
			if(type==0){//YELLOW
				if(randYellow==0){//BALL INCREASE
					lastPowerUp = Instantiate(YELLOWpowerupballBiggerObj,SpawnLocation, Quaternion.Euler(0,0,90)) as GameObject;
					lastPowerUp.name = "YELLOWpowerupballBiggerObj";
				}else if(randYellow==1){
					lastPowerUp = Instantiate(YELLOWpowerupballSmallerObj,SpawnLocation, Quaternion.Euler(0,0,90)) as GameObject;
					lastPowerUp.name = "YELLOWpowerupballSmallerObj";
				}
			}else if(type==1){//RED
				if(randRed==0){
					lastPowerUp = Instantiate(REDpowerupPlayerJumpDecrease,SpawnLocation, Quaternion.Euler(0,0,90)) as GameObject;
					lastPowerUp.name = "REDpowerupPlayerJumpDecrease";
				}else if(randRed==1){
					lastPowerUp = Instantiate(REDpowerupBasketOppDecrease,SpawnLocation, Quaternion.Euler(0,0,90)) as GameObject;
					lastPowerUp.name = "REDpowerupBasketOppDecrease";
				}else if(randRed==2){
					lastPowerUp = Instantiate(REDpowerupBasketOwnIncrease,SpawnLocation, Quaternion.Euler(0,0,90)) as GameObject;
					lastPowerUp.name = "REDpowerupBasketOwnIncrease";
				}
			}else if(type==2){//GREEN
				if(randGreen==0){
					lastPowerUp = Instantiate(GREENpowerupPlayerJumpIncrease,SpawnLocation, Quaternion.Euler(0,0,90)) as GameObject;
					lastPowerUp.name = "GREENpowerupPlayerJumpIncrease";
				}else if(randGreen==1){
					lastPowerUp = Instantiate(GREENpowerupBasketOwnDecrease,SpawnLocation, Quaternion.Euler(0,0,90)) as GameObject;
					lastPowerUp.name = "GREENpowerupBasketOwnDecrease";
				}else if(randGreen == 2){
					lastPowerUp = Instantiate(GREENpowerupBasketOppIncrease,SpawnLocation, Quaternion.Euler(0,0,90)) as GameObject;
					lastPowerUp.name = "GREENpowerupBasketOppIncrease";
				}
			}

			GameObject.Find("effectSource").gameObject.GetComponent<effectController>().playPopInst();
			lastPowerUp.SetActive(true);
			currentPowerUpList.Add(lastPowerUp);
			// Same 5 to 12 s pause as maps 1 to 3.
			yield return new WaitForSeconds(Random.Range(5f,12f));
			StartCoroutine("powerUpGenerator");
		}
	}
	/// <summary>
	/// Clears the hit text and builds the car scale tables. For a normal scale of (1.2, 1.2, 1),
	/// big becomes (1.45, 1.45, 1.25) and small becomes (0.95, 0.95, 0.75).
	/// </summary>
	void Start () {
		lastHit = string.Empty;
		for(int i=0;i<m.stockBlueCars.Length;i++){
			// Only the blue stock cars are read; Car_2 uses the same tables by index, with x
			// negated when applied.
			PlayernormalVector3[i] = m.stockBlueCars[i].transform.localScale;
		}
		
		for(int i=0;i<PlayerbigVector3.Length;i++){
			PlayerbigVector3[i] = PlayernormalVector3[i]+Vector3.one*0.25f;
		}
		for(int i=0;i<PlayersmallVector3.Length;i++){
			PlayersmallVector3[i] = PlayernormalVector3[i]-Vector3.one*0.25f;
		}
	}
	void Update () {
		if(Input.GetKeyDown(KeyCode.T)){
		}
		if(Input.GetKeyDown(KeyCode.N)){
		}
		// Rewrites the label on "lastHitLogObj" every frame, finding it by name each time, so the
		// label always shows the current lastHit.
		GameObject.Find("lastHitLogObj").GetComponent<UILabel>().text = "LAST HIT ? "+lastHit;
	}
	/// <summary>
	/// Stops jump and engine effects on both cars and snaps the ball back to normal size. Goal, car
	/// size and freeze effects are left to their own cancel methods.
	/// </summary>
	public void fullReset(){
		print("fullReset");
		cancelPlayer_1JumpEffect();
		cancelPlayer_2JumpEffect();
		cancelBallMeasures();

	}


	//basket iptal
	public void cancelBasketMeasures(){
		// These coroutines were started by name, so stopping by name ends the running goal effect
		// of both teams at once.
		StopCoroutine("powerUp_BasketIncrease");
		StopCoroutine("powerUp_BasketDecrease");
		// Resets the named goal parts to unit scale and zero local position.
		GameObject.Find("RedonlyPota_").transform.DOScale(Vector3.one,resetTimer/2f);
		GameObject.Find("RedonlyPota_").transform.DOLocalMove(Vector3.zero,resetTimer/2f);
		GameObject.Find("RedonlyPota_outparts_").transform.DOLocalMove(Vector3.zero,resetTimer/2f);

		GameObject.Find("BlueonlyPota_").transform.DOScale(Vector3.one,resetTimer/2f);
		GameObject.Find("BlueonlyPota_").transform.DOLocalMove(Vector3.zero,resetTimer/2f);
		GameObject.Find("BlueonlyPota_outparts_").transform.DOLocalMove(Vector3.zero,resetTimer/2f);
		
		// Default goal scale is 17.30282 on every map, and Kale_2's negative x scale keeps it
		// mirrored. Positions are per map and equal the values the basket coroutines restore after
		// their 7.5 s.
		if(PlayerPrefs.GetInt("mapStatus_")==0){
			m.Kale_1.transform.DOScale(new Vector3(17.30282f,17.30282f,17.30282f),resetTimer/2f);
			m.Kale_1.transform.DOLocalMove(new Vector3(-25.69f,2.38f,10f),resetTimer/2f);
			m.Kale_2.transform.DOScale(new Vector3(-17.30282f,17.30282f,17.30282f),resetTimer/2f);
			m.Kale_2.transform.DOLocalMove(new Vector3(25.69f,2.38f,10f),resetTimer/2f);
		}
		if(PlayerPrefs.GetInt("mapStatus_")==1){
			m.Kale_1.transform.DOScale(new Vector3(17.30282f,17.30282f,17.30282f),resetTimer/2f);
			m.Kale_1.transform.DOLocalMove(new Vector3(-22.6f,6.9f,10f),resetTimer/2f);
			m.Kale_2.transform.DOScale(new Vector3(-17.30282f,17.30282f,17.30282f),resetTimer/2f);
			m.Kale_2.transform.DOLocalMove(new Vector3(22.6f,6.9f,10f),resetTimer/2f);
		}
		if(PlayerPrefs.GetInt("mapStatus_")==2){
			m.Kale_1.transform.DOScale(new Vector3(17.30282f,17.30282f,17.30282f),resetTimer/2f);
			m.Kale_1.transform.DOLocalMove(new Vector3(-20.9f,1.5f,10f),resetTimer/2f);
			m.Kale_2.transform.DOScale(new Vector3(-17.30282f,17.30282f,17.30282f),resetTimer/2f);
			m.Kale_2.transform.DOLocalMove(new Vector3(20.9f,1.5f,10f),resetTimer/2f);
		}
		if(PlayerPrefs.GetInt("mapStatus_")==3){
			m.Kale_1.transform.DOScale(new Vector3(17.30282f,17.30282f,17.30282f),resetTimer/2f);
			m.Kale_1.transform.DOLocalMove(new Vector3(-25.69f,3.1f,10f),resetTimer/2f);
			m.Kale_2.transform.DOScale(new Vector3(-17.30282f,17.30282f,17.30282f),resetTimer/2f);
			m.Kale_2.transform.DOLocalMove(new Vector3(25.69f,3.1f,10f),resetTimer/2f);
		}
		if(PlayerPrefs.GetInt("mapStatus_")==4){
			m.Kale_1.transform.DOScale(new Vector3(17.30282f,17.30282f,17.30282f),resetTimer/2f);
			m.Kale_1.transform.DOLocalMove(new Vector3(-20.2f,7.71f,10f),resetTimer/2f);
			m.Kale_2.transform.DOScale(new Vector3(-17.30282f,17.30282f,17.30282f),resetTimer/2f);
			m.Kale_2.transform.DOLocalMove(new Vector3(20.2f,7.71f,10f),resetTimer/2f);
		}
	}

	//ball iptal
	public void cancelBallMeasures(){
		StopCoroutine("powerUp_BallSmaller");
		StopCoroutine("powerUp_BallBigger");
		// Sets the scale directly with no tween, so the ball returns to normal size in the same
		// frame.
		GameObject.Find("MainObj").gameObject.GetComponent<MainScript>().activeTop.gameObject.transform.localScale = BallnormalVector3;
	}

	//player iptal
	public void cancelPlayerMeasures(){
		StopCoroutine("powerUp_PlayerBigger");
		StopCoroutine("powerUp_PlayerSmaller");
		// Car_1 takes the normal scale for its stored index. Car_2's x is negated to keep it
		// mirrored. Both tween over 0.01 s.
		m.Car_1.gameObject.transform.DOScale(new Vector3(1f*PlayernormalVector3[PlayerPrefs.GetInt("sira_bluepivot")].x,PlayernormalVector3[PlayerPrefs.GetInt("sira_bluepivot")].y,PlayernormalVector3[PlayerPrefs.GetInt("sira_bluepivot")].z),resetTimer);
		m.Car_2.gameObject.transform.DOScale(new Vector3(-1f*PlayernormalVector3[PlayerPrefs.GetInt("sira_redpivot")].x,PlayernormalVector3[PlayerPrefs.GetInt("sira_redpivot")].y,PlayernormalVector3[PlayerPrefs.GetInt("sira_redpivot")].z),resetTimer);
	}

	//player freeze iptal
	public void cancelPlayerFreeze(){
		// Unfreezes both cars whether or not either was frozen.
		StopCoroutine("powerUp_PlayerFreeze");

		m.Car_2.gameObject.GetComponent<CarController2D>().unfreezePlayer();
		m.Car_1.gameObject.GetComponent<CarController2D>().unfreezePlayer();
	}

	//jump player iptal
	public void cancelPlayer_1JumpEffect(){
		// jumpRoutine[1] holds Car_1's effect, because the jump methods map team 1 to Car_1 and
		// team 0 to Car_2.
		if(jumpRoutine[1]!=null){
			StopCoroutine(jumpRoutine[1]);
		}
		
		// Defaults of 12500 jump force, 0.125 engine sound level and 160 acceleration, the same
		// values the jump coroutines restore.
		m.Car_1.gameObject.GetComponent<CarController2D>().jumpForce = 12500;
		m.Car_1.gameObject.GetComponent<CarController2D>().standardEngineSoundLevel = 0.125f;
		m.Car_1.gameObject.GetComponent<CarController2D>().Acceleration = 160;
		// Hides both marker sets, since either an increase or a decrease may have been running.
		foreach(Transform child in m.Car_1.transform.FindChild("carPowerUp").gameObject.transform){
			child.gameObject.SetActive(false);
		}
		foreach(Transform child in m.Car_1.transform.FindChild("carPowerDown").gameObject.transform){
			child.gameObject.SetActive(false);
		}
	}
	public void cancelPlayer_2JumpEffect(){
		// jumpRoutine[0] holds Car_2's effect; the values and markers below mirror the Car_1
		// reset.
		if(jumpRoutine[0]!=null){
			StopCoroutine(jumpRoutine[0]);
		}
		
		m.Car_2.gameObject.GetComponent<CarController2D>().jumpForce = 12500;
		m.Car_2.gameObject.GetComponent<CarController2D>().standardEngineSoundLevel = 0.125f;
		m.Car_2.gameObject.GetComponent<CarController2D>().Acceleration = 160;
		foreach(Transform child in m.Car_2.transform.FindChild("carPowerUp").gameObject.transform){
			child.gameObject.SetActive(false);
		}
		foreach(Transform child in m.Car_2.transform.FindChild("carPowerDown").gameObject.transform){
			child.gameObject.SetActive(false);
		}
	}

//-----------------------BALL-------------------
	//big
	public void ballBig(){
		// Stopping both before starting keeps at most one ball size effect running, and a new
		// pickup restarts the 10 s timer.
		StopCoroutine("powerUp_BallSmaller");
		StopCoroutine("powerUp_BallBigger");
		StartCoroutine("powerUp_BallBigger");
	}
	//small
	public void ballSmall(){
		// Same stop-then-start order as ballBig, so a small ball replaces a running big one.
		StopCoroutine("powerUp_BallSmaller");
		StopCoroutine("powerUp_BallBigger");
		StartCoroutine("powerUp_BallSmaller");
	}
	//big
	public IEnumerator powerUp_BallBigger(){
		//MainObj
		GameObject.Find("MainObj").gameObject.GetComponent<MainScript>().activeTop.gameObject.transform.DOScale(BallbigVector3,bigAndSmallAnimTimer);
		// After 10 s the ball is fetched again, so the restore applies to whichever ball is active
		// at that moment.
		yield return new WaitForSeconds(10);
		GameObject.Find("MainObj").gameObject.GetComponent<MainScript>().activeTop.gameObject.transform.DOScale(BallnormalVector3,bigAndSmallAnimTimer);
	}
	//small
	public IEnumerator powerUp_BallSmaller(){
		// Shrinks to the small scale over 0.3 s, then returns to normal on the same 10 s schedule
		// as the big effect.
		GameObject.Find("MainObj").gameObject.GetComponent<MainScript>().activeTop.gameObject.transform.DOScale(BallsmallVector3,bigAndSmallAnimTimer);
		yield return new WaitForSeconds(10);
		GameObject.Find("MainObj").gameObject.GetComponent<MainScript>().activeTop.gameObject.transform.DOScale(BallnormalVector3,bigAndSmallAnimTimer);
	}

//-----------------------PLAYER CARS-------------------
	//big
	public void PlayerBig(int team){
		// One slot per team is shared with PlayerSmall, so the latest car size pickup replaces the
		// running one. A stopped effect leaves the scale where it was, and the new tween starts
		// from there.
		if(playerMeasureRoutine[team]!=null){
			StopCoroutine(playerMeasureRoutine[team]);
		}
		playerMeasureRoutine[team] = StartCoroutine("powerUp_PlayerBigger",team);
	}
	//small
	public void PlayerSmall(int team){
		if(playerMeasureRoutine[team]!=null){
			StopCoroutine(playerMeasureRoutine[team]);
		}
		// Same slot as PlayerBig for this team.
		playerMeasureRoutine[team] = StartCoroutine("powerUp_PlayerSmaller",team);
	}
	//big
	public IEnumerator powerUp_PlayerBigger(int whichTeam){
		print("powerUp_PlayerBigger "+whichTeam);
		// Team 0 scales Car_2, with x negated to keep it mirrored, and team 1 scales Car_1. Any
		// other value changes nothing but still waits.
		if(whichTeam == 0){
			m.Car_2.gameObject.transform.DOScale(new Vector3(-1f*PlayerbigVector3[PlayerPrefs.GetInt("sira_redpivot")].x,PlayerbigVector3[PlayerPrefs.GetInt("sira_redpivot")].y,PlayerbigVector3[PlayerPrefs.GetInt("sira_redpivot")].z),bigAndSmallAnimTimer);
		}else if(whichTeam == 1){
			m.Car_1.gameObject.transform.DOScale(PlayerbigVector3[PlayerPrefs.GetInt("sira_bluepivot")],bigAndSmallAnimTimer);
		}
		// Car size effects last 7 s, then tween back to the normal entry for the car index stored
		// at that time.
		yield return new WaitForSeconds(7);
		if(whichTeam == 0){
			m.Car_2.gameObject.transform.DOScale(new Vector3(-1f*PlayernormalVector3[PlayerPrefs.GetInt("sira_redpivot")].x,PlayernormalVector3[PlayerPrefs.GetInt("sira_redpivot")].y,PlayernormalVector3[PlayerPrefs.GetInt("sira_redpivot")].z),bigAndSmallAnimTimer);
		}else if(whichTeam == 1){
			m.Car_1.gameObject.transform.DOScale(PlayernormalVector3[PlayerPrefs.GetInt("sira_bluepivot")],bigAndSmallAnimTimer);
		}
	}

	//small
	public IEnumerator powerUp_PlayerSmaller(int whichTeam){
		// Same team mapping and 7 s timing as the big effect, using the small table.
		if(whichTeam == 0){
			m.Car_2.gameObject.transform.DOScale(new Vector3(-1f*PlayersmallVector3[PlayerPrefs.GetInt("sira_redpivot")].x,PlayersmallVector3[PlayerPrefs.GetInt("sira_redpivot")].y,PlayersmallVector3[PlayerPrefs.GetInt("sira_redpivot")].z),bigAndSmallAnimTimer);
		}else if(whichTeam == 1){
			m.Car_1.gameObject.transform.DOScale(PlayersmallVector3[PlayerPrefs.GetInt("sira_bluepivot")],bigAndSmallAnimTimer);
		}
		yield return new WaitForSeconds(7);
		if(whichTeam == 0){
			m.Car_2.gameObject.transform.DOScale(new Vector3(-1f*PlayernormalVector3[PlayerPrefs.GetInt("sira_redpivot")].x,PlayernormalVector3[PlayerPrefs.GetInt("sira_redpivot")].y,PlayernormalVector3[PlayerPrefs.GetInt("sira_redpivot")].z),bigAndSmallAnimTimer);
		}else if(whichTeam == 1){
			m.Car_1.gameObject.transform.DOScale(PlayernormalVector3[PlayerPrefs.GetInt("sira_bluepivot")],bigAndSmallAnimTimer);
		}
	}

	
//-----------------------PLAYER JUMP-------------------
	//artar
	public void PlayerJumpIncrease(int team){
		// Clears the target car's previous jump state first, including its running effect and marker
		// children, before the new values are applied.
		if(team == 0){
			cancelPlayer_2JumpEffect();
		}else if(team == 1){
			cancelPlayer_1JumpEffect();
		}
		// Stored in the team's slot so that the cancel method of the same car can stop it: team 0
		// goes with cancelPlayer_2JumpEffect and Car_2.
		jumpRoutine[team] = StartCoroutine("powerUp_PlayerJumpIncrease",team);
	}
	//azalir
	public void PlayerJumpDecrease(int team){
		if(team == 0){
			cancelPlayer_2JumpEffect();
		}else if(team == 1){
			cancelPlayer_1JumpEffect();
		}
		// Shares the slot with the increase effect, and the cancel above stops whichever was
		// running.
		jumpRoutine[team] = StartCoroutine("powerUp_PlayerJumpDecrease",team);
	}
	//artar
	public IEnumerator powerUp_PlayerJumpIncrease(int whichTeam){
		// Boost values: jump force 25000 (twice the default 12500), acceleration 550 (about 3.4
		// times 160) and engine sound level 0.325, with the carPowerUp markers shown.
		if(whichTeam == 0){
			m.Car_2.gameObject.GetComponent<CarController2D>().jumpForce = 25000;
			foreach(Transform child in m.Car_2.transform.Find("carPowerUp").transform){
				child.gameObject.SetActive(true);
			}
			m.Car_2.gameObject.GetComponent<CarController2D>().standardEngineSoundLevel = 0.325f;
			m.Car_2.gameObject.GetComponent<CarController2D>().Acceleration = 550;
		}else if(whichTeam == 1){
			m.Car_1.gameObject.GetComponent<CarController2D>().jumpForce = 25000;
			foreach(Transform child in m.Car_1.transform.Find("carPowerUp").transform){
				child.gameObject.SetActive(true);
			}
			m.Car_1.gameObject.GetComponent<CarController2D>().standardEngineSoundLevel = 0.325f;
			m.Car_1.gameObject.GetComponent<CarController2D>().Acceleration = 550;
		}
		// Both jump effects last 10 s unless a cancel stops them earlier.
		yield return new WaitForSeconds(10);
		// Restores the defaults and hides only the carPowerUp markers this effect turned on.
		if(whichTeam == 0){
			m.Car_2.gameObject.GetComponent<CarController2D>().jumpForce = 12500;
			foreach(Transform child in m.Car_2.transform.Find("carPowerUp").transform){
				child.gameObject.SetActive(false);
			}
			m.Car_2.gameObject.GetComponent<CarController2D>().standardEngineSoundLevel = 0.125f;
			m.Car_2.gameObject.GetComponent<CarController2D>().Acceleration = 160;
		}else if(whichTeam == 1){
			m.Car_1.gameObject.GetComponent<CarController2D>().jumpForce = 12500;
			foreach(Transform child in m.Car_1.transform.Find("carPowerUp").transform){
				child.gameObject.SetActive(false);
			}
			m.Car_1.gameObject.GetComponent<CarController2D>().standardEngineSoundLevel = 0.125f;
			m.Car_1.gameObject.GetComponent<CarController2D>().Acceleration = 160;
		}
	}
	//azalir
	public IEnumerator powerUp_PlayerJumpDecrease(int whichTeam){
		// Penalty values: jump force 2500 (one fifth of 12500), acceleration 50 and engine sound
		// level 0.075, with the carPowerDown markers shown.
		if(whichTeam == 0){
			m.Car_2.gameObject.GetComponent<CarController2D>().jumpForce = 2500;
			foreach(Transform child in m.Car_2.transform.Find("carPowerDown").transform){
				child.gameObject.SetActive(true);
			}
			m.Car_2.gameObject.GetComponent<CarController2D>().standardEngineSoundLevel = 0.075f;
			m.Car_2.gameObject.GetComponent<CarController2D>().Acceleration = 50;
		}else if(whichTeam == 1){
			m.Car_1.gameObject.GetComponent<CarController2D>().jumpForce = 2500;
			foreach(Transform child in m.Car_1.transform.Find("carPowerDown").transform){
				child.gameObject.SetActive(true);
			}
			m.Car_1.gameObject.GetComponent<CarController2D>().standardEngineSoundLevel = 0.075f;
			m.Car_1.gameObject.GetComponent<CarController2D>().Acceleration = 50;
		}
		// Ends after 10 s, as the increase does.
		yield return new WaitForSeconds(10);
		// Restores the same defaults as the cancel methods and hides the carPowerDown markers.
		if(whichTeam == 0){
			m.Car_2.gameObject.GetComponent<CarController2D>().jumpForce = 12500;
			foreach(Transform child in m.Car_2.transform.Find("carPowerDown").transform){
				child.gameObject.SetActive(false);
			}
			m.Car_2.gameObject.GetComponent<CarController2D>().standardEngineSoundLevel = 0.125f;
			m.Car_2.gameObject.GetComponent<CarController2D>().Acceleration = 160;
		}else if(whichTeam == 1){
			m.Car_1.gameObject.GetComponent<CarController2D>().jumpForce = 12500;
			foreach(Transform child in m.Car_1.transform.Find("carPowerDown").transform){
				child.gameObject.SetActive(false);
			}
			m.Car_1.gameObject.GetComponent<CarController2D>().standardEngineSoundLevel = 0.125f;
			m.Car_1.gameObject.GetComponent<CarController2D>().Acceleration = 160;
		}
	}
//-----------------------PLAYER JUMP-------------------

//-----------------------PLAYER FREEZE-------------------
	public void PlayerFreeze(int team){
		// A second freeze of the same car restarts its 4 s timer.
		if(freezeRoutine[team]!=null){
			StopCoroutine(freezeRoutine[team]);
		}
		// Stopping a freeze mid-way does not unfreeze the car; the new coroutine freezes it again
		// and unfreezes it 4 s later.
		freezeRoutine[team] = StartCoroutine("powerUp_PlayerFreeze",team);
	}
	/// <summary>
	/// Team 0 freezes Car_2 and team 1 freezes Car_1, as in the jump and size effects.
	/// </summary>
	public IEnumerator powerUp_PlayerFreeze(int whichTeam){
		if(whichTeam == 0){
			m.Car_2.gameObject.GetComponent<CarController2D>().freezePlayer();
		}else if(whichTeam == 1){
			m.Car_1.gameObject.GetComponent<CarController2D>().freezePlayer();
		}
		yield return new WaitForSeconds(4);
		if(whichTeam == 0){
			m.Car_2.gameObject.GetComponent<CarController2D>().unfreezePlayer();
		}else if(whichTeam == 1){
			m.Car_1.gameObject.GetComponent<CarController2D>().unfreezePlayer();
		}
	}
//-----------------------PLAYER FREEZE-------------------

//-----------------------BASKET-------------------
	public void PlayerBasketIncrease(int team){
		// Increase and decrease share one slot per goal, so a new basket pickup for the same goal
		// replaces the running one.
		if(basketRoutine[team]!=null){
			StopCoroutine(basketRoutine[team]);
		}
		// Both goal effects are started by name, which is how cancelBasketMeasures stops them.
		basketRoutine[team] = StartCoroutine("powerUp_BasketIncrease",team);
	}
	public void PlayerBasketDecrease(int team){
		if(basketRoutine[team]!=null){
			StopCoroutine(basketRoutine[team]);
		}
		// Same slot as the increase for this team.
		basketRoutine[team] = StartCoroutine("powerUp_BasketDecrease",team);
	}
	//artar
	public IEnumerator powerUp_BasketIncrease(int whichTeam){
		// Here team 0 changes Kale_1 and team 1 changes Kale_2. This is the reverse of the car
		// effects, where team 0 means Car_2.
		if(whichTeam == 0){
			if(PlayerPrefs.GetInt("mapStatus_")==0){
				// On map 0, Kale_1 grows from 17.30282 to 22 (about 1.27 times) and moves from
				// (-25.69, 2.38) to (-24.18, 3.9) over 0.15 s.
				m.Kale_1.transform.DOScale(new Vector3(22f,22f,22f),bigAndSmallAnimTimer/2);
				m.Kale_1.transform.DOLocalMove(new Vector3(-24.18f,3.9f,10f),bigAndSmallAnimTimer/2);
			}
			if(PlayerPrefs.GetInt("mapStatus_")==1){
				m.Kale_1.transform.DOScale(new Vector3(22f,22f,22f),bigAndSmallAnimTimer/2);
				m.Kale_1.transform.DOLocalMove(new Vector3(-20.8f,8.62f,10f),bigAndSmallAnimTimer/2);
			}
			if(PlayerPrefs.GetInt("mapStatus_")==2){
				m.Kale_1.transform.DOScale(new Vector3(22f,22f,22f),bigAndSmallAnimTimer/2);
				m.Kale_1.transform.DOLocalMove(new Vector3(-19.26f,3.4f,10f),bigAndSmallAnimTimer/2);
			}
			if(PlayerPrefs.GetInt("mapStatus_")==3){
				m.Kale_1.transform.DOScale(new Vector3(22f,22f,22f),bigAndSmallAnimTimer/2);
				m.Kale_1.transform.DOLocalMove(new Vector3(-23.88f,4.9f,10f),bigAndSmallAnimTimer/2);
			}
			if(PlayerPrefs.GetInt("mapStatus_")==4){
				m.Kale_1.transform.DOScale(new Vector3(22f,22f,22f),bigAndSmallAnimTimer/2);
				m.Kale_1.transform.DOLocalMove(new Vector3(-18.84f,9.54f,10f),bigAndSmallAnimTimer/2);
			}
		}else if(whichTeam == 1){
			if(PlayerPrefs.GetInt("mapStatus_")==0){
				// Kale_2 keeps a negative x scale while growing, so it stays mirrored; its x
				// positions mirror Kale_1's.
				m.Kale_2.transform.DOScale(new Vector3(-22f,22f,22f),bigAndSmallAnimTimer/2);
				m.Kale_2.transform.DOLocalMove(new Vector3(24.18f,3.9f,10f),bigAndSmallAnimTimer/2);
			}
			if(PlayerPrefs.GetInt("mapStatus_")==1){
				m.Kale_2.transform.DOScale(new Vector3(-22f,22f,22f),bigAndSmallAnimTimer/2);
				m.Kale_2.transform.DOLocalMove(new Vector3(20.8f,8.62f,10f),bigAndSmallAnimTimer/2);
			}
			if(PlayerPrefs.GetInt("mapStatus_")==2){
				m.Kale_2.transform.DOScale(new Vector3(-22f,22f,22f),bigAndSmallAnimTimer/2);
				m.Kale_2.transform.DOLocalMove(new Vector3(19.26f,3.4f,10f),bigAndSmallAnimTimer/2);
			}
			if(PlayerPrefs.GetInt("mapStatus_")==3){
				m.Kale_2.transform.DOScale(new Vector3(-22f,22f,22f),bigAndSmallAnimTimer/2);
				m.Kale_2.transform.DOLocalMove(new Vector3(23.88f,4.9f,10f),bigAndSmallAnimTimer/2);
			}
			if(PlayerPrefs.GetInt("mapStatus_")==4){
				m.Kale_2.transform.DOScale(new Vector3(-22f,22f,22f),bigAndSmallAnimTimer/2);
				m.Kale_2.transform.DOLocalMove(new Vector3(18.84f,9.54f,10f),bigAndSmallAnimTimer/2);
			}
		}
		// After 7.5 s, the goal snaps back in 0.005 s to the defaults for the map stored at that
		// time. If the stored map number is outside 0–4, nothing moves.
		yield return new WaitForSeconds(7.5f);
		if(whichTeam == 0){
			if(PlayerPrefs.GetInt("mapStatus_")==0){
				m.Kale_1.transform.DOScale(new Vector3(17.30282f,17.30282f,17.30282f),resetTimer/2f);
				m.Kale_1.transform.DOLocalMove(new Vector3(-25.69f,2.38f,10f),resetTimer/2f);
			}
			if(PlayerPrefs.GetInt("mapStatus_")==1){
				m.Kale_1.transform.DOScale(new Vector3(17.30282f,17.30282f,17.30282f),resetTimer/2f);
				m.Kale_1.transform.DOLocalMove(new Vector3(-22.6f,6.9f,10f),resetTimer/2f);
			}
			if(PlayerPrefs.GetInt("mapStatus_")==2){
				m.Kale_1.transform.DOScale(new Vector3(17.30282f,17.30282f,17.30282f),resetTimer/2f);
				m.Kale_1.transform.DOLocalMove(new Vector3(-20.9f,1.5f,10f),resetTimer/2f);
			}
			if(PlayerPrefs.GetInt("mapStatus_")==3){
				m.Kale_1.transform.DOScale(new Vector3(17.30282f,17.30282f,17.30282f),resetTimer/2f);
				m.Kale_1.transform.DOLocalMove(new Vector3(-25.69f,3.1f,10f),resetTimer/2f);
			}
			if(PlayerPrefs.GetInt("mapStatus_")==4){
				m.Kale_1.transform.DOScale(new Vector3(17.30282f,17.30282f,17.30282f),resetTimer/2f);
				m.Kale_1.transform.DOLocalMove(new Vector3(-20.2f,7.71f,10f),resetTimer/2f);
			}
		}else if(whichTeam == 1){
			if(PlayerPrefs.GetInt("mapStatus_")==0){
				m.Kale_2.transform.DOScale(new Vector3(-17.30282f,17.30282f,17.30282f),resetTimer/2f);
				m.Kale_2.transform.DOLocalMove(new Vector3(25.69f,2.38f,10f),resetTimer/2f);
			}
			if(PlayerPrefs.GetInt("mapStatus_")==1){
				m.Kale_2.transform.DOScale(new Vector3(-17.30282f,17.30282f,17.30282f),resetTimer/2f);
				m.Kale_2.transform.DOLocalMove(new Vector3(22.6f,6.9f,10f),resetTimer/2f);
			}
			if(PlayerPrefs.GetInt("mapStatus_")==2){
				m.Kale_2.transform.DOScale(new Vector3(-17.30282f,17.30282f,17.30282f),resetTimer/2f);
				m.Kale_2.transform.DOLocalMove(new Vector3(20.9f,1.5f,10f),resetTimer/2f);
			}
			if(PlayerPrefs.GetInt("mapStatus_")==3){
				m.Kale_2.transform.DOScale(new Vector3(-17.30282f,17.30282f,17.30282f),resetTimer/2f);
				m.Kale_2.transform.DOLocalMove(new Vector3(25.69f,3.1f,10f),resetTimer/2f);
			}
			if(PlayerPrefs.GetInt("mapStatus_")==4){
				m.Kale_2.transform.DOScale(new Vector3(-17.30282f,17.30282f,17.30282f),resetTimer/2f);
				m.Kale_2.transform.DOLocalMove(new Vector3(20.2f,7.71f,10f),resetTimer/2f);
			}
		}
	}
	//azalir
	public IEnumerator powerUp_BasketDecrease(int whichTeam){
		// On map 0, Kale_1 shrinks from 17.30282 to 14.3205 (about 0.83 times) and moves from
		// (-25.69, 2.38) to (-26.62, 1.14).
		if(whichTeam == 0){
			if(PlayerPrefs.GetInt("mapStatus_")==0){
				m.Kale_1.transform.DOScale(new Vector3(14.3205f,14.3205f,14.3205f),bigAndSmallAnimTimer/2);
				m.Kale_1.transform.DOLocalMove(new Vector3(-26.62f,1.14f,10f),bigAndSmallAnimTimer/2);
			}
			if(PlayerPrefs.GetInt("mapStatus_")==1){
				m.Kale_1.transform.DOScale(new Vector3(14.3205f,14.3205f,14.3205f),bigAndSmallAnimTimer/2);
				m.Kale_1.transform.DOLocalMove(new Vector3(-22.67f,5.79f,10f),bigAndSmallAnimTimer/2);
			}
			if(PlayerPrefs.GetInt("mapStatus_")==2){
				m.Kale_1.transform.DOScale(new Vector3(14.3205f,14.3205f,14.3205f),bigAndSmallAnimTimer/2);
				m.Kale_1.transform.DOLocalMove(new Vector3(-20.7f,0.59f,10f),bigAndSmallAnimTimer/2);
			}
			if(PlayerPrefs.GetInt("mapStatus_")==3){
				m.Kale_1.transform.DOScale(new Vector3(14.3205f,14.3205f,14.3205f),bigAndSmallAnimTimer/2);
				m.Kale_1.transform.DOLocalMove(new Vector3(-25.7f,2.05f,10f),bigAndSmallAnimTimer/2);
			}
			if(PlayerPrefs.GetInt("mapStatus_")==4){
				m.Kale_1.transform.DOScale(new Vector3(14.3205f,14.3205f,14.3205f),bigAndSmallAnimTimer/2);
				m.Kale_1.transform.DOLocalMove(new Vector3(-21.2f,6.8f,10f),bigAndSmallAnimTimer/2);
			}
		}else if(whichTeam == 1){
			if(PlayerPrefs.GetInt("mapStatus_")==0){
				// Kale_2 shrinks with its x scale negated, so it stays mirrored.
				m.Kale_2.transform.DOScale(new Vector3(-14.3205f,14.3205f,14.3205f),bigAndSmallAnimTimer/2);
				m.Kale_2.transform.DOLocalMove(new Vector3(26.62f,1.14f,10f),bigAndSmallAnimTimer/2);
			}
			if(PlayerPrefs.GetInt("mapStatus_")==1){
				m.Kale_2.transform.DOScale(new Vector3(-14.3205f,14.3205f,14.3205f),bigAndSmallAnimTimer/2);
				m.Kale_2.transform.DOLocalMove(new Vector3(22.67f,5.79f,10f),bigAndSmallAnimTimer/2);
			}
			if(PlayerPrefs.GetInt("mapStatus_")==2){
				m.Kale_2.transform.DOScale(new Vector3(-14.3205f,14.3205f,14.3205f),bigAndSmallAnimTimer/2);
				m.Kale_2.transform.DOLocalMove(new Vector3(20.7f,0.59f,10f),bigAndSmallAnimTimer/2);
			}
			if(PlayerPrefs.GetInt("mapStatus_")==3){
				m.Kale_2.transform.DOScale(new Vector3(-14.3205f,14.3205f,14.3205f),bigAndSmallAnimTimer/2);
				m.Kale_2.transform.DOLocalMove(new Vector3(25.7f,2.05f,10f),bigAndSmallAnimTimer/2);
			}
			if(PlayerPrefs.GetInt("mapStatus_")==4){
				m.Kale_2.transform.DOScale(new Vector3(-14.3205f,14.3205f,14.3205f),bigAndSmallAnimTimer/2);
				m.Kale_2.transform.DOLocalMove(new Vector3(21.2f,6.8f,10f),bigAndSmallAnimTimer/2);
			}
		}
		// Same 7.5 s duration and restore values as the increase, which match
		// cancelBasketMeasures.
		yield return new WaitForSeconds(7.5f);
		if(whichTeam == 0){
			if(PlayerPrefs.GetInt("mapStatus_")==0){
				m.Kale_1.transform.DOScale(new Vector3(17.30282f,17.30282f,17.30282f),resetTimer/2f);
				m.Kale_1.transform.DOLocalMove(new Vector3(-25.69f,2.38f,10f),resetTimer/2f);
			}
			if(PlayerPrefs.GetInt("mapStatus_")==1){
				m.Kale_1.transform.DOScale(new Vector3(17.30282f,17.30282f,17.30282f),resetTimer/2f);
				m.Kale_1.transform.DOLocalMove(new Vector3(-22.6f,6.9f,10f),resetTimer/2f);
			}
			if(PlayerPrefs.GetInt("mapStatus_")==2){
				m.Kale_1.transform.DOScale(new Vector3(17.30282f,17.30282f,17.30282f),resetTimer/2f);
				m.Kale_1.transform.DOLocalMove(new Vector3(-20.9f,1.5f,10f),resetTimer/2f);
			}
			if(PlayerPrefs.GetInt("mapStatus_")==3){
				m.Kale_1.transform.DOScale(new Vector3(17.30282f,17.30282f,17.30282f),resetTimer/2f);
				m.Kale_1.transform.DOLocalMove(new Vector3(-25.69f,3.1f,10f),resetTimer/2f);
			}
			if(PlayerPrefs.GetInt("mapStatus_")==4){
				m.Kale_1.transform.DOScale(new Vector3(17.30282f,17.30282f,17.30282f),resetTimer/2f);
				m.Kale_1.transform.DOLocalMove(new Vector3(-20.2f,7.71f,10f),resetTimer/2f);
			}
		}else if(whichTeam == 1){
			if(PlayerPrefs.GetInt("mapStatus_")==0){
				m.Kale_2.transform.DOScale(new Vector3(-17.30282f,17.30282f,17.30282f),resetTimer/2f);
				m.Kale_2.transform.DOLocalMove(new Vector3(25.69f,2.38f,10f),resetTimer/2f);
			}
			if(PlayerPrefs.GetInt("mapStatus_")==1){
				m.Kale_2.transform.DOScale(new Vector3(-17.30282f,17.30282f,17.30282f),resetTimer/2f);
				m.Kale_2.transform.DOLocalMove(new Vector3(22.6f,6.9f,10f),resetTimer/2f);
			}
			if(PlayerPrefs.GetInt("mapStatus_")==2){
				m.Kale_2.transform.DOScale(new Vector3(-17.30282f,17.30282f,17.30282f),resetTimer/2f);
				m.Kale_2.transform.DOLocalMove(new Vector3(20.9f,1.5f,10f),resetTimer/2f);
			}
			if(PlayerPrefs.GetInt("mapStatus_")==3){
				m.Kale_2.transform.DOScale(new Vector3(-17.30282f,17.30282f,17.30282f),resetTimer/2f);
				m.Kale_2.transform.DOLocalMove(new Vector3(25.69f,3.1f,10f),resetTimer/2f);
			}
			if(PlayerPrefs.GetInt("mapStatus_")==4){
				m.Kale_2.transform.DOScale(new Vector3(-17.30282f,17.30282f,17.30282f),resetTimer/2f);
				m.Kale_2.transform.DOLocalMove(new Vector3(20.2f,7.71f,10f),resetTimer/2f);
			}
		}
	}

//-----------------------BASKET-------------------


}
