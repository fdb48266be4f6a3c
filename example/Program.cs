using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Plays the engine's part: starts on the "Menu" scene, turns each typed line into a button
/// press, a click or frames, and prints the HUD labels after it.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register(args.Length > 0 ? int.Parse(args[0]) : 3);
		Application.LoadLevel("Menu");
		for (string line; (line = Console.ReadLine()) != null; )
			Command(line);
	}

	/// <summary>Runs one typed command: tikla SCENE, click COL ROW or wait SECONDS.</summary>
	public static void Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		GameObject button = GameObject.Find("Button"), board = GameObject.Find("Board");
		if (words.Length == 2 && words[0] == "tikla" && button != null)
			button.GetComponent<btn_click>().Tikla(words[1]);
		else if (words.Length == 3 && words[0] == "click" && board != null && int.TryParse(words[1], out int column) && int.TryParse(words[2], out int row))
		{
			Engine.Click(Scenes.Cell(column, row));
			Engine.Run(board.GetComponent<Board>().swapRate + .1f);
		}
		else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
			Engine.Run(seconds);
		else
		{
			if (words.Length > 0)
				Console.WriteLine("Commands: tikla SCENE (on the menu), click COL ROW (on the board), wait SECONDS.");
			return;
		}
		Console.WriteLine("HUD: " + string.Join(" | ", Engine.Labels));
	}
}
