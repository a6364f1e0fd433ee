/*
 * Runs the game scripts from the console against the stub engine, one simulated 0.1-second frame
 * at a time. Main registers prefabs and scene builders, loads the Menu scene, then reads commands
 * line by line and hands the words to Run. Any command that is unknown or malformed prints the
 * command list again. The scene builders create in code the objects and field links that
 * GameManager, Inventroy and CommandoManager read. Click and Hit reach script members by name
 * through reflection.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	const string Commands = "commands: level N | load SCENE | wait S | click OBJECT METHOD | hit | pref KEY VALUE | gizmos | show";

	public static void Main ()
	{
		Register ();
		SceneManager.LoadScene ("Menu");
		// LoadScene only records the request; the Menu builder runs at the start of this frame.
		PlayerLoop.Frame (0.1f);
		Console.WriteLine (Commands);
		string line;
		while ((line = Console.ReadLine ()) != null) {
			// RemoveEmptyEntries keeps repeated spaces from making empty words, and a blank line
			// is skipped.
			var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			if (!Run (words))
				Console.WriteLine (Commands);
		}
	}

	static bool Run (string[] words)
	{
		// Gives null when the command has no second word.
		var arg = words.ElementAtOrDefault (1);
		switch (words [0]) {
		case "level":
			// TryParse writes straight into the shared level number, and on failure it stores 0.
			// So "level x" resets the level to 0 and also prints the command list.
			return int.TryParse (arg, out MenuManager.LevelNo);
		case "load":
			if (arg != null)
				SceneManager.LoadScene (arg);
			return arg != null;
		case "wait":
			float seconds;
			if (!float.TryParse (arg, out seconds))
				return false;
			// Wait(4.1) runs 41 frames. Math.Round rounds halves to even, so Wait(0.25) runs 2
			// frames, not 3.
			Wait (seconds);
			return true;
		case "click":
			// Needs exactly an object name and a method name; extra words make the command
			// invalid.
			return words.Length == 3 && Click (arg, words [2]);
		case "hit":
			Hit ();
			return true;
		case "pref":
			if (words.Length != 3)
				return false;
			PlayerPrefs.SetString (arg, words [2]);
			return true;
		case "gizmos":
			PlayerLoop.DrawGizmos ();
			return true;
		case "show":
			Show ();
			return true;
		}
		return false;
	}

	public static void Wait (float seconds)
	{
		for (int i = 0; i < Math.Round (seconds * 10); i++)
			PlayerLoop.Frame (0.1f);
	}

	/// <summary>
	/// Looks only at active objects. It invokes, with no arguments, the first public method of that
	/// name found on any MonoBehaviour of the object, and returns false if the object or the method
	/// is missing.
	/// </summary>
	public static bool Click (string objectName, string method)
	{
		var target = GameObject.Find (objectName);
		if (target != null)
			foreach (var script in target.GetComponents<MonoBehaviour> ()) {
				var button = script.GetType ().GetMethod (method);
				if (button != null) {
					button.Invoke (script, null);
					return true;
				}
			}
		return false;
	}

	/// <summary>
	/// Marks at most one enemy as dead per call: the first script on an active Enemy-tagged object
	/// that has a public isDead field still false. Deer already dead are skipped, so repeated calls
	/// work through the herd.
	/// </summary>
	public static void Hit ()
	{
		foreach (var deer in GameObject.FindGameObjectsWithTag ("Enemy"))
			foreach (var script in deer.GetComponents<MonoBehaviour> ()) {
				var isDead = script.GetType ().GetField ("isDead");
				if (isDead != null && !(bool)isDead.GetValue (script)) {
					isDead.SetValue (script, true);
					return;
				}
			}
	}

	static void Show ()
	{
		Console.WriteLine ("scene {0}, level {1}", SceneManager.GetActiveScene ().name, MenuManager.LevelNo);
		Console.WriteLine ("active: " + string.Join (", ", PlayerLoop.Active ().Select (o => o.name)));
		foreach (var o in PlayerLoop.Active ()) {
			var text = o.GetComponent<Text> ();
			if (text != null)
				Console.WriteLine ("{0}: \"{1}\" {2}", o.name, text.text, text.color);
			// Positions are printed only for the player, enemies and the camera.
			if (o.tag == "Player" || o.tag == "Enemy" || o.GetComponent<CameraFollow> () != null)
				Console.WriteLine ("{0} at {1}", o.name, o.transform.position);
			var audio = o.GetComponent<AudioSource> ();
			if (audio != null)
				Console.WriteLine ("volume " + audio.volume);
		}
		// Lists every stored pref, including those set with the pref command.
		Console.WriteLine ("prefs: " + string.Join (", ", PlayerPrefs.values.Select (p => p.Key + "=" + p.Value)));
	}

	/// <summary>
	/// Must run before any scene loads, because the builders and the Resources prefabs are looked
	/// up by name. The Menu scene builds nothing.
	/// </summary>
	public static void Register ()
	{
		Prefab ("BuckL1", typeof (BuckLevel1), typeof (Animator), typeof (HashIdsAnim));
		Prefab ("BuckWalk", typeof (Buck), typeof (Animator), typeof (NavMeshAgent), typeof (Rigidbody));
		Prefab ("BuckRunning", typeof (BuckRun), typeof (Animator), typeof (NavMeshAgent), typeof (Rigidbody));
		Prefab ("StandingSoldier");
		Prefab ("SoldierPatroling");
		SceneManager.builders ["GamePlay"] = GamePlay;
		SceneManager.builders ["Inventory"] = Inventory;
		SceneManager.builders ["Commando"] = Commando;
		SceneManager.builders ["Menu"] = () => { };
	}

	static void Prefab (string name, params Type[] parts)
	{
		// Prefabs given components are tagged Enemy. StandingSoldier and SoldierPatroling keep the
		// default tag and have only a Transform.
		var prefab = new GameObject (name) { tag = parts.Length > 0 ? "Enemy" : "Untagged" };
		foreach (var part in parts)
			prefab.AddComponent (part);
		// Add also removes the prefab from the player loop, so the template itself never updates
		// or shows up in Find.
		Resources.Add (prefab);
	}

	static GameObject Point (string name, float x, float z)
	{
		var point = new GameObject (name);
		point.transform.position = new Vector3 (x, 0, z);
		return point;
	}

	static GameObject[] Points (string name, int count, float x, float z)
	{
		// Names run from 1 to count and step 5 along x from x + 5. Points("Spawnpoint", 14, -5,
		// 30) puts Spawnpoint1 at (0, 0, 30) and Spawnpoint14 at (65, 0, 30).
		return Enumerable.Range (1, count).Select (i => Point (name + i, x + 5 * i, z)).ToArray ();
	}

	static Text Label (string name)
	{
		return new GameObject (name).AddComponent<Text> ();
	}

	/// <summary>
	/// Runs after the loader has cleared all objects, so GameManager is the first object in the
	/// scene, which the tests rely on.
	/// </summary>
	public static void GamePlay ()
	{
		var game = new GameObject ("GameManager");
		game.AddComponent<AudioSource> ();
		var manager = game.AddComponent<GameManager> ();
		manager.spawnpoints = Points ("Spawnpoint", 14, -5, 30);
		foreach (var point in manager.spawnpoints)
			point.AddComponent<DrawGizmos> ();
		manager.PlayerStartPoints = Points ("PlayerStartPoint", 7, 0, -30);
		manager.Loading = new GameObject ("Loading");
		manager.GamePlay = new GameObject ("GamePlay");
		manager.Pauseed = new GameObject ("Pauseed");
		manager.GameOver = new GameObject ("GameOver");
		manager.Complet = new GameObject ("Complet");
		manager.Player = new GameObject ("Player") { tag = "Player" };
		manager.timeText = Label ("timeText");
		manager.totalDeerText = Label ("totalDeerText");
		manager.RemainDeerText = Label ("RemainDeerText");
		// The camera follows the Player transform, 3 units up and 6 behind.
		var camera = Point ("Main Camera", 0, 0).AddComponent<CameraFollow> ();
		camera.cam = manager.Player.transform;
		camera.height = 3;
		camera.distance = -6;
		// These points are only created; scripts find them by name.
		Points ("Way", 6, 40, 35);
		Points ("Waypoint", 6, 0, 35);
		Points ("Way7", 6, 65, 35);
	}

	public static void Inventory ()
	{
		var shop = new GameObject ("Inventory").AddComponent<Inventroy> ();
		shop.G1 = new GameObject ("G1");
		shop.G2 = new GameObject ("G2");
		shop.G3 = new GameObject ("G3");
		shop.G4 = new GameObject ("G4");
	}

	/// <summary>
	/// The soldier prefabs come from Resources, not from this builder.
	/// </summary>
	public static void Commando ()
	{
		var commando = new GameObject ("CommandoManager").AddComponent<CommandoManager> ();
		commando.Tank = new GameObject ("Tank");
		commando.HeliCopterPAtroling = new GameObject ("HeliCopterPAtroling");
		commando.CommandoHeliCompter = new GameObject ("CommandoHeliCompter");
		commando.totalEnemyText = Label ("totalEnemyText");
		Points ("Standposition", 10, 0, 50);
		Points ("SoldierSpawn", 3, 0, 60);
	}
}
