/*
 * Loads the MainMenu scene by name when LoadMenuScene is invoked; Start is empty.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ControlFreak2;

using ControlFreak2.Internal;
public class TaptoPlayScript : MonoBehaviour {

	void Start ()
    {
      
	}
	
	public void LoadMenuScene()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
