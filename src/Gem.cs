/*
 * A board piece that tracks its selection and a neighbour list filled by Feeler triggers, and
 * reads its grid coordinates by rounding its local position up. On a click it finds the Board,
 * prints its own index in the Board's gem list and flips ise. When ise becomes true, it prints
 * which of kume1, kume2 or kume3 holds this cell's kullan entry. It then flips its selector and
 * passes itself to Board.SwapGems.
 */
using UnityEngine;
using System.Collections.Generic;

public class Gem : MonoBehaviour {
	public bool isSelected;
	public GameObject Selector;
	public List<Gem> Neighbors = new List<Gem>();
	public bool isMatch;
	public bool ise;

	public int xcoord
	{
		get
		{
			// CeilToInt rounds up, so a local x of 1.2 gives 2 and -0.5 gives 0.
			return Mathf.CeilToInt(transform.localPosition.x);
		}
	}
	public int ycoord
	{
		get
		{
			return Mathf.CeilToInt(transform.localPosition.y);
		}
	}
	public int zcoord
	{
		get
		{
			return Mathf.CeilToInt(transform.localPosition.z);
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void ToogleSelector()
	{
		isSelected = !isSelected;
		// The selector's visibility mirrors isSelected, so a second click hides it again.
		Selector.SetActive (isSelected);
	}
	public void AddNeigbour(Gem g)
	{
		Neighbors.Add (g);
	}
	public void RemoveNeigbour(Gem g)
	{
		// List.Remove drops only the first match, so a Gem added twice stays listed once.
		Neighbors.Remove (g);
	}
	public bool isNeighbourWith(Gem g)
	{
		if (Neighbors.Contains (g))
			return true;		
		return false;
	}
	void OnMouseDown()
	{
		for (var i = 0; i < GameObject.Find ("Board").GetComponent<Board>().gems.Count; i++){
			if (GameObject.Find ("Board").GetComponent<Board> ().gems [i] == this) {
				print (i);
			}
		}	
			
		ise = !ise;
		if (ise) {
			// The modulo binds to xcoord alone, so (x=2, y=1) reads index 8 of kullan.
			if (GameObject.Find ("Board").GetComponent<Board> ().kume1.Contains (GameObject.Find ("Board").GetComponent<Board> ().kullan [6 * ycoord + xcoord % 6])) {
				print ("kume1");
			} else if (GameObject.Find ("Board").GetComponent<Board> ().kume2.Contains (GameObject.Find ("Board").GetComponent<Board> ().kullan [6 * ycoord + xcoord % 6])) {
				print ("kume2");
			} else if (GameObject.Find ("Board").GetComponent<Board> ().kume3.Contains (GameObject.Find ("Board").GetComponent<Board> ().kullan [6 * ycoord + xcoord % 6])) {
				print ("kume3");
			}
		}
		ToogleSelector ();
		// This runs after the toggle, so the Board receives this Gem with isSelected already
		// flipped.
		GameObject.Find ("Board").GetComponent<Board> ().SwapGems(this);
	}
}
