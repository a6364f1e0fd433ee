/*
 * Spawns enemy soldiers for a commando level. Start reads the static MenuManager.LevelNo to choose
 * how many patrolling and standing soldiers to spawn and which vehicle objects to enable. Update
 * then places one standing and one patrolling soldier every ten seconds until the spawn count
 * passes the planned total. Spawn points are found by name in the scene and both soldier prefabs
 * are loaded from Resources, so they must exist before the first spawn. totalEnemy is only the
 * kill target shown on screen, next to the static kill counter.
 */
using UnityEngine;
using UnityEngine.UI;

public class CommandoManager : MonoBehaviour {

	public GameObject  SoldierPatroling;
	public GameObject []  SoldierSpawn;
	public GameObject  SoldierStanding;
	public GameObject []  StandingSpawn;
	public GameObject  Tank;
	public GameObject HeliCopterPAtroling;
	public GameObject CommandoHeliCompter;
	int totalPatrol;
	int totalStanding;
	public int totalEnemy;
	int total;
	public Text totalEnemyText;
	/// <summary>
	/// Static, so it keeps its value across scene loads; Start sets it back to zero for each level.
	/// </summary>
	public  static int totaKilled=0;
	public int spawnedSoldier;
	float counter;
	public int demoint=1;
	// Use this for initialization
	void Start () {
		totaKilled=0;
		// The inspector contents of both spawn arrays are replaced here: ten standing points named
		// Standposition1 to Standposition10, then three patrol points named SoldierSpawn1 to
		// SoldierSpawn3; a name not found in the scene leaves a null slot.
		StandingSpawn = new GameObject [10];
		for (int i = 0; i < StandingSpawn.Length ; i++) {
			StandingSpawn[i] = GameObject.Find ("Standposition"+(i+1));
		}
		SoldierStanding = (GameObject) Resources.Load("StandingSoldier",typeof(GameObject));
		SoldierSpawn = new GameObject [3];
		for (int i = 0; i < SoldierSpawn.Length; i++) {
			SoldierSpawn[i] = GameObject.Find ("SoldierSpawn"+(i+1));
		}
		SoldierPatroling = (GameObject) Resources.Load("SoldierPatroling",typeof(GameObject));
		HeliCopterPAtroling.gameObject.SetActive(false);
		// With the default demoint of 1 this sets up a demo plan, but any LevelNo from 1 to 10
		// overwrites the counts and the helicopter state below, so only other level numbers keep
		// it.
		if (demoint == 1)
		{
			totalPatrol = 7;
			totalStanding = 7;
			totalEnemy = totalPatrol+totalStanding+7;
			HeliCopterPAtroling.gameObject.SetActive(true);
		}
		if (MenuManager.LevelNo == 1) {
			totalPatrol =6;
			totalStanding = 6;
			Tank.gameObject.SetActive(false);
			HeliCopterPAtroling.gameObject.SetActive(false);
			CommandoHeliCompter.gameObject.SetActive(false);
			totalEnemy = totalPatrol+totalStanding;
		}
		else if (MenuManager.LevelNo == 2) {
			totalPatrol =7;
			totalStanding = 7;
			Tank.gameObject.SetActive(false);
			HeliCopterPAtroling.gameObject.SetActive(true);
			CommandoHeliCompter.gameObject.SetActive(false);
			totalEnemy = totalPatrol+totalStanding;
		}
		else if (MenuManager.LevelNo == 3) {
			totalPatrol =8;
			totalStanding = 8;
			Tank.gameObject.SetActive(false);
			HeliCopterPAtroling.gameObject.SetActive(true);
			CommandoHeliCompter.gameObject.SetActive(false);
			totalEnemy = totalPatrol+totalStanding;
		}
	else if (MenuManager.LevelNo == 4) {
			totalPatrol =9;
			totalStanding = 9;
			Tank.gameObject.SetActive(true);
			HeliCopterPAtroling.gameObject.SetActive(true);
			CommandoHeliCompter.gameObject.SetActive(false);
			totalEnemy = totalPatrol+totalStanding;
		}
		else if (MenuManager.LevelNo == 5) {
			totalPatrol =6;
			totalStanding = 6;
			Tank.gameObject.SetActive(true);
			HeliCopterPAtroling.gameObject.SetActive(true);
			CommandoHeliCompter.gameObject.SetActive(true);
			// From level 5 on, seven is added to the displayed target on top of the spawned
			// soldiers; for example level 5 shows 6 + 6 + 7 = 19.
			totalEnemy = totalPatrol+totalStanding+7;
		}
		else if (MenuManager.LevelNo == 6) {
			totalPatrol =7;
			totalStanding = 7;
			Tank.gameObject.SetActive(true);
			HeliCopterPAtroling.gameObject.SetActive(true);
			CommandoHeliCompter.gameObject.SetActive(true);
			totalEnemy = totalPatrol+totalStanding+7;
		}
		else if (MenuManager.LevelNo == 7) {
			totalPatrol =8;
			totalStanding = 8;
			Tank.gameObject.SetActive(true);
			HeliCopterPAtroling.gameObject.SetActive(true);
			CommandoHeliCompter.gameObject.SetActive(true);
			totalEnemy = totalPatrol+totalStanding+7;
		}
		else if (MenuManager.LevelNo == 8) {
			totalPatrol =10;
			totalStanding = 10;
			Tank.gameObject.SetActive(true);
			HeliCopterPAtroling.gameObject.SetActive(true);
			CommandoHeliCompter.gameObject.SetActive(true);
			totalEnemy = totalPatrol+totalStanding+7;
		}
		else if (MenuManager.LevelNo == 9) {
			totalPatrol =11;
			totalStanding = 11;
			Tank.gameObject.SetActive(true);
			HeliCopterPAtroling.gameObject.SetActive(true);
			CommandoHeliCompter.gameObject.SetActive(true);
			totalEnemy = totalPatrol+totalStanding+7;
		}
		else if (MenuManager.LevelNo == 10) {
			totalPatrol =12;
			totalStanding = 12;
			Tank.gameObject.SetActive(true);
			HeliCopterPAtroling.gameObject.SetActive(true);
			CommandoHeliCompter.gameObject.SetActive(true);
			totalEnemy = totalPatrol+totalStanding+7;
		}
		// Only this count of spawned soldiers drives the spawn loop in Update; totalEnemy is not
		// used there.
		total = totalPatrol +totalStanding;
	}
	
	// Update is called once per frame
	void Update () {
		totalEnemyText.text = string.Format("{0} / {1}",totaKilled,totalEnemy);
		// Each tick adds two to spawnedSoldier, so spawning stops once it passes total; counter
		// resets after every tick, giving one tick per ten seconds of scaled time.
		if (spawnedSoldier <= total) {
						float timeToSpawn = 10;
						counter += Time.deltaTime;
						if (timeToSpawn < counter) {
								StandingSoldiers ();
								PatrollingSoldiers ();
								 counter = 0;
						}
				}

	}
	void PatrollingSoldiers(){
		// The integer overload of Random.Range excludes the upper bound, so any slot of the array
		// can be picked.
		int index = Random.Range(0,SoldierSpawn.Length);
		Instantiate(SoldierPatroling,SoldierSpawn[index].transform.position,SoldierSpawn[index].transform.rotation);
		spawnedSoldier++;
	}
	void StandingSoldiers()
	{
		int index = Random.Range(0,StandingSpawn.Length);
		Instantiate(SoldierStanding,StandingSpawn[index].transform.position,StandingSpawn[index].transform.rotation);
		spawnedSoldier++;
	}
}
