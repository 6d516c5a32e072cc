/*
 * Shows one pooled entry of the hunt level list: the level's number, its star rating, its lock
 * state and a row of up to five animal sprites. SetLevel is the entry point. It stores the level,
 * reloads its saved data and calls SetAnimalImg with the 1-based level number. It then switches
 * between the unlocked and locked layouts and toggles a gray shader through the GUI_Materials
 * component. UI_HuntUI reuses entries across groups, so each call must overwrite or reset whatever
 * an earlier level left on the same entry.
 */
using UnityEngine.UI;
using UnityEngine;

public class UI_Hunt_LevelUI : MonoBehaviour
{
    /// <summary>
    /// Chosen by starCount: counts 1, 2 and 3 map to these sprites, and a count of 0 reuses
    /// star1Icon, dimmed.
    /// </summary>
    public Sprite star3Icon;
    public Sprite star2Icon;
    public Sprite star1Icon;
    public Text levelText;
    public Image starImage;

    /// <summary>
    /// SetLevel always sets unlockUI and lockUI to opposite states.
    /// </summary>
    public GameObject  unlockUI;
    public GameObject lockUI;
    /// <summary>
    /// Parent of the five image children that SetAnimalImg fills and hides; SetAnimalImg also
    /// repositions it on every call.
    /// </summary>
    public GameObject AnimalImageObj ;
    

    /// <summary>
    /// Filled on the first access of gUI_Materials; if the GameObject has no GUI_Materials, the
    /// cache stays null and each access searches again.
    /// </summary>
    GUI_Materials m_guiMaterials;
    public GUI_Materials gUI_Materials
    {
        get
        {
            if (m_guiMaterials == null) {
                m_guiMaterials = GetComponent<GUI_Materials>();
            }
            return m_guiMaterials;
        }
    }

    /// <summary>
    /// Set only by a SetLevel call with a non-null level, and read back through level when
    /// UI_HuntUI handles a click on this entry.
    /// </summary>
    GameLevel m_level;
    public GameLevel level { get { return m_level; } }

    // Use this for initialization
    void Start()
    {

    }
    /// <summary>
    /// N is the 1-based level number (levelID + 1). AnimalImageObj needs at least five children,
    /// and each child that gets a sprite needs an Image. Only 1 to 24 are handled. Any other N
    /// leaves the sprites from the previous call unchanged.
    /// </summary>
    public void SetAnimalImg(int N)
    {
        // The offset is written on every call, including N outside 1 to 24, so any position change
        // made elsewhere is undone.
        AnimalImageObj.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(-350, 0);
        // The five children are shown first, so a child hidden by an earlier call on this reused
        // entry shows again when a later level lists more animals.
        for (int i = 0; i < 5; i++)
            AnimalImageObj.transform.GetChild(i).gameObject.SetActive(true);
        // Each case writes sprites to the first k children and hides children k to 4, with k from
        // 1 to 5. The sprites come from MenuHandler.instance.AllAnimals at indices 0 to 11, so
        // that array needs at least 12 entries and MenuHandler.instance must exist.
        switch (N)
        {
            // Level 1 is the only case with a single sprite: child 0 gets AllAnimals[3] and
            // children 1 to 4 are hidden.
            case 1:
                AnimalImageObj.transform.GetChild(0).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[3];
            AnimalImageObj.transform.GetChild(1).gameObject.SetActive(false);
            AnimalImageObj.transform.GetChild(2).gameObject.SetActive(false);
            AnimalImageObj.transform.GetChild(3).gameObject.SetActive(false);
            AnimalImageObj.transform.GetChild(4).gameObject.SetActive(false);
                break;
            // Levels 2, 3 and 21 show two sprites, so children 2 to 4 are hidden.
            case 2:
                AnimalImageObj.transform.GetChild(0).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[3];
            AnimalImageObj.transform.GetChild(1).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[2];
            AnimalImageObj.transform.GetChild(2).gameObject.SetActive(false);
            AnimalImageObj.transform.GetChild(3).gameObject.SetActive(false);
            AnimalImageObj.transform.GetChild(4).gameObject.SetActive(false);
                break;
            case 3:
                AnimalImageObj.transform.GetChild(0).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[11];
            AnimalImageObj.transform.GetChild(1).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[4];
            AnimalImageObj.transform.GetChild(2).gameObject.SetActive(false);
            AnimalImageObj.transform.GetChild(3).gameObject.SetActive(false);
            AnimalImageObj.transform.GetChild(4).gameObject.SetActive(false);
                break;
            // Levels 4, 5, 7, 8, 9, 12, 13, 15, 19, 20 and 23 fill three children and hide
            // children 3 and 4.
            case 4:
                AnimalImageObj.transform.GetChild(0).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[3]; ;
            AnimalImageObj.transform.GetChild(1).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[6];
            AnimalImageObj.transform.GetChild(2).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[11];
            AnimalImageObj.transform.GetChild(3).gameObject.SetActive(false);
            AnimalImageObj.transform.GetChild(4).gameObject.SetActive(false);
                break;
            // Child order sets display order: level 5 puts AllAnimals[2] before AllAnimals[3], the
            // reverse of level 2.
            case 5:
                AnimalImageObj.transform.GetChild(0).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[2]; ;
            AnimalImageObj.transform.GetChild(1).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[3];
            AnimalImageObj.transform.GetChild(2).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[11] ;
            AnimalImageObj.transform.GetChild(3).gameObject.SetActive(false);
            AnimalImageObj.transform.GetChild(4).gameObject.SetActive(false);
                break;
            // Levels 6, 11 and 24 fill all five children and hide none, so they depend on the loop
            // above to show children that an earlier level hid.
            case 6:
                AnimalImageObj.transform.GetChild(0).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[2];
            AnimalImageObj.transform.GetChild(1).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[3];
            AnimalImageObj.transform.GetChild(2).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[4];
            AnimalImageObj.transform.GetChild(3).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[11];
            AnimalImageObj.transform.GetChild(4).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[9];
                break;
            case 7:
                AnimalImageObj.transform.GetChild(0).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[0];
            AnimalImageObj.transform.GetChild(1).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[3];
            AnimalImageObj.transform.GetChild(2).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[2];
            AnimalImageObj.transform.GetChild(3).gameObject.SetActive(false);
            AnimalImageObj.transform.GetChild(4).gameObject.SetActive(false);
                break;
            case 8:
                AnimalImageObj.transform.GetChild(0).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[1];
            AnimalImageObj.transform.GetChild(1).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[3];
            AnimalImageObj.transform.GetChild(2).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[4];
            AnimalImageObj.transform.GetChild(3).gameObject.SetActive(false);
            AnimalImageObj.transform.GetChild(4).gameObject.SetActive(false);
                break;
            case 9:
                AnimalImageObj.transform.GetChild(0).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[10];
            AnimalImageObj.transform.GetChild(1).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[0];
            AnimalImageObj.transform.GetChild(2).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[4];
            AnimalImageObj.transform.GetChild(3).gameObject.SetActive(false);
            AnimalImageObj.transform.GetChild(4).gameObject.SetActive(false);
                break;
            // Levels 10, 14, 16, 17, 18 and 22 fill four children, so only child 4 is hidden.
            case 10:
                AnimalImageObj.transform.GetChild(0).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[5]; ;
            AnimalImageObj.transform.GetChild(1).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[7];
            AnimalImageObj.transform.GetChild(2).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[4];
            AnimalImageObj.transform.GetChild(3).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[0];
            AnimalImageObj.transform.GetChild(4).gameObject.SetActive(false);
                break;
            // Second of the three five-sprite cases; no child is hidden.
            case 11:
                AnimalImageObj.transform.GetChild(0).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[5];
            AnimalImageObj.transform.GetChild(1).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[8];
            AnimalImageObj.transform.GetChild(2).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[6];
            AnimalImageObj.transform.GetChild(3).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[4];
            AnimalImageObj.transform.GetChild(4).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[2];
                break;
            case 12:
                AnimalImageObj.transform.GetChild(0).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[7];
            AnimalImageObj.transform.GetChild(1).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[2];
            AnimalImageObj.transform.GetChild(2).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[0];
            AnimalImageObj.transform.GetChild(3).gameObject.SetActive(false);
            AnimalImageObj.transform.GetChild(4).gameObject.SetActive(false);
                break;
            case 13:
                AnimalImageObj.transform.GetChild(0).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[5];
            AnimalImageObj.transform.GetChild(1).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[0];
            AnimalImageObj.transform.GetChild(2).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[10];
            AnimalImageObj.transform.GetChild(3).gameObject.SetActive(false);
            AnimalImageObj.transform.GetChild(4).gameObject.SetActive(false);
                break;
            case 14:
                AnimalImageObj.transform.GetChild(0).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[9];
            AnimalImageObj.transform.GetChild(1).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[3];
            AnimalImageObj.transform.GetChild(2).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[11];
            AnimalImageObj.transform.GetChild(3).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[4];
            AnimalImageObj.transform.GetChild(4).gameObject.SetActive(false);
                break;
            case 15:
                AnimalImageObj.transform.GetChild(0).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[8];
            AnimalImageObj.transform.GetChild(1).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[1];
            AnimalImageObj.transform.GetChild(2).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[0];
            AnimalImageObj.transform.GetChild(3).gameObject.SetActive(false);
            AnimalImageObj.transform.GetChild(4).gameObject.SetActive(false);
                break;
            case 16:
                AnimalImageObj.transform.GetChild(0).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[3];
            AnimalImageObj.transform.GetChild(1).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[9];
            AnimalImageObj.transform.GetChild(2).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[7];
            AnimalImageObj.transform.GetChild(3).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[5];
            AnimalImageObj.transform.GetChild(4).gameObject.SetActive(false);
                break;
            case 17:
                AnimalImageObj.transform.GetChild(0).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[5]; ;
            AnimalImageObj.transform.GetChild(1).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[6];
            AnimalImageObj.transform.GetChild(2).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[11];
            AnimalImageObj.transform.GetChild(3).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[2];
            AnimalImageObj.transform.GetChild(4).gameObject.SetActive(false);
                break;
            case 18:
                AnimalImageObj.transform.GetChild(0).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[9];
            AnimalImageObj.transform.GetChild(1).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[3];
            AnimalImageObj.transform.GetChild(2).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[10];
            AnimalImageObj.transform.GetChild(3).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[8];
            AnimalImageObj.transform.GetChild(4).gameObject.SetActive(false);
                break;
            case 19:
                AnimalImageObj.transform.GetChild(0).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[4] ;
            AnimalImageObj.transform.GetChild(1).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[11];
            AnimalImageObj.transform.GetChild(2).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[0];
            AnimalImageObj.transform.GetChild(3).gameObject.SetActive(false);
            AnimalImageObj.transform.GetChild(4).gameObject.SetActive(false);
                break;
            case 20:
                AnimalImageObj.transform.GetChild(0).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[6];
            AnimalImageObj.transform.GetChild(1).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[8];
            AnimalImageObj.transform.GetChild(2).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[1];
            AnimalImageObj.transform.GetChild(3).gameObject.SetActive(false);
            AnimalImageObj.transform.GetChild(4).gameObject.SetActive(false);
                break;
            // The last two-sprite case: only children 0 and 1 stay visible.
            case 21:
                AnimalImageObj.transform.GetChild(0).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[5];
            AnimalImageObj.transform.GetChild(1).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[8];
            AnimalImageObj.transform.GetChild(2).gameObject.SetActive(false);
            AnimalImageObj.transform.GetChild(3).gameObject.SetActive(false);
            AnimalImageObj.transform.GetChild(4).gameObject.SetActive(false);
                break;
            case 22:
                AnimalImageObj.transform.GetChild(0).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[7];
            AnimalImageObj.transform.GetChild(1).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[1];
            AnimalImageObj.transform.GetChild(2).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[10];
            AnimalImageObj.transform.GetChild(3).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[3];
            AnimalImageObj.transform.GetChild(4).gameObject.SetActive(false);
                break;
            case 23:
                AnimalImageObj.transform.GetChild(0).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[6];
            AnimalImageObj.transform.GetChild(1).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[8];
            AnimalImageObj.transform.GetChild(2).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[5];
            AnimalImageObj.transform.GetChild(3).gameObject.SetActive(false);
            AnimalImageObj.transform.GetChild(4).gameObject.SetActive(false);
                break;
            // Highest handled number; level 25 and above fall through to default.
            case 24:
                AnimalImageObj.transform.GetChild(0).GetComponent<Image>().sprite =MenuHandler.instance.AllAnimals[5];
            AnimalImageObj.transform.GetChild(1).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[9];
            AnimalImageObj.transform.GetChild(2).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[0];
            AnimalImageObj.transform.GetChild(3).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[10];
            AnimalImageObj.transform.GetChild(4).GetComponent<Image>().sprite = MenuHandler.instance.AllAnimals[11];
                break;
            // The loop above has just made all five children visible, so an unhandled N, such as
            // 25 from levelID 24, shows all five with whatever sprites they last held.
            default: break;
        }
    }
    /// <summary>
    /// Fills this entry for one level; UI_HuntUI calls it for each visible list entry whenever it
    /// shows a group.
    /// </summary>
    public void SetLevel(GameLevel setLevel)
    {
        // A null level leaves both the display and m_level as they were.
        if (setLevel == null)
            return;

        m_level = setLevel;
        // LoadData runs before isUnlock and starCount are read, so the entry reflects saved
        // progress.
        setLevel.LoadData();
        levelText.text = "Level:" + (setLevel.levelID + 1);
        // levelID 0 gives N = 1, so only levelIDs 0 to 23 get a matching animal row.
        SetAnimalImg(setLevel.levelID+1);
        if (setLevel.isUnlock)
        {
            // Reset to white first because the zero-star case dims the image; without this, an
            // entry reused from a zero-star level would stay dim at 1, 2 or 3 stars.
            starImage.color = Color.white;
            // Example: starCount 2 gives star2Icon at full white, while a count outside 0 to 3
            // keeps white and the previous sprite.
            switch (setLevel.starCount)
            {
                case 0:
                    // Zero stars show the one-star sprite as black at 40 percent opacity.
                    starImage.color = new Color(0, 0, 0, 0.4f);
                    starImage.sprite = star1Icon;
                    break;
                case 1:
                    starImage.sprite = star1Icon;
                    break;
                case 2:
                    starImage.sprite = star2Icon;
                    break;
                case 3:
                    starImage.sprite = star3Icon;
                    break;
                default: break;
            }
            unlockUI.SetActive(true);
            lockUI.SetActive(false);
            // Removes the gray shader that a locked level may have left on this reused entry.
            gUI_Materials.CancelGrayShader();

        }
        else
        {
            // Locked levels skip the star setup, so starImage keeps whatever color and sprite it
            // last had.
            unlockUI.SetActive(false);
            lockUI.SetActive(true);
            // Grays the whole entry; this needs a GUI_Materials component on the same GameObject,
            // because the getter returns null without one.
            gUI_Materials.SetGrayShader();
        }
       


    }
}
