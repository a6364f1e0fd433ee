/*
 * Gun selection screen: the Equip buttons store a number in the static GunNo, and Update shows
 * whichever of the four gun objects matches it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Inventroy : MonoBehaviour {
	public GameObject G1;
	public GameObject G2;
	public GameObject G3;
	public GameObject G4;
	/// <summary>
	/// Static, so the choice outlives loading the Menu scene; its default is 0.
	/// </summary>
	public static int GunNo;
	// Use this for initialization
	void Start () {
		G1.gameObject.SetActive (true);
		G2.gameObject.SetActive (false);
		G3.gameObject.SetActive (false);
		G4.gameObject.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		// Values other than 1 to 4 change nothing, so with GunNo at 0 the first gun shown by Start
		// stays visible.
		if (GunNo == 1) {
			G1.gameObject.SetActive (true);
			G2.gameObject.SetActive (false);
			G3.gameObject.SetActive (false);
			G4.gameObject.SetActive (false);
		}
		else if(GunNo == 2){
			G1.gameObject.SetActive (false);
			G2.gameObject.SetActive (true);
			G3.gameObject.SetActive (false);
			G4.gameObject.SetActive (false);
		}
		else if(GunNo == 3){
			G1.gameObject.SetActive (false);
			G2.gameObject.SetActive (false);
			G3.gameObject.SetActive (true);
			G4.gameObject.SetActive (false);
		}
		else if(GunNo == 4){
			G1.gameObject.SetActive (false);
			G2.gameObject.SetActive (false);
			G3.gameObject.SetActive (false);
			G4.gameObject.SetActive (true);
		}
	}
	public void Menu(){
		SceneManager.LoadSceneAsync ("Menu");
	}
	public void EquipG1(){
		GunNo = 1;
			}
	public void EquipG2(){
		GunNo = 2;
	}
	public void EquipG3(){
		GunNo = 3;
	}
	public void EquipG4(){
		GunNo = 4;
	}
	/// <summary>
	/// Both open external store pages.
	/// </summary>
	public void RateUS(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.sampleapps.deer.hunting.arena2015.sniper.shooting3d");
	}
	public void More(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Apps");

	}
}
