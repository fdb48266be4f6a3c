/*
 * Checks the HUD labels, the menu button's scene loading and the painting of one gem.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreenTests
{
	[Theory]
	[InlineData(3)]
	[InlineData(5)]
	public void Hud_shows_score_group_counters_and_whole_minutes_and_seconds_left(int n)
	{
		Play.Start(n);
		// With the one frame from Play.Start, 10.48 seconds rounds to 524 more frames, about 10.5
		// seconds of play in all.
		Engine.Run(10.48f);
		string[] expected = new[] { "Puan :0" }.Concat(Enumerable.Range(1, n).Select(k => "Kume " + k + ":10")).Append("Sure:28:49").ToArray();
		Assert.Equal(expected, Engine.Labels);
	}

	[Fact]
	public void The_menu_button_loads_the_named_scene_and_an_unknown_name_loads_nothing()
	{
		Scenes.Register(3);
		Application.LoadLevel("Menu");
		btn_click button = GameObject.Find("Button").GetComponent<btn_click>();
		GameObject[] menu = Engine.Objects.ToArray();

		// An unknown name is printed as an error, which Log captures, and the scene is left as it
		// was.
		Assert.Contains("Nowhere", Play.Log(() => button.Tikla("Nowhere")));
		Assert.Equal(menu, Engine.Objects);
		button.Tikla("Game");
		// One frame sends Start to the new scene's scripts; after it the board has 36 gems.
		Engine.Run(0);
		Assert.Null(GameObject.Find("Button"));
		Assert.Equal(36, GameObject.Find("Board").GetComponent<Board>().gems.Count);
	}

	[Fact]
	public void GemBoya_paints_the_given_gem_black_and_returns_its_index()
	{
		Board board = Play.Start();
		Assert.Equal(7, board.gemBoya(board.gems[7]));
		Assert.Equal(new Color(0, 0, 0, 1), board.gems[7].GetComponent<Renderer>().material.color);
		Assert.NotEqual(new Color(0, 0, 0, 1), board.gems[8].GetComponent<Renderer>().material.color);
	}
}
