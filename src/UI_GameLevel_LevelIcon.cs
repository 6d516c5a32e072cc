using UnityEngine;

/// <summary>
/// One level in the level list: its number (the label of the GUI_Button on the icon's GameObject,
/// which selects it), a lock, and its stars.
/// </summary>
public class UI_GameLevel_LevelIcon : MonoBehaviour
{
    public GameObject lockUI;
    // Three star objects; star i shows when the level has more than i stars.
    public GameObject[] stars;

    private GameLevel m_level;
    public GameLevel getLevel { get { return m_level; } }

    public void SetLevel(GameLevel level)
    {
        m_level = level;
        level.LoadData();
        GetComponent<GUI_Button>().SetText((level.levelID + 1).ToString());
        lockUI.SetActive(!level.isUnlock);
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].SetActive(i < level.starCount);
        }
    }

    public void SetNewListener(GUI_Button.OnGUI_ButtonEventClick clickEvent)
    {
        GetComponent<GUI_Button>().SetNewListener(clickEvent);
    }
}
