using UnityEngine;

/// <summary>
/// A small pop animation of a HUD element, played on demand.
/// </summary>
public class Jun_TweenRuntime : MonoBehaviour
{
    public float punch = 0.3f;
    public float time = 0.5f;

    public void Play()
    {
        iTween.PunchScale(gameObject, iTween.Hash("x", punch, "y", punch, "time", time));
    }
}
