/*
 * Holds a serializable EssentialObjects group, which has no fields, for the inspector.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[System.Serializable]

public class EssentialObjects {


}
public class GameController : MonoBehaviour {
    public EssentialObjects otherObjects;
    
}
