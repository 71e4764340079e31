using UnityEngine;

public class GiveSniper : MonoBehaviour {
    public GameObject playerWeapon;
    void Start () {
        // This runs in Start, so it overrides the inspector value of firstWeapon when this object
        // starts.
        playerWeapon.GetComponent<PlayerWeapons>().firstWeapon = 7;
        
	}
    
    // Update is called once per frame
    void Update () {
		
	}
}
