/*
 * Keeps one purchaser across scene loads. It buys products by index through BillingStore and
 * signals success through a static event.
 */
using UnityEngine;
using Stores;

public class Purchaser : MonoBehaviour
{
    public static Purchaser Instance;
    public InappsIds[] products;
    public static event System.Action onPurchasedComplete;

    /// <summary>
    /// The first instance becomes Instance and survives scene loads; any later copy destroys its
    /// own object.
    /// </summary>
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// The event fires only when Purchase returns true. Index 0 also sets RemoveAds to 1.
    /// </summary>
    public void BuyInapp(int index)
    {
        if (BillingStore.Purchase(products[index].Id))
        {
            if (index == 0)
            {
                Preferences.Instance.RemoveAds = 1;
            }
            if (onPurchasedComplete != null)
            {
                onPurchasedComplete();
            }
        }
    }
}
