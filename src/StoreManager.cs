/*
 * Builds the store UI from inspector arrays. InitializeStore writes each item's name, price and
 * icon into the child objects Name, Price and Icon of its button and wires the click to a purchase
 * by ItemID. Virtual items are paid for with Preferences.Instance.Coins and show
 * MessageDialogue[0] on success or MessageDialogue[1] when coins fall short. Currency items are
 * passed to Purchaser as in-app products. The Coins label is refreshed after each change to the
 * balance.
 */
using UnityEngine;
using UnityEngine.UI;
using ControlFreak2;

using ControlFreak2.Internal;
public class StoreManager : MonoBehaviour {

    public VirtualItem[] VirtualItems;
    public CurrencyItem[] CurrencyItems;
    public GameObject[] MessageDialogue;
    public Text Coins;

    void Start ()
    {
        InitializeStore();
        UpdateCoins();
    }

    void InitializeStore()
    {
        for (int i = 0; i < VirtualItems.Length; i++)
        {
            VirtualItems[i].ItemButton.transform.Find("Name").GetComponent<Text>().text = VirtualItems[i].Name;
            VirtualItems[i].ItemButton.transform.Find("Price").GetComponent<Text>().text = VirtualItems[i].Price.ToString();
            VirtualItems[i].ItemButton.transform.Find("Icon").GetComponent<Image>().sprite = VirtualItems[i].Icon;
            // Copied into a local so each lambda captures its own id rather than a shared value.
            int item_id = VirtualItems[i].ItemID;
            VirtualItems[i].ItemButton.onClick.AddListener(() => { PurchaseVirtualItem(item_id); });
        }

        for (int i = 0; i < CurrencyItems.Length; i++)
        {
            CurrencyItems[i].ItemButton.transform.Find("Name").GetComponent<Text>().text = CurrencyItems[i].Name;
            CurrencyItems[i].ItemButton.transform.Find("Price").GetComponent<Text>().text = CurrencyItems[i].Price;
            CurrencyItems[i].ItemButton.transform.Find("Icon").GetComponent<Image>().sprite = CurrencyItems[i].Icon;
            int item_id = CurrencyItems[i].ItemID;
            CurrencyItems[i].ItemButton.onClick.AddListener(() => { PurchaseInAppItem(item_id); });
        }
    }

    public void PurchaseVirtualItem(int id)
    {
        // ItemID is treated as 1-based: id 1 reads VirtualItems[0], so ids must follow array
        // order.
        if (CoinsCheck(VirtualItems[id-1].Price))
        {
            Preferences.Instance.Coins -= VirtualItems[id - 1].Price;
            MessageDialogue[0].SetActive(true);
            UpdateCoins();
        }
        else
        {
            MessageDialogue[1].SetActive(true);
        }
    }

    public void PurchaseInAppItem(int id)
    {
        Purchaser.Instance.BuyInapp(id);
        UpdateCoins();
    }

    bool CoinsCheck(int amount)
    {
        // An exact balance passes, so 50 coins buys an item priced at 50.
        if (Preferences.Instance.Coins >= amount)
            return true;

        return false;
    }

    void UpdateCoins()
    {
        Coins.text = Preferences.Instance.Coins.ToString();
    }
}
