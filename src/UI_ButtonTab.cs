using UnityEngine;

/// <summary>
/// One tab of UI_ButtonTabGroup: which panel it opens, and its size and highlight.
/// </summary>
public class UI_ButtonTab : GUI_Button
{
    public enum UIType
    {
        GameLevel,
        Hunt,
        Battle,
        Arsenal,
        Store,
    }

    public UIType uiType;
    public int id;
    public Color highlightColor = Color.yellow;
    public Color normalColor = Color.white;

    public void SetSize(float width, float height)
    {
        GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
    }

    public void Highlight()
    {
        if (targetGraphic != null)
            targetGraphic.color = highlightColor;
    }

    public void ClearHighlight()
    {
        if (targetGraphic != null)
            targetGraphic.color = normalColor;
    }
}
