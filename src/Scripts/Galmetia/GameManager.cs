/*
 * Runs one hunting level. Start reads the static MenuManager.LevelNo to place the player and set
 * the time limit. Levels 1 to 6 spawn their deer at once; levels 7 and up instead set a kill
 * target for deer spawned over time. Update counts the timer down and decides win or loss every
 * frame; on a win it writes a PlayerPrefs key that unlocks the next level. The button methods
 * switch five UI panels, and the timer only runs while the GamePlay panel is active. Ad calls go
 * through AdsManager.Instance and happen only when the removeads preference is 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class GameManager : MonoBehaviour {
	public GameObject [] spawnpoints;
	public GameObject [] PlayerStartPoints;
	public GameObject  BuckL1;
	public GameObject  BuckWalking;
	[HideInInspector]
	public GameObject Loading;
	[HideInInspector]
	public GameObject GamePlay;
	[HideInInspector]
	public GameObject Pauseed;
	[HideInInspector]
	public GameObject GameOver;
	[HideInInspector]
	public GameObject Complet;
	public GameObject Player;
	/// <summary>
	/// Used only from level 7 on: deerspawned counts timed spawns, and NoOfDeer is the kill target.
	/// </summary>
	public int  deerspawned;
	public int  NoOfDeer;
	/// <summary>
	/// Both count objects tagged Enemy: totaldeer at the end of Start, DeerRemain on each frame of
	/// play.
	/// </summary>
	public int totaldeer;
	public int DeerRemain;
	/// <summary>
	/// Raised by BuckRun when a running deer dies, and compared against NoOfDeer.
	/// </summary>
	public int killed ;
	public float totalTime;
	public Text timeText;
	public Text totalDeerText;
	public Text RemainDeerText;
	public GameObject [] Deers;
	/// <summary>
	/// Set on start and on resume, and cleared by the first pause, loss or win. Update keeps
	/// calling OnGameOver or OnComplet every frame after the end, so this flag makes their ad calls
	/// happen once.
	/// </summary>
	bool showAds;
	float counter;
	// Use this for initialization
	void Start () {



		// With ads enabled, native ads left over from the previous scene are removed when the
		// level begins.
		if(PlayerPrefs.GetInt ("removeads") == 0){
			AdsManager.Instance.Nativealargedestroy ();
			AdsManager.Instance.NativeaSmalldestroy ();
			
		}
		BuckL1 =(GameObject) Resources.Load("BuckL1",typeof(GameObject));
		Loading.gameObject.SetActive (false);
		GamePlay.gameObject.SetActive (true);
		Pauseed.gameObject.SetActive (false);
		Complet.gameObject.SetActive (false);
		GameOver.gameObject.SetActive (false);
		Player = GameObject.FindGameObjectWithTag ("Player");
		GetComponent<AudioSource>().Play();
		Player.gameObject.SetActive (true);
		// Default time limit; every level branch below replaces it.
		totalTime = 30;
		killed =0;
		showAds = true;
		if(MenuManager.LevelNo == 1)
		{
			Player.transform.position = PlayerStartPoints[0].transform.position;
			Player.transform.rotation = PlayerStartPoints[0].transform.rotation;
			totalTime = 50;
			// Levels 1 to 4 place standing deer at slices of spawnpoints: indices 0 to 2, then 3
			// to 5, then 3 to 7, then 8 to 12, so spawnpoints needs at least 13 entries.
			for (int i = 0; i < spawnpoints.Length; i++) {
				if(i<3){
				Instantiate (BuckL1, spawnpoints [i].transform.position,spawnpoints[i].transform.rotation);
				}
			}
		}
		else if(MenuManager.LevelNo == 2)
		{
			Player.transform.position = PlayerStartPoints[1].transform.position;
			Player.transform.rotation = PlayerStartPoints[1].transform.rotation;
			totalTime = 50;
			for (int i = 0; i < spawnpoints.Length; i++) {
				if(i>2 && i <6){
					Instantiate (BuckL1, spawnpoints [i].transform.position,spawnpoints[i].transform.rotation);
				}
			}
		}
		else if(MenuManager.LevelNo == 3)
		{
			Player.transform.position = PlayerStartPoints[2].transform.position;
			Player.transform.rotation = PlayerStartPoints[2].transform.rotation;
			totalTime = 70;
			for (int i = 0; i < spawnpoints.Length; i++) {
				if(i>2 && i <8){
					Instantiate (BuckL1, spawnpoints [i].transform.position,spawnpoints[i].transform.rotation);
				}
			}
		}
		else if(MenuManager.LevelNo == 4)
		{
			Player.transform.position = PlayerStartPoints[3].transform.position;
			Player.transform.rotation = PlayerStartPoints[3].transform.rotation;
			totalTime = 60;
			for (int i = 0; i < spawnpoints.Length; i++) {
				if(i>7 && i <13){
					Instantiate (BuckL1, spawnpoints [i].transform.position,spawnpoints[i].transform.rotation);
				}
			}
		}
		else if(MenuManager.LevelNo == 5)
		{
			BuckWalking = (GameObject) Resources.Load ("BuckWalk", typeof(GameObject));
			Player.transform.position = PlayerStartPoints[4].transform.position;
			Player.transform.rotation = PlayerStartPoints[4].transform.rotation;
			totalTime = 70;
			for (int i = 0; i < spawnpoints.Length; i++) {
				if(i>7 && i <13){
					Instantiate (BuckWalking, spawnpoints [i].transform.position,spawnpoints[i].transform.rotation);
				}
			}
		}
		else if(MenuManager.LevelNo == 6)
		{
			BuckWalking = (GameObject) Resources.Load ("BuckWalk", typeof(GameObject));
			Player.transform.position = PlayerStartPoints[0].transform.position;
			Player.transform.rotation = PlayerStartPoints[0].transform.rotation;
			totalTime = 80;
			for (int i = 0; i < spawnpoints.Length; i++) {
				// Level 6 places both a standing and a walking deer at each of the first three
				// points, six deer in all.
				if(i<3){
					Instantiate (BuckL1, spawnpoints [i].transform.position,spawnpoints[i].transform.rotation);
					Instantiate (BuckWalking, spawnpoints [i].transform.position,spawnpoints[i].transform.rotation);
				}
			}
		}
		else if(MenuManager.LevelNo == 7)
		{
			// Levels 7 to 10 spawn nothing here; they only load the running prefab and set the
			// kill target, and Update spawns at spawnpoints[13], so that entry must exist.
			Player.transform.position = PlayerStartPoints[1].transform.position;
			Player.transform.rotation = PlayerStartPoints[1].transform.rotation;
			BuckWalking = (GameObject) Resources.Load ("BuckRunning", typeof(GameObject));
			totalTime = 300;
			NoOfDeer = 10;
		}
		else if(MenuManager.LevelNo == 8)
		{
			Player.transform.position = PlayerStartPoints[5].transform.position;
			Player.transform.rotation = PlayerStartPoints[5].transform.rotation;
			totalTime = 320;
			BuckWalking = (GameObject) Resources.Load ("BuckRunning", typeof(GameObject));
			NoOfDeer = 15;
		}
		else if(MenuManager.LevelNo == 9)
		{
			Player.transform.position = PlayerStartPoints[6].transform.position;
			Player.transform.rotation = PlayerStartPoints[6].transform.rotation;
			totalTime = 350;
			BuckWalking = (GameObject) Resources.Load ("BuckRunning", typeof(GameObject));
			NoOfDeer = 16;
		}
		else if(MenuManager.LevelNo == 10)
		{
			Player.transform.position = PlayerStartPoints[5].transform.position;
			Player.transform.rotation = PlayerStartPoints[5].transform.rotation;
			BuckWalking = (GameObject) Resources.Load ("BuckRunning", typeof(GameObject));
			NoOfDeer = 20;
			totalTime = 350;
		}
		// Instantiated objects can be found at once, so this count includes the deer just spawned
		// when their prefabs carry the Enemy tag.
		Deers = GameObject.FindGameObjectsWithTag ("Enemy");
		totaldeer = Deers.Length;
	}

	
	// Update is called once per frame
	void Update () {
	/// sound set
		if (PlayerPrefs.GetString("MusicOn") == "True") {
			// MusicOn is stored as the string True or False; any other value, including a missing
			// key, leaves the volume unchanged.
			GetComponent<AudioSource>().volume = 1;
				} 
				
		else if(PlayerPrefs.GetString("MusicOn") == "False") {
			GetComponent<AudioSource>().volume = 0;
				}
		/// sound set
		if (GamePlay.activeInHierarchy) {
			// Subtraction stops once the time falls below zero, so it ends at most one frame's
			// worth under zero.
			if(totalTime >=0)
							{
							totalTime-=Time.deltaTime;
							}
			// For example, 75.4 seconds gives minutes 1 and sec 15.4, shown as 01:15.
			float minutes = Mathf.Floor(totalTime/60);
			float sec = totalTime %60;
	
			timeText.text = string.Format("{0:00}:{1:00}",minutes,sec );
			if(totalTime <5){
				timeText.color = Color.red;
			}
			// DeerRemain is refreshed only while GamePlay is active, so after a pause or the end
			// of the level it keeps its last value.
			Deers=GameObject.FindGameObjectsWithTag("Enemy");
			DeerRemain = Deers.Length ;
		}
		// Levels 1 to 6 are won by clearing every Enemy-tagged object before time runs out, and
		// lost when time is up with any left.
		if (MenuManager.LevelNo < 7) {
						if (totalTime <= 0 && DeerRemain >0 ) {
								Player.gameObject.SetActive (false);
				this.OnGameOver ();
						} else if (totalTime > 0 && DeerRemain == 0) {
				this.OnComplet ();
								// Each win sets the key for the next level to 1; for example,
								// finishing level 3 writes L4.
								if (MenuManager.LevelNo == 1) {
										PlayerPrefs.SetInt ("L2", 1);
								} else if (MenuManager.LevelNo == 2) {
										PlayerPrefs.SetInt ("L3", 1);
								}
								else if (MenuManager.LevelNo == 3) {
					PlayerPrefs.SetInt ("L4", 1);
								}
								else if (MenuManager.LevelNo == 4) {
					PlayerPrefs.SetInt ("L5", 1);
								}
								else if (MenuManager.LevelNo == 5) {
					PlayerPrefs.SetInt ("L6", 1);
								}
								else if (MenuManager.LevelNo == 6) {
					PlayerPrefs.SetInt ("L7", 1);
								}
								Player.gameObject.SetActive (false);
						}
			// Shows remaining against starting count, for example (2/3).
			totalDeerText.text = string.Format("({0:0}/{1:0})",DeerRemain,totaldeer);
				} else if (MenuManager.LevelNo >= 7) {
					// One running deer appears at spawnpoints[13] every four seconds while
					// deerspawned has not passed NoOfDeer; counter resets after each spawn.
					if (deerspawned <= NoOfDeer) {
					float timeToSpawn = 4;
					counter += Time.deltaTime;
					if (timeToSpawn < counter) {
							Instantiate (BuckWalking, spawnpoints [13].transform.position,spawnpoints[13].transform.rotation);
								deerspawned ++;
							counter = 0;
										}
									}
					// A win needs killed to equal NoOfDeer while time is left; level 10 writes no
					// unlock key.
					if (totalTime <= 0  && killed <NoOfDeer) {
							Player.gameObject.SetActive (false);
						this.OnGameOver ();
				} else if (totalTime > 0  && killed == NoOfDeer) {
						this.OnComplet ();
						if(MenuManager.LevelNo == 7)
						{
							PlayerPrefs.SetInt("L8",1);
						}
						else if(MenuManager.LevelNo == 8)
						{
							PlayerPrefs.SetInt("L9",1);
						}
						else if(MenuManager.LevelNo == 9)
						{
							PlayerPrefs.SetInt("L10",1);
						}
						Player.gameObject.SetActive (false);
					}
						// Shows kills against the target, for example (3/10) on level 7.
						totalDeerText.text = string.Format("({0:0}/{1:0})",killed,NoOfDeer);
				
				}
	}
	/// all method are used for buttons 
	public void OnPause(){
		// Ads are requested only on the first pause since the last resume.
		if(showAds)
		{
			if(PlayerPrefs.GetInt ("removeads") == 0){
				AdsManager.Instance.LevelPauseddd ();
				AdsManager.Instance.nativeaddLarge();
				AdsManager.Instance.nativeaddsmall();
			}
			showAds =false;
		}
		Loading.gameObject.SetActive (false);
		GamePlay.gameObject.SetActive (false);
		Pauseed.gameObject.SetActive (true);
		Complet.gameObject.SetActive (false);
		GameOver.gameObject.SetActive (false);
		Player.gameObject.SetActive (false);
	}
	/// <summary>
	/// Resuming re-arms showAds and removes the native ads shown while paused.
	/// </summary>
	public void OnResume(){
		showAds=true;
		Loading.gameObject.SetActive (false);
		GamePlay.gameObject.SetActive (true);
		Player.gameObject.SetActive (true);
		Pauseed.gameObject.SetActive (false);
		Complet.gameObject.SetActive (false);
		GameOver.gameObject.SetActive (false);
		if(PlayerPrefs.GetInt ("removeads") == 0){
			AdsManager.Instance.NativeaSmalldestroy();
			AdsManager.Instance.Nativealargedestroy();
			
		}
	}
	public void OnGameOver(){
		if(showAds)
		{
			if(PlayerPrefs.GetInt ("removeads") == 0){
				AdsManager.Instance.LevelFailleddd ();
				AdsManager.Instance.nativeaddLarge();
				AdsManager.Instance.nativeaddsmall();
			}
			showAds =false;
		}
		Loading.gameObject.SetActive (false);
		GamePlay.gameObject.SetActive (false);
		Pauseed.gameObject.SetActive (false);
		Complet.gameObject.SetActive (false);
		GameOver.gameObject.SetActive (true);
		Player.gameObject.SetActive (false);
	}
	public void OnComplet(){
		if(showAds)
		{
			if(PlayerPrefs.GetInt ("removeads") == 0){
				AdsManager.Instance.LevelCompleteee ();
				AdsManager.Instance.nativeaddLarge();
				AdsManager.Instance.nativeaddsmall();
			}
			showAds =false;
		}
		Loading.gameObject.SetActive (false);
		GamePlay.gameObject.SetActive (false);
		Pauseed.gameObject.SetActive (false);
		Complet.gameObject.SetActive (true);
		GameOver.gameObject.SetActive (false);
		Player.gameObject.SetActive (false);
	}
	/// <summary>
	/// The Loading panel stays on while the scene loads asynchronously.
	/// </summary>
	public void Inventory(){
		Loading.gameObject.SetActive (true);
		SceneManager.LoadSceneAsync ("Inventory");
		if(PlayerPrefs.GetInt ("removeads") == 0){
			AdsManager.Instance.Nativealargedestroy();
		}
	}
	public void Menu(){
		Loading.gameObject.SetActive (true);
		SceneManager.LoadSceneAsync ("Menu");
		if(PlayerPrefs.GetInt ("removeads") == 0){
			AdsManager.Instance.Nativealargedestroy ();
			AdsManager.Instance.NativeaSmalldestroy ();
			
		}
	}
	/// <summary>
	/// These three open external store pages.
	/// </summary>
	public void Rate(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.sampleapps.deer.hunting.arena2015.sniper.shooting3d");
	}
	public void LionHuner(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.sampleapps.lion.real.shooting.hunting.action.attack3d");
	}
	public void SWATCommando(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.sampleapps.SWAT.frontline.shooter.battlefield");
	}
	/// <summary>
	/// Reloading the active scene makes the new GameManager's Start rebuild the same level from the
	/// unchanged LevelNo.
	/// </summary>
	public void Restart(){
		Loading.gameObject.SetActive (true);
		SceneManager.LoadScene (SceneManager.GetActiveScene().name);
		if(PlayerPrefs.GetInt ("removeads") == 0){
			AdsManager.Instance.Nativealargedestroy();
			AdsManager.Instance.NativeaSmalldestroy();
		}
	}
	public void Next(){
		Loading.gameObject.SetActive (true);
		// The static LevelNo survives the reload, so Start sets up the next level; for example, 4
		// becomes 5.
		MenuManager.LevelNo = MenuManager.LevelNo +1;
		SceneManager.LoadScene (SceneManager.GetActiveScene().name);
		if(PlayerPrefs.GetInt ("removeads") == 0){
			AdsManager.Instance.Nativealargedestroy ();
			AdsManager.Instance.NativeaSmalldestroy ();
			
		}
	}
	///all method are used for buttons 
}
