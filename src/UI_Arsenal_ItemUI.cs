using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the upgrades list: the item's icon, a lock, and the price while locked as the label
/// of the GUI_Button on the row's GameObject, which selects it.
/// </summary>
public class UI_Arsenal_ItemUI : MonoBehaviour
{
    public Image icon;
    public GameObject lockUI;

    private int m_id;
    /// <summary>
    /// The row's index in the page's item list.
    /// </summary>
    public int ID { get { return m_id; } }

    public void SetItemData(UI_ArsenalManagerUI.ItemData data, int id)
    {
        m_id = id;
        SetItemData(data);
    }

    /// <summary>
    /// Refreshes the row from the item's info and keeps its ID.
    /// </summary>
    public void SetItemData(UI_ArsenalManagerUI.ItemData data)
    {
        UI_ArsenalManagerUI.ItemInfo info = data.itemInfo;
        icon.sprite = info.icon;
        lockUI.SetActive(!info.isUnlock);
        GetComponent<GUI_Button>().SetText(info.isUnlock ? "" : info.price.ToString());
    }

    public void SetNewListener(GUI_Button.OnGUI_ButtonEventClick clickEvent)
    {
        GetComponent<GUI_Button>().SetNewListener(clickEvent);
    }
}
