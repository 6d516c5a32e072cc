/*
 * Lays out tab buttons side by side inside this LayoutGroup and switches which main-menu panel is
 * visible. Start attaches a click listener to each button, hides every panel and then shows the
 * one for the current selection. A click goes through ShowUI, which hides the old panel, re-lays
 * the buttons and shows the new one. Layout work happens only in CalculateLayoutInputHorizontal,
 * which calls ResetButtons. The selection is kept in a static field, so every instance shares it
 * and it survives the object being recreated.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 主选项组
/// </summary>
public class UI_ButtonTabGroup : LayoutGroup
{
    public UI_ButtonTab[] buttons;
    // 按钮高度（当按钮未被选中时）
    public float buttonHigh = 100f;
    /// <summary>
    /// Only a starting value; ResetButtons overwrites it with the RectTransform's current width on
    /// every layout pass.
    /// </summary>
    private float groupWidth = 1080f;

    protected override void OnTransformChildrenChanged()
    {
        // Marks the layout for rebuild, so adding or removing children leads to another
        // CalculateLayoutInputHorizontal and ResetButtons pass.
        SetDirty();
    }

    public override void SetLayoutVertical()
    {

    }

    public override void SetLayoutHorizontal()
    {


    }

    public override void CalculateLayoutInputHorizontal()
    {
        base.CalculateLayoutInputHorizontal();
        ResetButtons();
    }

    public override void CalculateLayoutInputVertical()
    {

    }

    protected override void Start()
    {
        base.Start();
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].SetNewListener(button_Onlick);
        }

        HideUI();
        // Every panel is hidden first, so only the current selection's panel ends up visible,
        // whatever state the panels were in.
        SetUIActive(currentButtonID, true);
    }

    private void ResetButtons()
    {
        if (buttons.Length <= 0)
            return;

        RectTransform rect_transform = GetComponent<RectTransform>();
        groupWidth = rect_transform.rect.width;
        // The row is split into buttons.Length + 1 slots because the selected button takes two.
        // For example, a width of 1080 and 5 buttons give 180 per slot.
        float buttonWidth = groupWidth / (buttons.Length + 1);
        float singleButtonWidth = 0;
        for (int i = 0; i < buttons.Length; i++)
        {
            UI_ButtonTab button = buttons[i];
            if (button.uiType == currentButtonID)
            {
                button.SetSize(buttonWidth * 2, buttonHigh + 20);
                // With 5 slots of 180 and index 2 selected, x = 360 - 450 + 90 = 0. The selected
                // button is 360 wide, buttonHigh + 20 tall and raised by 10.
                button.transform.localPosition = new Vector3(i * buttonWidth - buttons.Length * buttonWidth * 0.5f + buttonWidth * 0.5f, 10, 0);
                button.Highlight();
                // From here on, unselected buttons are shifted right by one slot to clear the
                // double-width button.
                singleButtonWidth = buttonWidth;
            }
            else
            {
                button.SetSize(buttonWidth, buttonHigh);
                // In the same example, buttons 0 and 1 get x = -450 and -270 with no offset, and
                // buttons 3 and 4 get 270 and 450.
                button.transform.localPosition = new Vector3(i * buttonWidth - buttons.Length * buttonWidth * 0.5f + singleButtonWidth, 0, 0);
                button.ClearHighlight();
            }
            button.id = i;
        }
    }

    private void button_Onlick(GameObject go)
    {
        ShowUI(go.GetComponent<UI_ButtonTab>().uiType);
    }

    /// <summary>
    /// type: 要显示哪个UI。
    /// </summary>
    /// <param name="type"></param>
    public void ShowUI(UI_ButtonTab.UIType type)
    {
        // Choosing the tab that is already selected does nothing, so its panel is not hidden and
        // shown again.
        if (type == m_currentButtonID)
            return;

        SetUIActive(m_currentButtonID, false);

        m_currentButtonID = type;
        // The static field must change first, because ResetButtons reads currentButtonID to pick
        // the wide button.
        ResetButtons();

        SetUIActive(m_currentButtonID, true);
    }

    /// <summary>
    /// 隐藏所有主界面UI。
    /// </summary>
    private void HideUI()
    {
        // A panel singleton may not exist yet, so each one is checked before it is hidden.
        if (UI_GameLevelListUI.instance != null)
            UI_GameLevelListUI.instance.Hide();

        if (UI_HuntUI.instance != null)
            UI_HuntUI.instance.Hide();

        if (UI_BattleUI.instance != null)
            UI_BattleUI.instance.Hide();

        if (UI_ArsenalManagerUI.instance != null)
            UI_ArsenalManagerUI.instance.Hide();

        if (UI_StoreManagerUI.instance != null)
            UI_StoreManagerUI.instance.Hide();
    }

    /// <summary>
    /// 设置主界面UI是否显示。
    /// </summary>
    /// <param name="uiID">要显示哪个UI。</param>
    /// <param name="isShow">要显示还是要隐藏。</param>
    private void SetUIActive(UI_ButtonTab.UIType uiID, bool isShow)
    {
        if (!Application.isPlaying)
            return;

        // Unlike HideUI, these branches use the singleton without a null check, so a panel must
        // exist when its tab is shown or hidden.
        switch (uiID)
        {
            case UI_ButtonTab.UIType.GameLevel:
                if (isShow)
                {
                    UI_GameLevelListUI.instance.Show();
                    HeadingText.text = "Levels";
                }
                else
                    UI_GameLevelListUI.instance.Hide();
                break;
            case UI_ButtonTab.UIType.Hunt:
                if (isShow)
                {
                    UI_HuntUI.instance.Show();
                    HeadingText.text = "Hunting";
                }
                else
                    UI_HuntUI.instance.Hide();
                break;
            case UI_ButtonTab.UIType.Battle:
                if (isShow)
                {
                    UI_BattleUI.instance.Show();
                    HeadingText.text = "Multiplayer";
                }
                else
                    UI_BattleUI.instance.Hide();
                break;
            case UI_ButtonTab.UIType.Arsenal:
                if (isShow)
                {
                    UI_ArsenalManagerUI.instance.Show();
                    HeadingText.text = "Upgrades";
                }
                else
                    UI_ArsenalManagerUI.instance.Hide();
                break;
            case UI_ButtonTab.UIType.Store:
                if (isShow)
                {
                    UI_StoreManagerUI.instance.Show();
                    HeadingText.text = "Store";
                }
                else
                    UI_StoreManagerUI.instance.Hide();
                break;
            default:
                break;
        }
    }

    //获取当前选中的按钮ID
    public UI_ButtonTab.UIType currentButtonID
    {
        get { return m_currentButtonID; }
    }

    public Text HeadingText;

    /// <summary>
    /// Defaults to Battle, so the Battle panel is shown on the first start, and the last chosen tab
    /// is kept for later instances.
    /// </summary>
    private static UI_ButtonTab.UIType m_currentButtonID = UI_ButtonTab.UIType.Battle;
}
