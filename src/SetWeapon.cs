/*
 * Marks the first maxWeapon weapons as owned when PlayerPrefs "Gun" plus the 1-based number holds
 * 1; missing keys read as 0.
 */
using UnityEngine;

public class SetWeapon : MonoBehaviour
{
    public int maxWeapon;
    public WeaponBehavior[] wB;
    void Awake()
    {
        for (int i = 0; i < maxWeapon; i++)
        {
            if (PlayerPrefs.GetInt("Gun" + (i + 1), 0) == 1)
            {
                wB[i].haveWeapon = true;
            }
        }
    }
}
