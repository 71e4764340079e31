/*
 * Player data holder with item counts, tool flags and sound clips.
 */
using UnityEngine;

public class Player : MonoBehaviour {

    public int appleCount;
    public int stoneCount;
    public int woodCount;

    public bool hasHammer;
    public bool hasHome;
    public AudioClip footStepSound, hitSound, playerDeath;
    [SerializeField]
    private GameObject Axe;
 
    private static Player _instance;
    public static Player Instance;

    // Use this for initialization
    void Start () {
        // Invoke looks the method up by name, so renaming GetHammerAndHome breaks this delayed
        // call.
        Invoke("GetHammerAndHome", 0.5f);
    }

    void OnItemConsumed(int id)
    {
        
    }

    void GetHammerAndHome()
    {
       
    }

    void FillInVentory()
    {
      
       
    }
}
