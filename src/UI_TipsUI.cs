using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A short message over the menu, such as "Not enough gold!". The panel starts active in the
/// scene so that Awake records it, then hides itself until Show; each Show hides it again after
/// two seconds.
/// </summary>
public class UI_TipsUI : Cyvotor_ComponentSingletonObject<UI_TipsUI>
{
    public Text tipText;

    public override void Awake()
    {
        base.Awake();
        gameObject.SetActive(false);
    }

    public override void Show()
    {
        Show("Not enough gold!");
    }

    public void Show(string text)
    {
        tipText.text = text;
        Debug.Log("Tip: " + text);
        base.Show();
        CancelInvoke("Hide");
        Invoke("Hide", 2f);
    }
}
