/*
 * Checks how a start groups the palette from Resources/renk.txt into n groups, writes them to
 * ssst.txt and deals the 36 grid cells from them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void Start_groups_the_palette_and_deals_the_grid_from_it()
	{
		Board board = null;
		string log = Play.Log(() => board = Play.Start(3));

		Assert.Contains("Eleman sayilari", log);
		Assert.Equal(36, board.kullan.Count);
		Assert.All(board.kullan, value => Assert.Contains(board.Groups(), group => group.Contains(value)));
		// Three groups give two '+' separator lines.
		Assert.Equal(2, File.ReadLines("ssst.txt").Count(line => line.StartsWith("+")));
		// Tagged gems are the 36 on the grid plus one for each grouped colour.
		Assert.Equal(36 + board.Groups().Sum(group => group.Count), Engine.Objects.Count(o => o.tag == "Gem"));
	}

	[Theory]
	[InlineData(3)]
	[InlineData(5)]
	public void Every_start_groups_each_palette_colour_once_and_writes_the_groups_to_ssst(int n)
	{
		// Each palette line is a hex colour with spaces between its bytes, stripped before
		// parsing.
		long[] palette = File.ReadLines(Path.Combine(AppContext.BaseDirectory, "Resources", "renk.txt"))
			.Select(line => Convert.ToInt64(line.Replace(" ", ""), 16)).ToArray();
		// Repeated because starts can take different centres.
		for (int run = 0; run < 50; run++)
		{
			Board board = null;
			string log = Play.Log(() => board = Play.Start(n));
			Assert.DoesNotContain("Exception", log);

			// Sorted, the grouped values equal the palette, so every colour is in exactly one
			// group and none is lost or doubled.
			Assert.Equal(palette.OrderBy(v => v), board.Groups().SelectMany(group => group).OrderBy(v => v));
			// Lines before the first '+' form block 0; each '+' opens the next group's block.
			var blocks = new List<List<string>> { new List<string>() };
			foreach (string line in File.ReadLines("ssst.txt"))
				if (line.StartsWith("+"))
					blocks.Add(new List<string>());
				else
					blocks[blocks.Count - 1].Add(line);
			Assert.Equal(board.Groups().Select(group => group.Select(v => v.ToString("X6"))), blocks);
		}
	}

	[Fact]
	public void A_pass_that_leaves_a_group_empty_keeps_its_centre_and_the_board_is_built()
	{
		// Most starts take 0000DD, 0000E2 and 0003AF as centres. The lone 000246 draws the 0000E2
		// group's mean to 232, so the next pass gives its colours to 0000DD and 000246 to the far
		// group, and leaves that group empty.
		string file = Path.Combine(AppContext.BaseDirectory, "Resources", "renk.txt"), shipped = File.ReadAllText(file);
		try
		{
			// 44 + 46 + 50 + 3 lines make the 143 colours checked below.
			File.WriteAllLines(file, Enumerable.Repeat("00 00 DD", 44).Concat(Enumerable.Repeat("00 03 AF", 46))
				.Concat(Enumerable.Repeat("00 00 E2", 50)).Concat(new[] { "00 02 46", "00 02 8A", "00 02 8A" }));
			for (int run = 0; run < 10; run++)
			{
				Board board = null;
				string log = Play.Log(() => board = Play.Start(3));
				Assert.DoesNotContain("Exception", log);
				Assert.Equal(143, board.Groups().Sum(group => group.Count));
				Assert.Equal(36, board.kullan.Count);
			}
		}
		finally
		{
			// Restoring the shipped file keeps later tests on the usual palette.
			File.WriteAllText(file, shipped);
		}
	}
}
