using UnityEngine;

/// <summary>
/// A list of level groups: the GameLevelGroup children of this object, in order. Kept as a prefab
/// (an asset) so its levels outlive scene loads.
/// </summary>
public class GameLevelManager : MonoBehaviour
{
    public int groupCount { get { return transform.childCount; } }

    public GameLevelGroup GetGroup(int index)
    {
        return transform.GetChild(index).GetComponent<GameLevelGroup>();
    }
}
