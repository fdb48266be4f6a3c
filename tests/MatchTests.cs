using System.Linq;
using UnityEngine;
using Xunit;

public class MatchTests
{
	// Cells are given as column, row pairs. The first clicked gem's colour is of the run's group
	// and lines up with the run's cells once it stands in the second clicked gem's cell; the second
	// gem's colour is of another group, and so are the cells in apart, and every other cell is of a
	// third group. The first gem's cell is checked again after its random refill: apart keeps that
	// check from lining up three.
	[Theory]
	[InlineData(3, 1, new[] { 0, 1, 0, 0 }, new[] { 1, 0, 2, 0 }, new[] { 2, 1 }, new[] { 0, 1, 1, 0, 2, 0 })] // a row, by yatay_sorgu
	[InlineData(3, 2, new[] { 1, 1, 0, 1 }, new[] { 0, 0, 0, 2 }, new[] { 1, 2 }, new[] { 1, 1, 0, 0, 0, 2 })] // a column, by dikey_sorgu
	[InlineData(5, 5, new[] { 0, 1, 0, 0 }, new[] { 1, 0, 2, 0 }, new[] { 2, 1 }, new[] { 0, 1, 1, 0, 2, 0 })] // a row of group 5
	[InlineData(3, 1, new[] { 0, 1, 0, 0 }, new[] { 1, 0 }, new[] { 2, 1 }, new int[0])]                       // only two
	public void A_swap_that_lines_up_three_of_one_group_clears_them_scores_and_refills(int n, int group, int[] clicks, int[] run, int[] apart, int[] cleared)
	{
		Board board = Play.Start(n);
		int other = group == 1 ? 2 : 1, rest = Enumerable.Range(1, 3).First(g => g != group && g != other);
		int Cell(int[] cells, int k) => 6 * cells[2 * k + 1] + cells[2 * k];
		for (int i = 0; i < 36; i++)
			board.kullan[i] = board.Groups()[rest - 1][0];
		board.kullan[Cell(clicks, 0)] = board.Groups()[group - 1][0];
		board.kullan[Cell(clicks, 1)] = board.Groups()[other - 1][0];
		board.kullan[Cell(apart, 0)] = board.Groups()[other - 1][1];
		for (int k = 0; k < run.Length / 2; k++)
			board.kullan[Cell(run, k)] = board.Groups()[group - 1][1];
		Gem[] gone = Enumerable.Range(0, cleared.Length / 2).Select(k => board.gems[Cell(cleared, k)]).ToArray();

		Program.Command("click " + clicks[0] + " " + clicks[1]);
		int score = board.score + gone.Length * (int)board.times / 10, made = board.gems.Count + gone.Length;
		Program.Command("click " + clicks[2] + " " + clicks[3]);

		Assert.Equal(score, board.score);
		Assert.Contains("Kume " + group + ":" + (10 - gone.Length), Engine.Labels);
		Assert.Equal(made, board.gems.Count);
		Assert.Equal(36 - gone.Length, board.gems.Take(36).Count(gem => Engine.Objects.Contains(gem.gameObject)));
		Assert.All(gone, gem => Assert.DoesNotContain(gem.gameObject, Engine.Objects));
		Assert.DoesNotContain(Engine.Objects.Select(o => o.GetComponent<Gem>()).Where(gem => gem != null).SelectMany(gem => gem.Neighbors), gone.Contains);
		for (int k = 0; k < gone.Length; k++)
			Assert.Contains(board.Groups(), g => g.Contains(board.kullan[Cell(cleared, k)]));
	}
}
