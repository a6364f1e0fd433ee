using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests
{
	static GameManager Level (int level)
	{
		Program.Register ();
		PlayerPrefs.values.Clear ();
		MenuManager.LevelNo = level;
		SceneManager.LoadScene ("GamePlay");
		PlayerLoop.Frame (0.1f);
		return GameObject.Find ("GameManager").GetComponent<GameManager> ();
	}

	[Fact]
	public void HuntingLevelStarts ()
	{
		var game = Level (1);
		Assert.Equal (3, GameObject.FindGameObjectsWithTag ("Enemy").Length);
		Assert.Equal ("00:50", game.timeText.text);
		Assert.Equal (game.PlayerStartPoints [0].transform.position, game.Player.transform.position);
	}
}
