/*
 * Keeps the first instance alive across scene loads and destroys any later duplicate.
 */
using UnityEngine;

public class PlayerPresistence : MonoBehaviour {

  private static PlayerPresistence player;

	// Use this for initialization
	void Awake () {
	if (player == null){
	DontDestroyOnLoad(transform.gameObject);
	player = this;
	}
	else if (player != this){
	  Destroy(gameObject);
	   }
	}
	
}
