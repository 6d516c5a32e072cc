using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A UI button whose click handler gets the button's GameObject.
/// </summary>
public class GUI_Button : Button
{
    public delegate void OnGUI_ButtonEventClick(GameObject go);

    /// <summary>
    /// Replaces every listener with one that calls clickEvent with this GameObject.
    /// </summary>
    public void SetNewListener(OnGUI_ButtonEventClick clickEvent)
    {
        onClick.RemoveAllListeners();
        onClick.AddListener(() => clickEvent(gameObject));
    }

    /// <summary>
    /// Writes the label, the first Text under the button.
    /// </summary>
    public void SetText(string text)
    {
        GetComponentInChildren<Text>(true).text = text;
    }
}
