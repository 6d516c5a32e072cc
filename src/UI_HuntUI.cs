/*
 * Runs the hunt menu: it lists level groups and the levels of one group, shows details for one
 * selected level, and starts that level's scene. Show builds or reuses group entries from the
 * groupUI template, loads every level's saved data to pick a current level, then calls
 * ShowGroupLevel and ShowLevelInfo in that order. Group clicks re-list levels, level clicks
 * replace currentLevel and refresh the details, and the play button hands currentLevel to
 * GameController before loading its scene.
 */
#pragma warning disable 0649

using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;


public class UI_HuntUI : Jun_ComponentSingletonObject<UI_HuntUI>
{
    /// <summary>
    /// Instantiated entries are kept between Show calls and reused, so index i holds group i, or
    /// the i-th level of the group on display.
    /// </summary>
    List<UI_Hunt_GroupUI> groupUIs = new List<UI_Hunt_GroupUI>();
    List<UI_Hunt_LevelUI> levelUIs = new List<UI_Hunt_LevelUI>();

    public GameLevelManager levelManager;

    [Header("LevelListUI")]
    public Transform groupRoot;
    public Transform levelRoot;
    public Transform comingSoonUI;
    public UI_Hunt_GroupUI groupUI;
    public UI_Hunt_LevelUI levelUI;

    [Header("LevelInfoUI")]
    public GameObject unlockUI;
    public GameObject lockUI;
    public GUI_Button playButton;

    public Text levelText;
    public Text killText;
    public Text lockText;
    public Text[] starTexts;

    public Image groupImage;
    public Sprite[] groupSprites;

    int currentGroupID;
    /// <summary>
    /// Kept across Show calls, so a later Show that finds no unlocked level leaves the previously
    /// chosen level selected.
    /// </summary>
    GameLevel currentLevel;

public Sprite[] HuntingImages;
public Image HuntingImageParent;
    // Use this for initialization
    void Start()
    {
        playButton.SetNewListener(playButton_OnClick);
    }

    private void OnEnable()
    {
        if (MenuHandler.instance)
        {
            MenuHandler.instance.ChangeToMap();
        }
        // Random.Range with ints excludes the upper bound, so the index runs from 0 to Length - 1,
        // and the array needs at least one sprite.
        HuntingImageParent.GetComponent<Image>().sprite = HuntingImages[Random.Range(0, HuntingImages.Length)];
    }
    public override void Show()
    {
        base.Show();

        for (int i = 0; i < levelManager.groupCount; i++)
        {
            GameLevelGroup group = levelManager.GetGroup(i);

            // The pool grows only when there are more groups than entries, and each new entry gets
            // its click listener here, once.
            if (i >= groupUIs.Count)
            {
                GameObject ui = Instantiate<GameObject>(groupUI.gameObject, groupRoot);
                UI_Hunt_GroupUI gui = ui.GetComponent<UI_Hunt_GroupUI>();
                groupUIs.Add(gui);
                gui.GetComponent<GUI_Button>().SetNewListener(GroupOnClick);
            }

            groupUIs[i].SetGroupID(i);
            if (i < groupSprites.Length)
            {
                groupUIs[i].GetComponent<Image>().sprite = groupSprites[i];
            }
            for (int j = 0; j < group.levelCount; j++)
            {
                GameLevel level = group.GetLevel(j);
                level.LoadData();
                // The last unlocked level in scan order wins: if group 0 has levels 0 and 1
                // unlocked and level 2 locked, currentLevel ends as level 1 and currentGroupID as
                // 0.
                if (level.isUnlock)
                {
                    currentGroupID = i;
                    currentLevel = level;
                }
                // Falls back to the first level scanned only when nothing is selected yet, so a
                // first Show with no unlocked level picks group 0's level 0 and leaves
                // currentGroupID at 0.
                if (currentLevel == null)
                {
                    currentLevel = level;
                }
            }
        }
        ShowGroupLevel(currentGroupID);
        ShowLevelInfo();
        PluginManager.Instance.SetReachedPage(AnalyticsHandler_CaltaVo.Page.HuntPage);
    }

    void GroupOnClick(GameObject go)
    {
        UI_Hunt_GroupUI ui = go.GetComponent<UI_Hunt_GroupUI>();
        ShowGroupLevel(ui.groupID);
    }

    void ShowGroupLevel(int groupID)
    {
        if (groupID < levelManager.groupCount)
        {
            GameLevelGroup group = levelManager.GetGroup(groupID);

            // Loops to the larger count so leftover entries get hidden: with 10 pooled entries and
            // a 6-level group, entries 6 to 9 are deactivated.
            int maxCount = group.levelCount > levelUIs.Count ? group.levelCount : levelUIs.Count;

            for (int i = 0; i < maxCount; i++)
            {
                if (i >= levelUIs.Count)
                {
                    GameObject ui = Instantiate<GameObject>(levelUI.gameObject, levelRoot);
                    UI_Hunt_LevelUI hui = ui.GetComponent<UI_Hunt_LevelUI>();
                    levelUIs.Add(hui);
                    hui.GetComponent<GUI_Button>().SetNewListener(LevelOnClick);
                }
                if (i >= group.levelCount)
                {
                    levelUIs[i].gameObject.SetActive(false);
                    continue;
                }
                levelUIs[i].SetLevel(group.GetLevel(i));
                levelUIs[i].gameObject.SetActive(true);
            }
        }
        comingSoonUI.SetAsLastSibling();
    }

    void ShowLevelInfo()
    {
        if (currentLevel == null)
            return;
        // Reloads saved data so the lock state and scores reflect progress made since Show ran.
        currentLevel.LoadData();

        Debug.Log(currentLevel.isUnlock);

        if (currentLevel.isUnlock)
        {
            unlockUI.SetActive(true);
            lockUI.SetActive(false);
        }
        else
        {
            unlockUI.SetActive(false);
            lockUI.SetActive(true);

            if (currentLevel.unlockPremise != null)
            {
                // unlockPremise.levelID is 0-based, so a premise with levelID 4 reads as the 5th
                // level.
                lockText.text = "Need to unlock the " + (currentLevel.unlockPremise.levelID + 1) + "th Level";
            }
            else
            {
                lockText.text = "Not yet unlocked";
            }
        }

        if (currentLevel.killGoalData.isFixedOrgan)
        {
            killText.text = currentLevel.killGoalData.fixedOrgan.ToString() + " Kill";
        }
        else
        {
            killText.text = "Kill";
        }

        for (int i = 0; i < starTexts.Length; i++)
        {
            // Star numbers are 1-based: starTexts[0] shows the score for one star.
            starTexts[i].text = currentLevel.GetStarScore(i + 1).ToString();
        }

        levelText.text = "Level:" + (currentLevel.levelID + 1);

        if (currentLevel.myGroupID < groupSprites.Length)
        {
            groupImage.sprite = groupSprites[currentLevel.myGroupID];
        }
    }

    void LevelOnClick(GameObject go)
    {
        UI_Hunt_LevelUI ui = go.GetComponent<UI_Hunt_LevelUI>();
        currentLevel = ui.level;
        ShowLevelInfo();
    }

    void playButton_OnClick(GameObject go)
    {
        if (currentLevel == null)
            return;

        // The chosen level is passed through a static field that is set before LoadScene is
        // called.
        GameController.gameLevelPrefab = currentLevel;
        LoadSceneController.LoadScene(currentLevel.loadSceneName);
    }

    public override void Hide()
    {
        base.Hide();


    }
}
