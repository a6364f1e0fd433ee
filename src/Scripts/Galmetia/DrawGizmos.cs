/*
 * Marks this object's position in the Scene view with a red sphere.
 */
using UnityEngine;

public class DrawGizmos : MonoBehaviour {

    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawSphere(this.transform.position, 1.0f);
    }
}
