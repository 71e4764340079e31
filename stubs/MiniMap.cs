// Stand-in for the bl_MiniMap minimap asset: the map's target, and items whose marker can be removed.
using UnityEngine;

public class bl_MiniMap : MonoBehaviour
{
    public GameObject m_Target;
}

public class bl_MiniMapItem : MonoBehaviour
{
    public bool markerShown = true;

    public void DestroyItem(bool immediate)
    {
        markerShown = false;
    }
}
