using UnityEngine;

/// <summary>
/// Stationary deer. Once isDead is true it plays "die" and is removed 2.6 seconds later.
/// </summary>
public class BuckLevel1 : MonoBehaviour {
	Animator anim;
	public bool isDead ;
	// Use this for initialization
	void Start () {
		anim = GetComponent <Animator>();
		isDead = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (isDead) {
		
			anim.SetBool ("die",true);
			Destroy (gameObject,2.6f);
			
		}
	}
}
