// Stand-in for the DOTween tween asset's namespace: imported by the game's scripts; nothing used.
namespace DG.Tweening
{
    public static class Unused
    {
    }
}
