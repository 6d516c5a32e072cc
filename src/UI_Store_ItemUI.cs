/*
 * One store entry. SetData fills the icon, name, count and price layout from a StoreItemData and
 * keeps it for getData. SetNewListener forwards a click handler to the buy button.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Store_ItemUI : MonoBehaviour
{

    public GUI_Button buyButton;
    public Image icon;
    public Image buyIcon;
    public Text price;
    public Text itemName;
    public Text getCount;

    private StoreItemData m_data;
    public StoreItemData getData
    {
        get
        {
            return m_data;
        }
    }

    public void SetData(StoreItemData data)
    {
        m_data = data;
        if (data.buyType == StoreItemData.StoreItemBuyType.Coin)
        {
            // The price text is written only for coin purchases; a Money item keeps whatever price
            // text the view already holds.
            price.text = data.priceString;
        }
        icon.sprite = data.icon;
        // The icon is a 256-pixel square scaled by iconSize; for example 0.5 gives 128x128.
        icon.GetComponent<RectTransform>().sizeDelta = new Vector2(256, 256) * data.iconSize;
        itemName.text = data.name;
        getCount.text = "X" + data.count;

        switch (data.buyType)
        {
            case StoreItemData.StoreItemBuyType.Coin:
                // Coin prices shift 14 units right to make room for the coin icon shown next to
                // them; Money prices sit centred with that icon hidden.
                price.GetComponent<RectTransform>().anchoredPosition = new Vector2(14, 0);
                buyIcon.gameObject.SetActive(true);
                break;
            case StoreItemData.StoreItemBuyType.Money:
                price.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
                buyIcon.gameObject.SetActive(false);
                break;
        }
    }

    public void SetNewListener(GUI_Button.OnGUI_ButtonEventClick clickEvent)
    {
        buyButton.SetNewListener(clickEvent);
    }
}
