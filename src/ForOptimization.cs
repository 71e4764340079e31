using UnityEngine;

public class ForOptimization : MonoBehaviour {

	// Use this for initialization
	public GameObject environment;
	public GameObject WareHouse;
	/// <summary>
	/// Hides the environment and shows the warehouse at start. Both fields must be assigned.
	/// </summary>
	void Start () {
		environment.SetActive(false);
		WareHouse.SetActive(true);
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
