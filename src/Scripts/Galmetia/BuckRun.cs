/*
 * Uses the same waypoint loop as Buck, but always on the route Way71 to Way76. On death it also
 * adds one to GameManager.killed; countKill limits that to a single increment even though Dead
 * runs every frame while isDead stays true.
 */
using UnityEngine;

public class BuckRun : MonoBehaviour {
	Animator anim;
	NavMeshAgent agent;
	public bool isDead;
	int indexTarget;
	int counter;
	bool countKill ;
	// Use this for initialization
	void Start () {
		countKill = true;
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
		if (countKill) {
			GameObject.Find("GameManager").GetComponent<GameManager>().killed++;
			countKill= false;
		}
	}
	/// <summary>
	/// Within two units of a waypoint the index advances; after the sixth it resets to zero, so the
	/// deer keeps circling.
	/// </summary>
	void Walk(){
		GameObject [] way = new GameObject[6];
		for (int i = 0; i < way.Length; i++) {

			way [i] =GameObject.Find ("Way7"+(i+1));

			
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
