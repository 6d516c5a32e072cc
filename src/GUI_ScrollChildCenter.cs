using UnityEngine;

/// <summary>
/// Scroll view of pages; content holds the pages (with a GridLayoutGroup).
/// </summary>
public class GUI_ScrollChildCenter : MonoBehaviour
{
    public RectTransform content;
}
