using UnityEngine;

/// <summary>
/// A group of levels: the GameLevel children of this object, in order, under a GameLevelManager.
/// </summary>
public class GameLevelGroup : MonoBehaviour
{
    public int levelCount { get { return transform.childCount; } }

    public GameLevel GetLevel(int index)
    {
        return transform.GetChild(index).GetComponent<GameLevel>();
    }
}
