using UnityEngine;

/// <summary>
/// The build's scenes, made in code in place of scene files: "Menu" with its button and "Game"
/// with the board and its gem prefab.
/// </summary>
public static class Scenes
{
	/// <summary>Registers both scenes; the board groups the palette into n groups.</summary>
	public static void Register(int n)
	{
		Engine.AddScene("Menu", () => new GameObject("Button").AddComponent<btn_click>());
		Engine.AddScene("Game", () =>
		{
			Board board = new GameObject("Board").AddComponent<Board>();
			board.GridWidth = 6;
			board.GridHeight = 6;
			board.n = n;
			board.gemPrefab = GemPrefab();
		});
	}

	/// <summary>The world point of the board's grid cell, counted from the board's position.</summary>
	public static Vector3 Cell(int column, int row)
	{
		return GameObject.Find("Board").transform.position + new Vector3(column, row, 0);
	}

	// A gem with its unit box, an inactive Selector and four feelers one unit left, right, up and
	// down, kept out of the scene.
	static GameObject GemPrefab()
	{
		GameObject prefab = new GameObject("Gem") { tag = "Gem" };
		Gem gem = prefab.AddComponent<Gem>();
		prefab.AddComponent<Renderer>();
		prefab.AddComponent<Collider>();
		gem.Selector = new GameObject("Selector");
		gem.Selector.transform.parent = prefab.transform;
		gem.Selector.SetActive(false);
		foreach (Vector3 side in new[] { new Vector3(-1, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 1, 0), new Vector3(0, -1, 0) })
		{
			GameObject feeler = new GameObject("Feeler");
			feeler.transform.parent = prefab.transform;
			feeler.transform.localPosition = side;
			Collider box = feeler.AddComponent<Collider>();
			box.size = new Vector3(.2f, .2f, .2f);
			box.isTrigger = true;
			feeler.AddComponent<Feeler>().owner = gem;
		}
		Engine.MakePrefab(prefab);
		return prefab;
	}
}
