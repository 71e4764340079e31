/*
 * Each time the dialog is enabled, it picks a random Ads entry and shows its sprite; a click opens
 * that same entry's URL.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExitDialog : MonoBehaviour {
	
	public Image _adsImage;
	public Ads[] adsArray;
	private int random;
    private void OnEnable()
    {
		random = Random.Range(0, adsArray.Length);
		_adsImage.sprite = adsArray[random]._image;
	}
    public void OnAdsButtonClick()
	{
		Application.OpenURL(adsArray[random]._url);
    }
}


[System.Serializable]
public class Ads
{
    public Sprite _image;
    public string _url;
    public string BundleId;
}
