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
		Assert.Equal(2, File.ReadLines("ssst.txt").Count(line => line.StartsWith("+")));
		Assert.Equal(36 + board.Groups().Sum(group => group.Count), Engine.Objects.Count(o => o.tag == "Gem"));
	}

	[Theory]
	[InlineData(3)]
	[InlineData(5)]
	public void Every_start_groups_each_palette_colour_once_and_writes_the_groups_to_ssst(int n)
	{
		long[] palette = File.ReadLines(Path.Combine(AppContext.BaseDirectory, "Resources", "renk.txt"))
			.Select(line => Convert.ToInt64(line.Replace(" ", ""), 16)).ToArray();
		for (int run = 0; run < 50; run++)
		{
			Board board = null;
			string log = Play.Log(() => board = Play.Start(n));
			Assert.DoesNotContain("Exception", log);

			Assert.Equal(palette.OrderBy(v => v), board.Groups().SelectMany(group => group).OrderBy(v => v));
			var blocks = new List<List<string>> { new List<string>() };
			foreach (string line in File.ReadLines("ssst.txt"))
				if (line.StartsWith("+"))
					blocks.Add(new List<string>());
				else
					blocks[blocks.Count - 1].Add(line);
			Assert.Equal(board.Groups().Select(group => group.Select(v => v.ToString("X6"))), blocks);
		}
	}
}
