/*
 * Lazily locates the scene's InputManager and logs an error when none exists, returning null; it
 * also carries a public currentInput string.
 */
using ControlFreak2;
using UnityEngine;

public class InputManager : MonoBehaviour
{
    private static InputManager _instance;

    public string currentInput;

    public static InputManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<InputManager>();
            }
            if (_instance == null)
            {
                Debug.LogError("Go Fenvimex Go");
            }
            return _instance;
        }
    }
}
