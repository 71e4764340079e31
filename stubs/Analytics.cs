// Stand-in for the Unity Analytics namespace: imported by the game's scripts; nothing used.
namespace UnityEngine.Analytics
{
    public static class Unused
    {
    }
}
