using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is one for the whole process, as in the engine: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's scenes and reads what the game prints.</summary>
static class Play
{
	/// <summary>Loads the example's "Game" scene with n groups and runs its first frame.</summary>
	public static Board Start(int n = 3)
	{
		Scenes.Register(n);
		Application.LoadLevel("Game");
		Engine.Run(0);
		return GameObject.Find("Board").GetComponent<Board>();
	}

	public static Gem At(this Board board, int column, int row)
	{
		return board.gems[board.GridWidth * row + column];
	}

	/// <summary>The groups' lists, 1 to n.</summary>
	public static System.Collections.Generic.List<long>[] Groups(this Board board)
	{
		return new[] { board.kume1, board.kume2, board.kume3, board.kume4, board.kume5 }.Take(board.n).ToArray();
	}

	/// <summary>What the game prints, errors too, while the action runs.</summary>
	public static string Log(Action action)
	{
		TextWriter output = Console.Out, error = Console.Error;
		var log = new StringWriter();
		Console.SetOut(log);
		Console.SetError(log);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(output);
			Console.SetError(error);
		}
		return log.ToString();
	}
}
