using UnityEngine;

/// <summary>
/// A group button of the hunting screen; its GameObject carries the GUI_Button.
/// </summary>
public class UI_Hunt_GroupUI : MonoBehaviour
{
    private int m_groupID;
    public int groupID { get { return m_groupID; } }

    public void SetGroupID(int id)
    {
        m_groupID = id;
    }
}
