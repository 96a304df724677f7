/*
 * Set picks a random sprite from the list and lays it flat, turned 180 degrees about Y when dir is
 * 1.
 */
using System.Collections.Generic;
using UnityEngine;

public class RandomCar : MonoBehaviour {
	public SpriteRenderer sp;
	public List<Sprite> sprites;


	public void Set(int dir) {
        int i = UnityEngine.Random.Range(0, sprites.Count);
		sp.sprite = sprites[i];
		int yaw = dir == 1 ? 180 : 0;
		sp.transform.eulerAngles=new Vector3(90,yaw,0);
	}
}
