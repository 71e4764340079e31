using UnityEngine;

/// <summary>
/// Holds per-level objects and objective texts; Start and Update do nothing.
/// </summary>
public class LevelObjectives : MonoBehaviour {

    public GameObject[] conan;
    public string[] ObjectivesText;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
