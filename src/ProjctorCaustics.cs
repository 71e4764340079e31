/*
 * Flipbook animation that steps this object's Image sprite through frames at fps per second,
 * wrapping back to the first.
 */
using UnityEngine;
using UnityEngine.UI;


public class ProjctorCaustics : MonoBehaviour {
    public Sprite[] frames;
    public float fps = 30;
    private int frameIndex;
    private Image causticsImage;

    // Use this for initialization
    void Start () {
        causticsImage = GetComponent<Image>();
        NextFrame();

        // At fps 30 the interval is 1/30, about 0.033 s.
        InvokeRepeating("NextFrame", 1 / fps, 1 / fps);
	}


    void NextFrame()
    {
        causticsImage.sprite = frames[frameIndex];
        frameIndex = (frameIndex + 1) % frames.Length;
    }

}
