/*
 * Keeps the owner Gem's neighbour list in step with Gem-tagged colliders entering and leaving this
 * trigger.
 */
using UnityEngine;

public class Feeler : MonoBehaviour {

	public Gem owner;

	void OnTriggerEnter(Collider c)
	{
		if (c.tag == "Gem") {
			owner.AddNeigbour (c.GetComponent<Gem> ());		
		}
	}
	void OnTriggerExit(Collider c)
	{
		if (c.tag == "Gem") {
			owner.RemoveNeigbour (c.GetComponent<Gem> ());		
		}
	}
}
