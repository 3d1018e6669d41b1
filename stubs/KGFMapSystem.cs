// Stand-in for the KGF minimap plug-in, which no package registry serves: it keeps what the map
// follows and whether an icon shows, and draws nothing.
using UnityEngine;

public class KGFMapSystem : MonoBehaviour
{
    internal GameObject target;

    public void SetTarget(GameObject target)
    {
        this.target = target;
    }
}

public class KGFMapIcon : MonoBehaviour
{
    internal bool visible = true;

    public void SetVisibility(bool visible)
    {
        this.visible = visible;
    }
}
