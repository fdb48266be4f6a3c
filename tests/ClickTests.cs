/*
 * Drives the Game scene with click commands and checks each gem's Neighbors list, how the
 * selection moves between clicks and the timed swap of two adjacent gems. Gems are indexed 6 × row
 * + column, so cell (2,2) is 14 and (3,2) is 15.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ClickTests
{
	static int[] Cells(Board board, System.Collections.Generic.IEnumerable<Gem> gems)
	{
		// Sorted indices let the asserts ignore the order of a Neighbors list.
		return gems.Select(gem => board.gems.IndexOf(gem)).OrderBy(i => i).ToArray();
	}

	// Gives every cell the colour of group 3, and the two given cells colours of groups 1 and 2,
	// so that swapping them lines nothing up.
	static void Fill(Board board, int first, int second)
	{
		for (int i = 0; i < board.kullan.Count; i++)
			board.kullan[i] = board.kume3[0];
		board.kullan[first] = board.kume1[0];
		board.kullan[second] = board.kume2[0];
	}

	[Fact]
	public void Each_gem_knows_the_gems_next_to_it_and_the_lists_follow_a_swap()
	{
		Board board = Play.Start();
		Engine.Run(.1f);
		// A corner has two neighbours, an edge cell three and an inner cell four, here 8, 13, 15
		// and 20.
		Assert.Equal(new[] { 1, 6 }, Cells(board, board.At(0, 0).Neighbors));
		Assert.Equal(new[] { 1, 3, 8 }, Cells(board, board.At(2, 0).Neighbors));
		Assert.Equal(new[] { 8, 13, 15, 20 }, Cells(board, board.At(2, 2).Neighbors));

		GameObject stone = new GameObject("Stone");
		stone.AddComponent<Collider>();
		// A box one cell left of (0,0), where that gem's left feeler reaches, must not join its
		// Neighbors list.
		stone.transform.position = Scenes.Cell(-1, 0);
		Engine.Run(.1f);
		Assert.Equal(new[] { 1, 6 }, Cells(board, board.At(0, 0).Neighbors));

		Gem moved = board.At(2, 2), other = board.At(3, 2);
		Fill(board, 14, 15);
		// Each click command runs swapRate plus 0.1 seconds of frames, so the swap of cells 14 and
		// 15 has finished before the lists are checked.
		Program.Command("click 2 2");
		Program.Command("click 3 2");
		// Now in cell 15, the moved gem's neighbours are the other gem and cells 9, 16 and 21.
		Assert.Equal(Cells(board, new[] { other, board.gems[9], board.gems[16], board.gems[21] }), Cells(board, moved.Neighbors));
		Assert.Equal(Cells(board, new[] { moved, board.gems[8], board.gems[13], board.gems[20] }), Cells(board, other.Neighbors));
	}

	[Fact]
	public void A_click_selects_the_same_gem_deselects_and_another_gem_takes_the_selection()
	{
		Board board = Play.Start();
		Engine.Run(.1f);
		Gem gem = board.At(1, 2), far = board.At(4, 4);
		board.kullan[13] = board.kume2[0];
		board.kullan[28] = board.kume3[0];

		string log = Play.Log(() => Program.Command("click 1 2"));
		Assert.True(gem.Selector.activeSelf);
		Assert.Contains("kume2\n", log);
		log = Play.Log(() => Program.Command("click 1 2"));
		Assert.False(gem.Selector.activeSelf);
		Assert.DoesNotContain("kume", log);
		log = Play.Log(() => Program.Command("click 1 2"));
		Assert.True(gem.Selector.activeSelf);
		Assert.Contains("kume2\n", log);

		log = Play.Log(() => Program.Command("click 4 4"));
		Assert.Contains("kume3\n", log);
		Assert.False(gem.Selector.activeSelf);
		Assert.True(far.Selector.activeSelf);
		Assert.Same(far, board.lastgem);
	}

	[Fact]
	public void Clicking_a_neighbour_of_the_selected_gem_swaps_the_two_over_swapRate_seconds()
	{
		Board board = Play.Start();
		Fill(board, 7, 8);
		Engine.Run(3 * board.swapRate); // play time past swapRate, so a swap not timed from its click would jump
		Gem first = board.At(1, 1), second = board.At(2, 1);
		Vector3 from = first.transform.position, to = second.transform.position;

		Program.Command("click 1 1");
		// A bare click with no frames shows that the colours in kullan trade places at once,
		// before any movement.
		Engine.Click(Scenes.Cell(2, 1));
		Assert.Equal(new[] { board.kume2[0], board.kume1[0] }, new[] { board.kullan[7], board.kullan[8] });
		Engine.Run(board.swapRate / 2);
		// Halfway through swapRate both gems are between the two cells, at least 0.2 from each
		// end.
		Assert.InRange(first.transform.position.x, from.x + .2f, to.x - .2f);
		Assert.InRange(second.transform.position.x, from.x + .2f, to.x - .2f);
		Engine.Run(board.swapRate / 2 + .1f);
		Assert.True(Vector3.Distance(to, first.transform.position) < .001f);
		Assert.True(Vector3.Distance(from, second.transform.position) < .001f);
		Assert.False(first.Selector.activeSelf || second.Selector.activeSelf);
		Assert.Null(board.lastgem);
	}
}
