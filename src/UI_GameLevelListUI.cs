/*
 * Builds the level-select screen and tracks the level the player has picked. Awake sizes the
 * scroll grid from the canvas width and makes one icon root per level group: the existing
 * levelRoot for group 0 and clones for the rest. It fills each root with icons made from the
 * levelIcon template. Each unlocked level met while filling becomes the selection, so the last
 * unlocked level in group and level order ends up selected. Clicks on unlocked icons change the
 * selection, and the play button loads that level's scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// GameLevel选关界面。
/// </summary>
public class UI_GameLevelListUI : Cyvotor_ComponentSingletonObject<UI_GameLevelListUI>
{
    public GameLevelManager levelManager;

    public UI_GameLevel_LevelIcon levelIcon;

    public Transform levelGroupRoot;
    public Transform levelRoot;
    public Transform lastFlash;  //最后一个高亮点的光

    [Header("Level Info")]
    public Text levelName;
    public Text[] starScoreText;
    public GUI_Button playButton;

    private int currentGroupID = 0;
    public static int unlockGroupID = 0;

    private UI_GameLevel_LevelIcon lastUnlockIcon;
    public Image groupImage;

    public Sprite[] groupSprites;

    private Canvas canvas;
    private GUI_ScrollChildCenter childCenter;

    private Transform[] levelRoots;

    /// <summary>
    /// Starts at 3 so the first CallDiscountPopUp can already show the popup. It is an instance
    /// field, so it restarts when the object is recreated.
    /// </summary>
    private int DiscountCount = 3;

    public override void Awake()
    {
        base.Awake();
        canvas = GetComponentInParent<Canvas>();
        childCenter = GetComponentInChildren<GUI_ScrollChildCenter>();

        // Each grid cell is 600 narrower than the canvas and 2400 tall.
        childCenter.content.GetComponent<GridLayoutGroup>().cellSize = new Vector2(canvas.GetComponent<RectTransform>().rect.width - 600f, 2400f);

        levelRoots = new Transform[levelManager.groupCount];
        float levelRootSpace = (canvas.GetComponent<RectTransform>().rect.width - 1200f) / 4f;
        // Spacing is a quarter of what is left after 1200, capped at 230. A 1920-wide canvas gives
        // 180; a 2400-wide one would give 300 and is capped to 230.
        levelRootSpace = levelRootSpace > 230f ? 230f : levelRootSpace;

        levelRoot.GetComponent<GridLayoutGroup>().spacing = new Vector2(levelRootSpace, 157f);
        // All roots are created before any of them is filled, so the clones copy levelRoot as it
        // is before icons are added to it.
        for (int i = 0; i < levelManager.groupCount; i++)
        {
            if (i == 0)
            {
                levelRoots[i] = levelRoot;
            }
            else
            {
                levelRoots[i] = Instantiate(levelRoot, levelGroupRoot);
            }
        }

        for (int i = 0; i < levelManager.groupCount; i++)
        {
            ShowGroup(i, levelRoots[i]);
        }
        playButton.SetNewListener(PlayButton_OnClick);
        Time.timeScale = 1;
    }


    /// <summary>
    /// 设置要显示的关卡组
    /// </summary>
    /// <param name="index"></param>
    private void ShowGroup(int index, Transform root)
    {
        if (index >= levelManager.groupCount)
            return;

        GameLevelGroup group = levelManager.GetGroup(index);
        for (int i = 0; i < group.levelCount; i++)
        {
            GameLevel level = group.GetLevel(i);
            UI_GameLevel_LevelIcon icon = GetLevelIcon(root);
            icon.SetLevel(level);

            if (level.isUnlock)
            {
                // A later unlocked level overwrites both the group id and the shown info, so the
                // last unlocked one wins.
                unlockGroupID = index;
                ShowLevelInfo(icon);
            }
        }
        PluginManager.Instance.SetReachedPage(AnalyticsHandler_CaltaVo.Page.LevelsPage);

    }

    private void ShowGroupUnlock(int index, Transform root)
    {
        if (index >= levelManager.groupCount)
            return;

        GameLevelGroup group = levelManager.GetGroup(index);
        for (int i = 0; i < group.levelCount; i++)
        {
            GameLevel level = group.GetLevel(i);
            // Reuses the icon already under root instead of making a new one, so child i of root
            // must be the icon for level i.
            UI_GameLevel_LevelIcon icon = GetLevelIconUnlock(root, i);
            icon.SetLevel(level);

            if (level.isUnlock)
            {
                unlockGroupID = index;
                ShowLevelInfo(icon);
            }
        }
    }

    private UI_GameLevel_LevelIcon GetLevelIconUnlock(Transform root, int index)
    {
        Debug.Log(index + root.gameObject.name);
        GameObject t = root.GetChild(index).gameObject;
        UI_GameLevel_LevelIcon icon = t.GetComponent<UI_GameLevel_LevelIcon>();
        icon.SetNewListener(LevelIcon_OnClick);
        return icon;
    }
    /// <summary>
    /// 获取关卡图标，注意GameObject需要
    /// 挂载GUI_Button和UI_GameLevel_LevelIcon组件
    /// </summary>
    /// <returns></returns>
    private UI_GameLevel_LevelIcon GetLevelIcon(Transform root)
    {
        GameObject obj = Instantiate(levelIcon.gameObject, root);
        UI_GameLevel_LevelIcon icon = obj.GetComponent<UI_GameLevel_LevelIcon>();
        icon.SetNewListener(LevelIcon_OnClick);
        return icon;
    }

    private void ShowLevelInfo(UI_GameLevel_LevelIcon icon)
    {
        lastUnlockIcon = icon;

        lastFlash.parent = lastUnlockIcon.transform;
        lastFlash.localPosition = Vector3.zero;
        // The first sibling is drawn first, so the flash sits behind the icon's other children.
        lastFlash.SetSiblingIndex(0);

        // Level ids start at 0 but are shown from 1, so id 0 reads "Level:1".
        levelName.text = "Level:" + (icon.getLevel.levelID + 1);
        for (int i = 0; i < 3; i++)
        {
            // Stars are numbered 1 to 3 while the text array is indexed 0 to 2, so starScoreText
            // needs at least three entries.
            starScoreText[i].text = icon.getLevel.GetStarScore(i + 1).ToString();
        }
        if (icon.getLevel.myGroupID < groupSprites.Length)
            return;
    }

    private void LevelIcon_OnClick(GameObject go)
    {
        UI_GameLevel_LevelIcon icon = go.GetComponent<UI_GameLevel_LevelIcon>();
        // Clicks on locked levels are ignored and leave the selection as it was.
        if (icon.getLevel.isUnlock)
        {
            ShowLevelInfo(icon);
        }
    }

    private void PlayButton_OnClick(GameObject go)
    {
        // Stored in a static field before the scene load, so the loaded scene can read which level
        // to play.
        GameController.gameLevelPrefab = lastUnlockIcon.getLevel;
        SceneManager.LoadScene(lastUnlockIcon.getLevel.loadSceneName);
    }

    private void OnEnable()
    {
        if (MenuHandler.instance)
            MenuHandler.instance.ChangeToMap();

        CallDiscountPopUp();
    }

    public void CallDiscountPopUp()
    {
        // GetInt returns 0 when the key is missing, so the popup is allowed unless the key holds
        // another value.
        if (PlayerPrefs.GetInt("UnlockEveryThing") == 0 && ServerDataHandler.Instance.CommonData.Discount.isAvailable)
        {
            // With the counter at 3, 4, 5, 6 and so on, the popup shows at 3 and 6, which is every
            // third call. The counter rises even when the popup is not allowed.
            if ((DiscountCount % 3) == 0 && MenuHandler.instance)
            {
                MenuHandler.instance.DiscountPopUp.SetActive(true);
            }
        }
        DiscountCount++;
    }

    public void UnlockAllLevelsData()
    {
        for (int i = 0; i < levelManager.groupCount; i++)
        {
            GameLevelGroup group = levelManager.GetGroup(i);
            for (int j = 0; j < group.levelCount; j++)
            {
                GameLevel level = group.GetLevel(j);
                // Only the level objects change here. The icons are updated when
                // UnlockAllLevelsGraphic re-applies each level to its existing icon.
                level.Unlock();
             }
        }
    }

    public void UnlockAllLevelsGraphic()
    {
        for (int i = 0; i < levelManager.groupCount; i++)
        {
            ShowGroupUnlock(i, levelRoots[i]);
        }
        playButton.SetNewListener(PlayButton_OnClick);
        // Repeats the listener setup and time-scale reset done in Awake.
        Time.timeScale = 1;
    }
}
