/*
 * During Awake, copies the sprite from the Image on the same object into LevelImage.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelImageSet : MonoBehaviour
{
    public Sprite LevelImage;

    // Use this for initialization
    private void Awake()
    {
        LevelImage = GetComponent<Image>().sprite;

    }

}
