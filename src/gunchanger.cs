/*
 * Sets firstWeapon on the PlayerWeapons component to 2 in Awake and again on every enable, so the
 * value is reapplied each time the object reactivates.
 */
using UnityEngine;

public class gunchanger : MonoBehaviour {

    public GameObject playerweapon;

	
    void OnEnable()
    {
        playerweapon.GetComponent<PlayerWeapons>().firstWeapon = 2;
     }
    void Awake()
    {
        playerweapon.GetComponent<PlayerWeapons>().firstWeapon = 2;
    }
    void Update()
    {
    }
}
