/*
 * Holds a sprite renderer, and Set takes no arguments and is empty.
 */
using UnityEngine;

public class RandomRoad : MonoBehaviour {
	public SpriteRenderer sp;
	public void Set() {
	}
}
