/*
 * Runs a shop and selection screen that cycles through the objects in buses, one at a time, and
 * keeps ownership in PlayerPrefs under itemName plus a 1-based number, where a stored 1 means
 * owned. LeftFun and RightFun wrap the index, then SetLock refreshes the lock, buy and select
 * widgets, price and coins, and SetSpecsAndGun shows the matching specs panel. BuyButton spends
 * coins to unlock the current item, and an in-app purchase event unlocks every item. SelectVehicle
 * runs ADwait and then LevelStart to load the next scene asynchronously, while FillBarProcess and
 * Update drive the loading bar.
 */
using System.Collections;
using DG.Tweening;
using Stores;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Shows one item of buses at a time for purchase and selection; vehicleNumber is 1-based,
/// activeObjectIdx 0-based, so vehicleNumber is always activeObjectIdx + 1.
/// </summary>
public class BusSelection : MonoBehaviour
{
	/// <summary>
	/// buses, specs and prices are parallel arrays indexed by activeObjectIdx, so specs and prices
	/// need at least buses.Length entries.
	/// </summary>
	public GameObject[] buses;
	public GameObject[] specs;
	public int[] prices;
	public GameObject lockImage;
	public GameObject buyButton;
	public GameObject select;
	public Text totalEarning,price;
	/// <summary>
	/// Being static, this value is shared by every instance and outlives this object.
	/// </summary>
	public static  int vehicleNumber;
	public int activeObjectIdx;
	public Vector3 cameraOffset = Vector3.zero;
	public GameObject Loading;
	public Animator ButtonsAnimator;
	public GameObject Unlockallbutton;
	public GameObject UnlockAllDilog;
	/// <summary>
	/// Stays null until LevelStart begins a load, and Update polls it from then on.
	/// </summary>
	AsyncOperation async = null;
	public bool isCharactorSelection;
	public string itemName;
	bool isstartAnim;
	public Image fillbar;
	/// <summary>
	/// Hides both unlock-all objects and sets isstartAnim, so the next Update turns on the buttons
	/// animator.
	/// </summary>
	void CheckUnlockAllButtonShow() {
		Unlockallbutton.SetActive(false);
		UnlockAllDilog.SetActive(false);
		isstartAnim = true;
	}
	void Update () 
	{
		// Eases the camera toward a point 15 units back along its forward axis plus cameraOffset;
		// at 60 fps the factor is about 0.083 of the remaining gap per frame. The copied rotation
		// then makes that axis the object's forward.
		Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, buses[activeObjectIdx].transform.position + -Camera.main.transform.forward * 15 + cameraOffset, Time.deltaTime*5);
		Camera.main.transform.rotation = buses[activeObjectIdx].transform.rotation;
		if(!ButtonsAnimator.enabled && isstartAnim)
			ButtonsAnimator.enabled = true;

		// Unity reports 0.9 once a scene has loaded apart from activation, so the bar is shown
		// full at that point.
		if(async != null && async.progress >= 0.9f)
        {
			fillbar.fillAmount = 1;
        }
		
	}

	void Start() 
	{
        gmTerminator.gm.gmst_findChangeText2(GameObject.Find("Canvas"), "Loading/FillBArbg/Text", "加载。。。", 0);

        Debug.Log("======BusSelection=======");
		// Item 1 is written as owned on every start, so the first item is always free.
		vehicleNumber = 1;
		PlayerPrefs.SetInt(itemName + 1, 1);
		CheckUnlockAllButtonShow();
		SetLock();
		fillbar.fillAmount = 0;
		if (Preferences.Instance.RemoveAds != 1 && isCharactorSelection)
		{
			AdmobBigBannerAd.Instance.showBigBanner(BigBannerPosition.Left);
		}
	}
	private void SetLock() {

		// The key joins itemName and the number, e.g. "Bus" and 3 give "Bus3"; a stored value
		// other than 0 or 1 leaves the widgets unchanged.
		if (PlayerPrefs.GetInt(itemName + vehicleNumber) == 1)
		{
			lockImage.SetActive(false);
			buyButton.SetActive(false);
			select.SetActive(true);
			price.text = "已拥有";
		}
		else if (PlayerPrefs.GetInt(itemName + vehicleNumber) == 0)
		{
			// prices is 0-based, so vehicle 1 reads prices[0].
			price.text = "" + prices[vehicleNumber - 1];
			lockImage.SetActive(true);
			buyButton.SetActive(true);
			select.SetActive(false);
		}
		totalEarning.text = "" + Preferences.Instance.Coins;
	}

	private void SetSpecsAndGun() {
		// Hides the first buses.Length specs panels, then shows only the current one.
		for (int i = 0; i < buses.Length; i++) {
			specs[i].SetActive(false);
		}
		specs[vehicleNumber - 1].SetActive(true);
	}

	public void BackButton() 
	{
		if (!isCharactorSelection)
		{
			SceneManager.LoadScene(5);
		}
		else
		{
			SceneManager.LoadScene(2);
		}

	}

	public void BuyButton()
	{
		// Buys only when the item is affordable and not owned; otherwise, including when the item
		// is already owned, the else branch sends "50" to the Android side.
		if (Preferences.Instance.Coins >= prices[vehicleNumber - 1] && PlayerPrefs.GetInt(itemName + vehicleNumber) == 0)
		{
			buyButton.SetActive(false);
			Preferences.Instance.Coins = Preferences.Instance.Coins - prices[vehicleNumber - 1];
			PlayerPrefs.SetInt(itemName + vehicleNumber, 1);
			SetLock();
			CheckUnlockAllButtonShow();
		}
		else
		{
			Debug.Log("yOU DON HAVE ENOUGH  CASH");
			gmTerminator.gm.gmst_sendMsgToAndroid("u3dToJava_msg", "50");
		}
	}

	public void SelectVehicle()
	{

		// Character mode stores the choice in GameManager; vehicle mode shows the Loading panel
		// instead. Both modes then continue in ADwait.
		if (isCharactorSelection)
		{
			GameManager.Instance.selectedCharacter = vehicleNumber;
		}

		if (!isCharactorSelection)
		{
			Loading.SetActive(true);

		}
		StartCoroutine(ADwait());
	}

	private void ShowAds(int sequence)
	{
		// Interstitials show only when RemoveAds is exactly 0.
		if (Preferences.Instance.RemoveAds == 0)
		{
			ConsoliAds.Instance.ShowInterstitial(sequence);
		}
	}

    /// <summary>
    /// Adds 0.01 every 0.05 s and schedules itself again while fillAmount is at most 1. Starting
    /// from 0, reaching 1 takes about 100 steps, roughly 5 s.
    /// </summary>
    IEnumerator FillBarProcess()
    {
		yield return new WaitForSeconds(0.05f);
		fillbar.fillAmount =fillbar.fillAmount + 0.01f;
		if (fillbar.fillAmount <= 1f)
		{
			StartCoroutine(FillBarProcess());
		}
    }
	
	IEnumerator ADwait()
    {
		// Vehicle mode starts the bar, shows interstitial sequence 5 and waits 4 s. Character mode
		// waits only 0.1 s.
		if (!isCharactorSelection)
		{
			StartCoroutine(FillBarProcess());
			ShowAds(5);
			yield return new WaitForSeconds(4f);
		}
        else
		{
			yield return new WaitForSeconds(0.1f);
		}
		StartCoroutine(LevelStart());
	}
	IEnumerator LevelStart()
    {
		// Scene indexes: 3 after character selection, 6 in mode 2, and 4 otherwise.
		if (isCharactorSelection)
		{
			async = Application.LoadLevelAsync(3);
		}
		else if (GameManager.Instance.isMode2)
		{
			async = Application.LoadLevelAsync(6);
		}
		else
		{
			async = Application.LoadLevelAsync(4);
		}
		yield return async;
	}

	public void LeftFun() 
	{
		// Wraps the index, e.g. with 4 buses, going left from 0 gives 3.
		activeObjectIdx--;
		if (activeObjectIdx == -1) {
			activeObjectIdx = buses.Length - 1;
		}
		vehicleNumber = activeObjectIdx + 1;
		SetLock();
		SetSpecsAndGun();
	}

	public void RightFun() 
	{
		activeObjectIdx++;

		// Going right from the last index wraps to 0.
		if (activeObjectIdx == buses.Length) {
			activeObjectIdx = 0;
		}
		vehicleNumber = activeObjectIdx + 1;
		SetLock();
		SetSpecsAndGun();
	}
	void OnEnable()
	{
		// The handler is subscribed while enabled and removed on disable, so purchases only reach
		// an active screen.
		Purchaser.onPurchasedComplete += InappPurchased;

	}
	void OnDisable()
	{
		Purchaser.onPurchasedComplete -= InappPurchased;
	}

	public void UnlockAllGuns()
	{
        if (!isCharactorSelection)
        {
			// In-app product 6 unlocks vehicles and product 7 unlocks characters.
			Purchaser.Instance.BuyInapp(6);

		}
        else
        {
			Purchaser.Instance.BuyInapp(7);
		}


	}
	public void InappPurchased()
	{

		// Writes keys 1 through buses.Length to match the 1-based numbering used by SetLock.
		for (int i = 1; i <= buses.Length; i++)
		{
			PlayerPrefs.SetInt(itemName + i, 1);
		}
		SetLock();
		SetSpecsAndGun();
		Unlockallbutton.SetActive(false);
		UnlockAllDilog.SetActive(false);
	}
}
