/*
 * Walks a deer through six named waypoints with a NavMeshAgent, looping back to the first after
 * the last, until other code sets isDead. Once isDead is set, it stops the deer, plays the death
 * animation and destroys it three seconds later. Which waypoint names are used depends on
 * MenuManager.LevelNo (5, 6 or 7).
 */
using UnityEngine;

public class Buck : MonoBehaviour {
	Animator anim;
	NavMeshAgent agent;
	public bool isDead;
	int indexTarget;
	int counter;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator> ();
		agent = GetComponent <NavMeshAgent>();
	
	}
	
	// Update is called once per frame
	void Update () {
		if (!isDead) {
						Walk ();
				} else if (isDead) {
						Dead ();
				}
	}
	void Dead(){
		agent.speed = 0;
		GetComponent<Rigidbody> ().isKinematic = true;
		GetComponent<Animator> ().speed = 1.5f;
		anim.GetComponent<Animator> ().SetBool ("dead", true);
		
		Destroy (gameObject, 3f);
	}
	/// <summary>
	/// The waypoint list is looked up by name every frame; counter moves on to the next point once
	/// the deer is within two units of the current one.
	/// </summary>
	void Walk(){
		GameObject [] way = new GameObject[6];
		for (int i = 0; i < way.Length; i++) {
			if(MenuManager.LevelNo ==5){
		way [i] =GameObject.Find ("Way"+(i+1));
			}else if(MenuManager.LevelNo ==6){
				way [i] =GameObject.Find ("Waypoint"+(i+1));
			}else if(MenuManager.LevelNo ==7){
				way [i] =GameObject.Find ("Way7"+(i+1));
			}
		}
		float minDis = 2;
		GetComponent<Animator> ().speed = 0.5f;
		if (counter < way.Length) {
			if(Vector3.Distance(way[counter].transform.position,transform.position)< minDis)
			{
				counter++;
			}
			else{
				agent.SetDestination(way[counter].transform.position);
			agent.speed=0.5f;	
			}
		} else {
					counter=0;
				}
	}
}
