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
	int totalStanging;
	public int totalEnemy;
	int total;
	public Text totalEnemyText;
	public  static int totaKilled=0;
	public int spawnedSoldier;
	float counter;
	public int demoint=1;
	// Use this for initialization
	void Start () {
		totaKilled=0;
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
		if (demoint == 1)
		{
			totalPatrol = 7;
			totalStanging = 7;
			totalEnemy = totalPatrol+totalStanging+7;
			HeliCopterPAtroling.gameObject.SetActive(true);
		}
		if (MenuManager.LevelNo == 1) {
			totalPatrol =6;
			totalStanging = 6;
			Tank.gameObject.SetActive(false);
			HeliCopterPAtroling.gameObject.SetActive(false);
			CommandoHeliCompter.gameObject.SetActive(false);
			totalEnemy = totalPatrol+totalStanging;
		}
		else if (MenuManager.LevelNo == 2) {
			totalPatrol =7;
			totalStanging = 7;
			Tank.gameObject.SetActive(false);
			HeliCopterPAtroling.gameObject.SetActive(true);
			CommandoHeliCompter.gameObject.SetActive(false);
			totalEnemy = totalPatrol+totalStanging;
		}
		else if (MenuManager.LevelNo == 3) {
			totalPatrol =8;
			totalStanging = 8;
			Tank.gameObject.SetActive(false);
			HeliCopterPAtroling.gameObject.SetActive(true);
			CommandoHeliCompter.gameObject.SetActive(false);
			totalEnemy = totalPatrol+totalStanging;
		}
	else if (MenuManager.LevelNo == 4) {
			totalPatrol =9;
			totalStanging = 9;
			Tank.gameObject.SetActive(true);
			HeliCopterPAtroling.gameObject.SetActive(true);
			CommandoHeliCompter.gameObject.SetActive(false);
			totalEnemy = totalPatrol+totalStanging;
		}
		else if (MenuManager.LevelNo == 5) {
			totalPatrol =6;
			totalStanging = 6;
			Tank.gameObject.SetActive(true);
			HeliCopterPAtroling.gameObject.SetActive(true);
			CommandoHeliCompter.gameObject.SetActive(true);
			totalEnemy = totalPatrol+totalStanging+7;
		}
		else if (MenuManager.LevelNo == 6) {
			totalPatrol =7;
			totalStanging = 7;
			Tank.gameObject.SetActive(true);
			HeliCopterPAtroling.gameObject.SetActive(true);
			CommandoHeliCompter.gameObject.SetActive(true);
			totalEnemy = totalPatrol+totalStanging+7;
		}
		else if (MenuManager.LevelNo == 7) {
			totalPatrol =8;
			totalStanging = 8;
			Tank.gameObject.SetActive(true);
			HeliCopterPAtroling.gameObject.SetActive(true);
			CommandoHeliCompter.gameObject.SetActive(true);
			totalEnemy = totalPatrol+totalStanging+7;
		}
		else if (MenuManager.LevelNo == 8) {
			totalPatrol =10;
			totalStanging = 10;
			Tank.gameObject.SetActive(true);
			HeliCopterPAtroling.gameObject.SetActive(true);
			CommandoHeliCompter.gameObject.SetActive(true);
			totalEnemy = totalPatrol+totalStanging+7;
		}
		else if (MenuManager.LevelNo == 9) {
			totalPatrol =11;
			totalStanging = 11;
			Tank.gameObject.SetActive(true);
			HeliCopterPAtroling.gameObject.SetActive(true);
			CommandoHeliCompter.gameObject.SetActive(true);
			totalEnemy = totalPatrol+totalStanging+7;
		}
		else if (MenuManager.LevelNo == 10) {
			totalPatrol =12;
			totalStanging = 12;
			Tank.gameObject.SetActive(true);
			HeliCopterPAtroling.gameObject.SetActive(true);
			CommandoHeliCompter.gameObject.SetActive(true);
			totalEnemy = totalPatrol+totalStanging+7;
		}
		total = totalPatrol +totalStanging;
	}
	
	// Update is called once per frame
	void Update () {
		totalEnemyText.text = string.Format("{0} / {1}",totaKilled,totalEnemy);
		if (spawnedSoldier <= total) {
						float timeToSpawn = 10;
						counter += Time.deltaTime;
						if (timeToSpawn < counter) {
								StandingSoldiers ();
								SoldierSwaping ();
								 counter = 0;
						}
				}

	}
	void SoldierSwaping(){
		int A = Random.Range(0,SoldierSpawn.Length);
		Instantiate(SoldierPatroling,SoldierSpawn[A].transform.position,SoldierSpawn[A].transform.rotation);
		spawnedSoldier++;
	}
	void StandingSoldiers()
	{
		int A = Random.Range(0,StandingSpawn.Length);
		Instantiate(SoldierStanding,StandingSpawn[A].transform.position,StandingSpawn[A].transform.rotation);
		spawnedSoldier++;
	}
}
