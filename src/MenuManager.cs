using ControlFreak2;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Component whose Start and Update are both empty.
/// </summary>
public class MenuManager : MonoBehaviour {

    // Use this for initialization
    void Start () {

    }
    void Update () {
	}
}
