/*
 * Plain serializable records for store entries, each with a button, name, icon and ID;
 * VirtualItem's price is an int, CurrencyItem's a string.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class VirtualItem
{
    public Button ItemButton;
    public string Name;
    public int Price;
    public Sprite Icon;
    public int ItemID;
}

[System.Serializable]
public class CurrencyItem
{
    public Button ItemButton;
    public string Name;
    public string Price;
    public Sprite Icon;
    public int ItemID;
}
