/*
 * Serializable record pairing an in-app product id with a consumable flag.
 */
using System;

[Serializable]
public class InappsIds
{
    public string Id;
    public bool isConsumable;
}
