/*
 * Runs the arsenal screen, where the player browses guns, red dots and bullets on three pages,
 * buys locked items with gold and picks the item each game uses. Each page refills a shared pool
 * of row widgets from one of three inspector lists. Before a row is filled, ItemData.InitItemInfo
 * rereads that item's values from its prefab. The page then shows its first entry as a model with
 * its stat line and a buy or choose button. A choice is written to static fields on GameController
 * and saved in PlayerPrefs by list index. Awake reads those indices back, so equipped markers are
 * right the first time a page is shown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_ArsenalManagerUI : Cyvotor_ComponentSingletonObject<UI_ArsenalManagerUI>
{
    [System.Serializable]
    public class ItemData
    {
        public GameObject itemPrefab;//itemPrefab

        private GameObject m_uiPrefab;
        private int m_itemType;
        public ItemInfo itemInfo = new ItemInfo();

        public GameObject uiPrefab { get { return m_uiPrefab; } }
        public int itemType { get { return m_itemType; } }

        /// <summary>
        /// Starts from a new ItemInfo, so without a prefab every field is default (propertyValue is
        /// null), while itemType and uiPrefab keep their earlier values. The three checks are not
        /// exclusive: on a prefab with both a gun and a bullet component, the bullet block runs
        /// last and its values win. Load is called on each component before its fields are copied.
        /// </summary>
        public void InitItemInfo()
        {
            itemInfo = new ItemInfo();

            if (itemPrefab != null)
            {
                ShootingGun gun = itemPrefab.GetComponent<ShootingGun>();
                ShootingRedDot mirror = itemPrefab.GetComponent<ShootingRedDot>();
                ShootingBullet bullet = itemPrefab.GetComponent<ShootingBullet>();

                if (gun != null)
                {
                    gun.Load();
                    itemInfo.propertyValue = gun.power;
                    itemInfo.icon = gun.icon;
                    itemInfo.isUnlock = gun.isUnlock;
                    itemInfo.price = gun.price;

                    m_itemType = 0;
                    m_uiPrefab = gun.uiModel;
                }
                if (mirror != null)
                {
                    mirror.Load();
                    itemInfo.propertyValue = mirror.zoom;
                    itemInfo.icon = mirror.icon;
                    itemInfo.isUnlock = mirror.isUnlock;
                    itemInfo.price = mirror.price;

                    m_itemType = 1;
                    m_uiPrefab = mirror.uiModel;
                }
                if (bullet != null)
                {
                    bullet.Load();
                    itemInfo.propertyValue = bullet.windResistance;
                    itemInfo.icon = bullet.icon;
                    itemInfo.isUnlock = bullet.isUnlock;
                    itemInfo.price = bullet.price;

                    m_itemType = 2;
                    m_uiPrefab = bullet.uiModel;
                }
            }
        }

        /// <summary>
        /// Expects itemPrefab to be set, and buyButton_OnClick checks this before calling. The
        /// cached isUnlock is set directly, so the screen can redraw without running InitItemInfo
        /// again.
        /// </summary>
        public void Unlock()
        {
            ShootingGun gun = itemPrefab.GetComponent<ShootingGun>();
            ShootingRedDot mirror = itemPrefab.GetComponent<ShootingRedDot>();
            ShootingBullet bullet = itemPrefab.GetComponent<ShootingBullet>();

            if (gun != null)
            {
                gun.Unlock();
            }
            if (mirror != null)
            {
                mirror.Unlock();
            }
            if (bullet != null)
            {
                bullet.Unlock();
            }

            itemInfo.isUnlock = true;
        }
    }

    /// <summary>
    /// Holds one item's display values. InitItemInfo replaces the whole object, so a reference kept
    /// across a page visit still holds the old values.
    /// </summary>
    public class ItemInfo
    {
        public ShootingPropertyValue propertyValue;
        public Sprite icon;
        public bool isUnlock;
        public int price;
    }

    public Camera arsenalCamera;

    /// <summary>
    /// Template row that is cloned for every pooled row under itemUIRoot. The template itself never
    /// joins the pool.
    /// </summary>
    public UI_Arsenal_ItemUI itemUI;
    public Transform itemUIRoot;

    public Transform arsenalRoot;
    public Transform gunRoot;
    public Transform redDotRoot;
    public Transform bulletRoot;

    [Header("Image")]
    public Image propertyValueIcon;

    [Header("Text")]
    public Text pageNameText;
    public Text introductionText;
    public Text propertyValueName;
    public Text propertyValueText;

    [Header("Buttons")]
    public GUI_Button gunsPageButton;
    public GUI_Button redDotsPageButton;
    public GUI_Button bulletsPageButton;
    public GUI_Button buyButton;
    public GUI_Button chooseButton;

    /// <summary>
    /// Row pool shared by all three pages. It only grows, up to the longest list shown so far.
    /// </summary>
    private List<UI_Arsenal_ItemUI> itemUIList = new List<UI_Arsenal_ItemUI>();
    public List<ItemData> gunDatas = new List<ItemData>();
    public List<ItemData> redDotDatas = new List<ItemData>();
    public List<ItemData> bulletDatas = new List<ItemData>();

    /// <summary>
    /// pageID is 0, 1 or 2 for the shown page, and it starts at 0. Because of that, the guns page
    /// button does nothing until another page has been opened. itemID is curShowItem's index in
    /// that page's list, and it is what SaveChooseItem stores.
    /// </summary>
    private int pageID;
    private int itemID;
    private ItemData curShowItem = null;
    private UI_Arsenal_ItemUI curShowItemUI = null;
    private GameObject curShowModel = null;

    public Color buttonShowColor = Color.white;
    public Color buttonHideColor = Color.black;

    /// <summary>
    /// LoadChooseItem runs here, before any page is built, so IsEauipped already sees the saved
    /// choices. scaleRate is the width a 1920 by 1080 frame has at the screen's height, and the
    /// side margins are fixed fractions of that width converted to fractions of the real width. At
    /// 2400x1080, scaleRate is 1920, so left is 0.1464, right is 0.0216 and the viewport width is
    /// 0.832.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
        gunsPageButton.SetNewListener(gunsPageButton_OnClick);
        redDotsPageButton.SetNewListener(redDotsPageButton_OnClick);
        bulletsPageButton.SetNewListener(bulletsPageButton_OnClick);
        buyButton.SetNewListener(buyButton_OnClick);
        chooseButton.SetNewListener(chooseButton_OnClick);

        LoadChooseItem();

        float scaleRate = (float)Screen.height * 1920 / 1080;
        float leftRateToCanvas = scaleRate * 0.183f / Screen.width;
        float rightRateToCanvas = scaleRate * 0.027f / Screen.width;
        arsenalCamera.rect = new Rect(leftRateToCanvas, 0.21f, 1 - leftRateToCanvas - rightRateToCanvas, 0.56f);
    }

    void OnEnable()
    {
        if(MenuHandler.instance)
        {
            MenuHandler.instance.CangeToBlue();
        }
    }

    /// <summary>
    /// Every row is hidden first because the pool may hold rows from a longer page, and
    /// SetItemUIList turns on only as many as the new list needs. pageID is set after the rows are
    /// filled and before ShowCurrentItem, which reads it to pick the list. An id outside 0 to 2
    /// fills no rows and leaves the texts unchanged.
    /// </summary>
    public void ShowItemList(int id)
    {
        HideAllItemUI();
        SetItemUIList(id);

        switch (id)
        {
            case 0:
                introductionText.text = "Choose a Gun to play the game.";
                pageNameText.text = "GUNS";
                SetSelectPageButton(gunsPageButton);
                break;
            case 1:
                introductionText.text = "Choose a RedDot to play the game.";
                pageNameText.text = "RED DOTS";
                SetSelectPageButton(redDotsPageButton);
                break;
            case 2:
                introductionText.text = "Choose a Bullet to play the game.";
                pageNameText.text = "BULLETS";
                SetSelectPageButton(bulletsPageButton);
                break;
        }

        pageID = id;

        // The first row shows the first entry, so a purchase refreshes that row.
        curShowItemUI = itemUIList.Count > 0 ? itemUIList[0] : null;
        ShowCurrentItem(0);
        PluginManager.Instance.SetReachedPage(AnalyticsHandler_CaltaVo.Page.UpdatesPage);
    }

    /// <summary>
    /// Row i shows entry i and gets i as its ID, which ItemUI_OnClick later uses as the list index.
    /// InitItemInfo runs on every visit, so prices and unlock flags are never cached between
    /// visits.
    /// </summary>
    private void SetItemUIList(int id)
    {
        switch (id)
        {
            case 0:
                for (int id0 = 0; id0 < gunDatas.Count; id0++)
                {
                    UI_Arsenal_ItemUI itemUI0 = GetItemUI(id0);

                    ItemData itemData0 = gunDatas[id0];

                    itemData0.InitItemInfo();

                    itemUI0.SetItemData(itemData0, id0);
                }
                break;
            case 1:
                for (int id1 = 0; id1 < redDotDatas.Count; id1++)
                {
                    UI_Arsenal_ItemUI itemUI1 = GetItemUI(id1);

                    ItemData itemData1 = redDotDatas[id1];

                    itemData1.InitItemInfo();

                    itemUI1.SetItemData(itemData1, id1);
                }
                break;
            case 2:
                for (int id2 = 0; id2 < bulletDatas.Count; id2++)
                {
                    UI_Arsenal_ItemUI itemUI2 = GetItemUI(id2);

                    ItemData itemData2 = bulletDatas[id2];

                    itemData2.InitItemInfo();

                    itemUI2.SetItemData(itemData2, id2);
                }
                break;
        }

    }

    /// <summary>
    /// Reuses the pooled row at index or clones a new one. Callers ask for 0, 1, 2 in order, so a
    /// clone lands at exactly that index. Every returned row is active.
    /// </summary>
    private UI_Arsenal_ItemUI GetItemUI(int index)
    {
        UI_Arsenal_ItemUI itemUI = null;

        if (index < itemUIList.Count)
        {
            itemUI = itemUIList[index];
        }
        else
        {
            itemUI = GetItemUI();
        }

        itemUI.gameObject.SetActive(true);

        return itemUI;
    }

    /// <summary>
    /// The click handler is attached once, when the clone is made, and the clone joins the pool for
    /// reuse.
    /// </summary>
    private UI_Arsenal_ItemUI GetItemUI()
    {
        GameObject itemUIModel = Instantiate(itemUI.gameObject, itemUIRoot);
        UI_Arsenal_ItemUI itemUI1 = itemUIModel.GetComponent<UI_Arsenal_ItemUI>();

        itemUI1.SetNewListener(ItemUI_OnClick);
        itemUIList.Add(itemUI1);

        return itemUI1;
    }

    private void HideAllItemUI()
    {
        foreach (UI_Arsenal_ItemUI UIItem in itemUIList)
        {
            UIItem.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Only one model exists at a time: the previous one is destroyed before the new one is made
    /// under the page's root. An index past the list's end leaves curShowItem and itemID as they
    /// were. The stat line needs itemInfo filled by InitItemInfo; a value of 15 reads +15% in
    /// game!.
    /// </summary>
    private void ShowCurrentItem(int index)
    {
        if (curShowModel != null)
        {
            GameObject.Destroy(curShowModel);
        }

        switch (pageID)
        {
            case 0:
                if (index < gunDatas.Count)
                {
                    ItemData itemData0 = gunDatas[index];

                    curShowItem = itemData0;
                    itemID = index;
                    curShowModel = Instantiate(itemData0.uiPrefab, gunRoot);
                }
                break;
            case 1:
                if (index < redDotDatas.Count)
                {
                    ItemData itemData1 = redDotDatas[index];

                    curShowItem = itemData1;
                    itemID = index;
                    curShowModel = Instantiate(itemData1.uiPrefab, redDotRoot);
                }                
                break;
            case 2:
                if (index < bulletDatas.Count)
                {
                    ItemData itemData2 = bulletDatas[index];

                    curShowItem = itemData2;
                    itemID = index;
                    curShowModel = Instantiate(itemData2.uiPrefab, bulletRoot);
                }        
                break;
        }

        ShootingPropertyValue property = curShowItem.itemInfo.propertyValue;
        propertyValueIcon.sprite = property.icon;
        propertyValueName.text = property.name;
        propertyValueText.text = "+" + property.value.ToString() + "% in game!";

        // Zeroing the local pose puts the model at its root's origin, unrotated, whatever the
        // prefab's own transform is.
        if (curShowModel != null)
        {
            curShowModel.transform.localEulerAngles = Vector3.zero;
            curShowModel.transform.localPosition = Vector3.zero;
        }

        ShowCurrentButton();
    }

    /// <summary>
    /// Exactly one of the two buttons is active. A locked item shows buy with its price. An
    /// unlocked item shows choose, labelled Equipped in the show color when IsEauipped matches, or
    /// Select in the hide color otherwise.
    /// </summary>
    private void ShowCurrentButton()
    {
        if (curShowItem.itemInfo.isUnlock)
        {
            buyButton.gameObject.SetActive(false);
            chooseButton.gameObject.SetActive(true);

            if (IsEauipped(curShowItem))
            {
                chooseButton.SetText("Equipped");
                chooseButton.targetGraphic.color = buttonShowColor;
            }
            else
            {
                chooseButton.SetText("Select");
                chooseButton.targetGraphic.color = buttonHideColor;
            }
        }
        else
        {
            buyButton.gameObject.SetActive(true);
            chooseButton.gameObject.SetActive(false);

            buyButton.SetText(curShowItem.itemInfo.price.ToString());
        }
    }

    /// <summary>
    /// The row's ID indexes the list of the page now shown. The row is kept in curShowItemUI so
    /// that a later purchase redraws it.
    /// </summary>
    private void ItemUI_OnClick(GameObject go)
    {
        UI_Arsenal_ItemUI itemUI = go.GetComponent<UI_Arsenal_ItemUI>();

        curShowItemUI = itemUI;

        int id = itemUI.ID;

        ShowCurrentItem(id);
    }

    /// <summary>
    /// Clicking the page already shown returns at once, so rows and model are not rebuilt; the
    /// other two page buttons work the same way.
    /// </summary>
    private void gunsPageButton_OnClick(GameObject go)
    {
        if (pageID == 0)
            return;

        ShowItemList(0);
    }

    private void redDotsPageButton_OnClick(GameObject go)
    {
        if (pageID == 1)
            return;

        ShowItemList(1);
    }

    private void bulletsPageButton_OnClick(GameObject go)
    {
        if (pageID == 2)
            return;

        ShowItemList(2);
    }

    /// <summary>
    /// Nothing happens for a missing or already unlocked item. With enough gold, the price is taken
    /// first, then the item is unlocked and its button and row are redrawn: 500 gold and a price of
    /// 300 leave 200. Gold equal to the price is enough and leaves 0. With too little gold, the
    /// tips UI is shown and gold is untouched.
    /// </summary>
    private void buyButton_OnClick(GameObject go)
    {
        if (curShowItem == null) return;

        if (curShowItem.itemInfo.isUnlock) return;

        if (PlayerDataManager.inter.gold >= curShowItem.itemInfo.price)
        {
            PlayerDataManager.inter.gold -= curShowItem.itemInfo.price;

            if (curShowItem.itemPrefab != null)
            {
                curShowItem.Unlock();
                ShowCurrentButton();
                if (curShowItemUI != null)
                {
                    curShowItemUI.SetItemData(curShowItem);
                }
            }
        }
        else
        {
            Cyvotor_ComponentSingletonObject<UI_TipsUI>.instance.Show();
        }
    }

    /// <summary>
    /// itemType picks which GameController slot receives the component. ShowCurrentButton then
    /// relabels the button Equipped, and SaveChooseItem stores itemID under that type's key.
    /// </summary>
    private void chooseButton_OnClick(GameObject go)
    {
        if (curShowItem != null)
        {
            switch (curShowItem.itemType)
            {
                case 0:
                    GameController.gunPrefab = curShowItem.itemPrefab.GetComponent<ShootingGun>();
                    break;
                case 1:
                    GameController.redDotPrefab = curShowItem.itemPrefab.GetComponent<ShootingRedDot>();
                    break;
                case 2:
                    GameController.bulletPrefab = curShowItem.itemPrefab.GetComponent<ShootingBullet>();
                    break;
            }
            ShowCurrentButton();
            SaveChooseItem(curShowItem.itemType);
        }
    }

    /// <summary>
    /// All three page buttons get the hide color first, then the selected one gets the show color.
    /// Null buttons are skipped.
    /// </summary>
    private void SetSelectPageButton(GUI_Button selectButton)
    {
        if (gunsPageButton != null)
        {
            gunsPageButton.targetGraphic.color = buttonHideColor;
        }
        if (redDotsPageButton != null)
        {
            redDotsPageButton.targetGraphic.color = buttonHideColor;
        }
        if (bulletsPageButton != null)
        {
            bulletsPageButton.targetGraphic.color = buttonHideColor;
        }

        if (selectButton != null)
        {
            selectButton.targetGraphic.color = buttonShowColor;
        }
    }

    /// <summary>
    /// Compares the item's prefab object with the object behind all three equipped slots without
    /// looking at itemType, so a match in any slot counts.
    /// </summary>
    public bool IsEauipped(ItemData thisData)
    {
        if (GameController.gunPrefab != null && GameController.gunPrefab.gameObject == thisData.itemPrefab.gameObject)
        {
            return true;
        }

        if (GameController.redDotPrefab != null && GameController.redDotPrefab.gameObject == thisData.itemPrefab.gameObject)
        {
            return true;
        }

        if (GameController.bulletPrefab != null && GameController.bulletPrefab.gameObject == thisData.itemPrefab.gameObject)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key, so with nothing saved the first entry of
    /// each list is equipped. An index at or past a list's length, or an entry without a prefab,
    /// leaves that slot as it was. These keys must match SaveChooseItem's.
    /// </summary>
    private void LoadChooseItem()
    {
        int gunChooseID = PlayerPrefs.GetInt("PlayerChooseGunID");
        int mirrorChooseID = PlayerPrefs.GetInt("PlayerChooseSnipeMirrorID");
        int bulletChooseID = PlayerPrefs.GetInt("PlayerChooseBulletID");

        if (gunChooseID < gunDatas.Count && gunDatas[gunChooseID].itemPrefab != null)
        {
            GameController.gunPrefab = gunDatas[gunChooseID].itemPrefab.GetComponent<ShootingGun>();
        }
        if (mirrorChooseID < redDotDatas.Count && redDotDatas[mirrorChooseID].itemPrefab != null)
        {
            GameController.redDotPrefab = redDotDatas[mirrorChooseID].itemPrefab.GetComponent<ShootingRedDot>();
        }
        if (bulletChooseID < bulletDatas.Count && bulletDatas[bulletChooseID].itemPrefab != null)
        {
            GameController.bulletPrefab = bulletDatas[bulletChooseID].itemPrefab.GetComponent<ShootingBullet>();
        }
    }

    private void SaveChooseItem(int itemType)
    {
        switch (itemType)
        {
            case 0:
                PlayerPrefs.SetInt("PlayerChooseGunID", itemID);
                break;
            case 1:
                PlayerPrefs.SetInt("PlayerChooseSnipeMirrorID", itemID);
                break;
            case 2:
                PlayerPrefs.SetInt("PlayerChooseBulletID", itemID);
                break;
        }
    }

    /// <summary>
    /// Calls ShowItemList directly, so the guns page is rebuilt even when pageID is already 0.
    /// </summary>
    public override void Show()
    {
        base.Show();
        arsenalRoot.gameObject.SetActive(true);

        ShowItemList(0);
    }

    public override void Hide()
    {
        base.Hide();
        arsenalRoot.gameObject.SetActive(false);
    }

    /// <summary>
    /// Works on the singleton's list and changes only data; no row is redrawn here.
    /// </summary>
    public void UnlockAllGunsData()
    {
        foreach (ItemData itemData in UI_ArsenalManagerUI.instance.gunDatas)
        {
            itemData.Unlock();
        }
    }

    /// <summary>
    /// Unlocks and redraws row i for each gun. GetItemUI creates missing rows and activates each
    /// one, whichever page is showing.
    /// </summary>
    public void UnlockAllGunsGraphic()
    {
        for (int id = 0; id < gunDatas.Count; id++)
        {
            UI_Arsenal_ItemUI itemUI = GetItemUI(id);
            ItemData itemData = gunDatas[id];

            itemData.Unlock();

            itemUI.SetItemData(itemData, id);
        }
    }

    /// <summary>
    /// Same as the guns version for red dots: only data changes.
    /// </summary>
    public void UnlockAllRedDotsData()
    {
        foreach (ItemData itemData in UI_ArsenalManagerUI.instance.redDotDatas)
        {
            itemData.Unlock();
        }
    }

    /// <summary>
    /// Same as the guns version for red dots, redrawing and activating rows.
    /// </summary>
    public void UnlockAllRedDotsGraphic()
    {
        for (int id = 0; id < redDotDatas.Count; id++)
        {
            UI_Arsenal_ItemUI itemUI = GetItemUI(id);
            ItemData itemData = redDotDatas[id];

            itemData.Unlock();

            itemUI.SetItemData(itemData, id);
        }
    }
}
