using UnityEngine;

public class CameraFollow : MonoBehaviour {
	public Transform cam;
	public float height;
	public float distance;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void LateUpdate () {
		transform.LookAt (cam);
		// The target is height up and distance along cam's local axes. Lerping by 2 * deltaTime
		// closes that share of the gap each frame, so the camera trails smoothly.
		Vector3 pos = cam.TransformPoint (0, height, distance);
		transform.position = Vector3.Lerp (transform.position, pos, 2 * Time.deltaTime);
	}
}
