/*
 * Holds the level number in a static field, so it outlives scene loads.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour {
	public static int LevelNo;
}
