// Stand-in for the FPS controller asset: the components and fields the game's scripts touch.
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
}

public class PlayerWeapons : MonoBehaviour
{
    public int firstWeapon;
}

public class WeaponBehavior : MonoBehaviour
{
    public bool haveWeapon;
}

public class HealthText : MonoBehaviour
{
    public float healthGui;
}
