/*
 * Tests the game scripts end to end through the stub engine and Program's helpers. Each test loads
 * a scene, steps 0.1-second frames, and checks object state, PlayerPrefs and console output. Every
 * test instance registers the prefabs again, clears the prefs, and points Console at its own
 * writer, so ad calls, gizmos and opened links are read back as text. Tests run one at a time
 * because the object list, the scene state and the prefs are static.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests
{
	StringWriter output = new StringWriter ();

	public GameTests ()
	{
		// Registration replaces the earlier builders and prefabs under the same keys, so running
		// it once per test is harmless.
		Program.Register ();
		PlayerPrefs.values.Clear ();
		Console.SetOut (output);
	}

	/// <summary>
	/// Returns the GameManager of the first object built, which the GamePlay builder creates first.
	/// </summary>
	static GameManager Level (int level)
	{
		MenuManager.LevelNo = level;
		return Load ("GamePlay").GetComponent<GameManager> ();
	}

	/// <summary>
	/// One frame runs the builder and then every new script's Awake, Start, Update and LateUpdate.
	/// </summary>
	static GameObject Load (string scene)
	{
		SceneManager.LoadScene (scene);
		PlayerLoop.Frame (0.1f);
		return PlayerLoop.objects.FirstOrDefault ();
	}

	/// <summary>
	/// Checks done before each frame and stops early once it holds. The result is the last check,
	/// so Until(f, 60) steps at most about 600 frames.
	/// </summary>
	static bool Until (Func<bool> done, float seconds)
	{
		for (float t = 0; t < seconds && !done (); t += 0.1f)
			PlayerLoop.Frame (0.1f);
		return done ();
	}

	/// <summary>
	/// Destroyed objects leave the object list, while deactivated ones stay in it.
	/// </summary>
	static bool Present (GameObject o)
	{
		return PlayerLoop.objects.Contains (o);
	}

	/// <summary>
	/// Counts whole lines matching what the ads stub writes for that call.
	/// </summary>
	int Ads (string call)
	{
		return output.ToString ().Split ('\n').Count (l => l.Trim () == "ad: " + call);
	}

	/// <summary>
	/// The columns are: level, index of the expected start point, starting time in seconds, number
	/// of enemies, and how many of them are walking deer.
	/// </summary>
	[Theory]
	[InlineData (1, 0, 50, 3, 0)]
	[InlineData (2, 1, 50, 3, 0)]
	[InlineData (3, 2, 70, 5, 0)]
	[InlineData (4, 3, 60, 5, 0)]
	[InlineData (5, 4, 70, 5, 5)]
	[InlineData (6, 0, 80, 6, 3)]
	[InlineData (7, 1, 300, 0, 0)]
	[InlineData (8, 5, 320, 0, 0)]
	[InlineData (9, 6, 350, 0, 0)]
	[InlineData (10, 5, 350, 0, 0)]
	public void HuntingLevelStarts (int level, int start, float time, int deer, int walking)
	{
		var game = Level (level);
		Assert.Equal (game.PlayerStartPoints [start].transform.position, game.Player.transform.position);
		// One 0.1-second frame has already run inside Level.
		Assert.Equal (time - 0.1f, game.totalTime, 3);
		var enemies = GameObject.FindGameObjectsWithTag ("Enemy");
		Assert.Equal (deer, enemies.Length);
		// Walking deer are those with a Buck component, from the BuckWalk prefab.
		Assert.Equal (walking, enemies.Count (e => e.GetComponent<Buck> () != null));
	}

	[Fact]
	public void HudShowsTimeAndDeer ()
	{
		var game = Level (1);
		Assert.Equal ("00:50", game.timeText.text);
		// One of level 1's three deer is shot, so the counter reads (2/3).
		Program.Hit ();
		Program.Wait (3);
		Assert.Equal ("00:47", game.timeText.text);
		Assert.Equal ("(2/3)", game.totalDeerText.text);
		Assert.NotEqual (Color.red, game.timeText.color);
		// After 45 seconds in total, 00:05 remains and the time turns red.
		Program.Wait (42);
		Assert.Equal ("00:05", game.timeText.text);
		Assert.Equal (Color.red, game.timeText.color);
	}

	[Fact]
	public void ShootingAllDeerCompletesTheLevel ()
	{
		var game = Level (1);
		// Three hits kill all three level-1 deer; completion unlocks L2 and shows the complete ad
		// once.
		Program.Hit ();
		Program.Hit ();
		Program.Hit ();
		Program.Wait (5);
		Assert.True (game.Complet.activeSelf);
		Assert.False (game.Player.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("L2"));
		Assert.Equal (1, Ads ("LevelCompleteee"));
	}

	[Fact]
	public void TimeUpIsGameOver ()
	{
		var game = Level (1);
		// Outlasts the 50-second limit of level 1.
		Program.Wait (51);
		Assert.True (game.GameOver.activeSelf);
		Assert.False (game.Player.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("L2"));
	}

	[Fact]
	public void RunningDeerSpawnAndCountKills ()
	{
		// Level 7 starts with no deer; the first appears after about 4.1 s at the last spawnpoint,
		// Spawnpoint14 at (65, 0, 30).
		var game = Level (7);
		Program.Wait (4.1f);
		var deer = GameObject.FindGameObjectsWithTag ("Enemy").Single ();
		Assert.True (Vector3.Distance (game.spawnpoints [13].transform.position, deer.transform.position) < 0.1f);
		Program.Wait (4);
		Assert.Equal (2, GameObject.FindGameObjectsWithTag ("Enemy").Length);
		Program.Hit ();
		// The killed deer is counted at once but stays in the list for between 2.8 and 3.2
		// seconds.
		Program.Wait (2.8f);
		Assert.Equal (1, game.killed);
		Assert.True (Present (deer));
		Program.Wait (0.4f);
		Assert.False (Present (deer));
		// Hits once per frame, for up to 100 seconds, until the level completes.
		Assert.True (Until (() => { Program.Hit (); return game.Complet.activeSelf; }, 100));
		Assert.Equal (game.NoOfDeer, game.killed);
		Assert.Equal (1, PlayerPrefs.GetInt ("L8"));
	}

	[Fact]
	public void PauseStopsAndResumeRestarts ()
	{
		var game = Level (1);
		// Click calls the pause handler directly, as a button would.
		Program.Click ("GameManager", "OnPause");
		var time = game.totalTime;
		Program.Wait (1);
		Assert.True (game.Pauseed.activeSelf);
		Assert.False (game.GamePlay.activeSelf);
		Assert.False (game.Player.activeSelf);
		// The remaining time does not run down while paused.
		Assert.Equal (time, game.totalTime);
		Program.Click ("GameManager", "OnResume");
		Program.Wait (1);
		Assert.False (game.Pauseed.activeSelf);
		Assert.True (game.GamePlay.activeSelf && game.Player.activeSelf);
		Assert.True (game.totalTime < time - 0.9f);
	}

	[Fact]
	public void ButtonsLoadScenes ()
	{
		Level (1);
		// Next raises the level to 2, which starts at start point 1.
		Program.Click ("GameManager", "Next");
		var game = Load ("GamePlay").GetComponent<GameManager> ();
		Assert.Equal (2, MenuManager.LevelNo);
		Assert.Equal (game.PlayerStartPoints [1].transform.position, game.Player.transform.position);
		Program.Wait (5);
		Program.Click ("GameManager", "Restart");
		PlayerLoop.Frame (0.1f);
		game = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		// Restart reloads the same level, and one frame has run since.
		Assert.Equal (49.9f, game.totalTime, 3);
		Assert.Equal (2, MenuManager.LevelNo);
		// Loads level 1 fresh for each button, because the previous click leaves the GamePlay
		// scene.
		foreach (var scene in new [] { "Menu", "Inventory" }) {
			Level (1);
			Program.Click ("GameManager", scene);
			PlayerLoop.Frame (0.1f);
			Assert.Equal (scene, SceneManager.GetActiveScene ().name);
		}
	}

	[Fact]
	public void RateOpensTheStorePage ()
	{
		Level (1);
		Program.Click ("GameManager", "Rate");
		// The Rate button's store link is written by the OpenURL stub.
		Assert.Contains ("open: https://play.google.com/store/apps/details?id=com.sampleapps.deer.hunting.arena2015.sniper.shooting3d", output.ToString ());
	}

	[Fact]
	public void MusicSettingSetsVolume ()
	{
		var audio = Level (1).GetComponent<AudioSource> ();
		// The volume follows the MusicOn pref within one frame.
		PlayerPrefs.SetString ("MusicOn", "False");
		PlayerLoop.Frame (0.1f);
		Assert.Equal (0, audio.volume);
		PlayerPrefs.SetString ("MusicOn", "True");
		PlayerLoop.Frame (0.1f);
		Assert.Equal (1, audio.volume);
	}

	[Fact]
	public void ShotStandingDeerDiesAndGoes ()
	{
		Level (1);
		var deer = GameObject.FindGameObjectWithTag ("Enemy");
		Program.Hit ();
		Program.Wait (2.5f);
		// The die flag is set, and the body is removed between 2.5 and 2.8 seconds after the hit.
		Assert.True (deer.GetComponent<Animator> ().GetBool ("die"));
		Assert.True (Present (deer));
		Program.Wait (0.3f);
		Assert.False (Present (deer));
	}

	[Fact]
	public void WalkingDeerFollowsWaypointsUntilShot ()
	{
		// Level 5 has five walking deer; the first one found must reach Way1 and then Way2, each
		// within 2 units.
		Level (5);
		var deer = GameObject.FindGameObjectWithTag ("Enemy");
		Assert.True (Until (() => Vector3.Distance (GameObject.Find ("Way1").transform.position, deer.transform.position) < 2, 60));
		Assert.True (Until (() => Vector3.Distance (GameObject.Find ("Way2").transform.position, deer.transform.position) < 2, 60));
		Program.Hit ();
		// After this frame the shot deer must not move again.
		PlayerLoop.Frame (0.1f);
		var position = deer.transform.position;
		Program.Wait (2.7f);
		Assert.Equal (position, deer.transform.position);
		Assert.True (deer.GetComponent<Animator> ().GetBool ("dead"));
		Assert.True (deer.GetComponent<Rigidbody> ().isKinematic);
		Assert.True (Present (deer));
		Program.Wait (0.4f);
		Assert.False (Present (deer));
	}

	[Fact]
	public void ChosenGunStays ()
	{
		var shop = Load ("Inventory").GetComponent<Inventroy> ();
		// The chosen gun must survive a trip to Menu and back, so it is kept outside the scene
		// objects.
		Program.Click ("Inventory", "EquipG3");
		PlayerLoop.Frame (0.1f);
		Load ("Menu");
		shop = Load ("Inventory").GetComponent<Inventroy> ();
		Assert.Equal (new [] { false, false, true, false }, new [] { shop.G1, shop.G2, shop.G3, shop.G4 }.Select (g => g.activeSelf));
		Program.Click ("Inventory", "Menu");
		PlayerLoop.Frame (0.1f);
		Assert.Equal ("Menu", SceneManager.GetActiveScene ().name);
	}

	/// <summary>
	/// The columns are: level, expected enemy total, and whether the tank, the patrolling
	/// helicopter and the commando helicopter are active.
	/// </summary>
	[Theory]
	[InlineData (0, 21, true, true, true)]
	[InlineData (1, 12, false, false, false)]
	[InlineData (5, 19, true, true, true)]
	public void CommandoLevelSetsEnemies (int level, int total, bool tank, bool patrol, bool commando)
	{
		MenuManager.LevelNo = level;
		var mode = Load ("Commando").GetComponent<CommandoManager> ();
		Assert.Equal ("0 / " + total, mode.totalEnemyText.text);
		Assert.Equal (new [] { tank, patrol, commando }, new [] { mode.Tank, mode.HeliCopterPAtroling, mode.CommandoHeliCompter }.Select (g => g.activeSelf));
		Program.Wait (10.1f);
		// After 10.1 seconds at least one clone of each soldier prefab must exist, each placed
		// exactly on one of its spawn points.
		var standing = GameObject.Find ("StandingSoldier(Clone)").transform.position;
		var patroling = GameObject.Find ("SoldierPatroling(Clone)").transform.position;
		Assert.Contains (mode.StandingSpawn, s => s.transform.position.Equals (standing));
		Assert.Contains (mode.SoldierSpawn, s => s.transform.position.Equals (patroling));
	}

	[Fact]
	public void CameraFollowsPlayer ()
	{
		var player = Level (1).Player.transform;
		var camera = GameObject.Find ("Main Camera").transform;
		// The goal is the point 3 up and 6 behind the player, matching the camera's height and
		// distance.
		var goal = player.TransformPoint (0, 3, -6);
		var far = Vector3.Distance (goal, camera.position);
		Program.Wait (3);
		// The camera must close all but a fiftieth of its starting gap within 3 seconds.
		Assert.True (Vector3.Distance (goal, camera.position) < far / 50);
		var toPlayer = player.position - camera.position;
		var forward = camera.rotation * new Vector3 (0, 0, 1);
		// The camera's forward vector must point at the player within 0.05.
		Assert.True (Vector3.Distance (forward, toPlayer * (1 / Vector3.Distance (toPlayer, new Vector3 ()))) < 0.05f);
	}

	[Fact]
	public void GizmosMarkSpawnpoints ()
	{
		var game = Level (1);
		PlayerLoop.DrawGizmos ();
		foreach (var point in game.spawnpoints)
			Assert.Contains ("gizmo: sphere at " + point.transform.position + ", radius 1, " + Color.red, output.ToString ());
	}

	[Fact]
	public void AnimationIdsAreHashesOfTheirNames ()
	{
		Level (1);
		var ids = GameObject.FindGameObjectWithTag ("Enemy").GetComponent<HashIdsAnim> ();
		// Only fields declared on HashIdsAnim itself are checked, not inherited ones.
		foreach (var field in typeof (HashIdsAnim).GetFields ().Where (f => f.DeclaringType == typeof (HashIdsAnim)))
			Assert.Equal (Animator.StringToHash (field.Name), field.GetValue (ids));
	}

	[Fact]
	public void RemovedAdsStayOff ()
	{
		// With removeads set, no ad line may appear through pause, resume or completion.
		PlayerPrefs.SetInt ("removeads", 1);
		Level (1);
		Program.Click ("GameManager", "OnPause");
		Program.Click ("GameManager", "OnResume");
		Program.Hit ();
		Program.Hit ();
		Program.Hit ();
		Program.Wait (5);
		Assert.True (GameObject.Find ("Complet").activeSelf);
		Assert.DoesNotContain ("ad:", output.ToString ());
	}
}
