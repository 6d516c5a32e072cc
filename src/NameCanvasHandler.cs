/*
 * Runs the name and avatar entry canvas. Awake adds the "PlayerName", "Avatar" and "AvatarNo" keys
 * if they are missing, Start picks a random avatar, and each enable lowers the background volume
 * to 0.4 after half a second. OnAvatarClick highlights one avatar and saves its sprite name and
 * index. OnOkClick accepts a name of 1 to 10 characters, saves it, shows it in the menu, opens the
 * game mode object and hides this canvas. It restores the volume to 0.7 whether or not the name is
 * accepted.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class NameCanvasHandler : MonoBehaviour
{
	public static string PlayerName;

	public GameObject PlayerNameInMenu;

	public GameObject TextFromInputField;

	public GameObject MultiPlayerGameModeObj;

	public GameObject[] Avatar;

	public Image MainAvatarImg;

	/// <summary>
	/// The two colors differ only in alpha: 0.5 dims the avatars that are not selected and 1 shows
	/// the selected one.
	/// </summary>
	private Color Alpha = new Color(255f, 255f, 255f, 0.5f);

	private Color FullColo = new Color(255f, 255f, 255f, 1f);

	public static NameCanvasHandler instance;

	private void Awake()
	{
		NameCanvasHandler.instance = this;
		if (!PlayerPrefs.HasKey("PlayerName"))
		{
			PlayerPrefs.SetString("PlayerName", null);
		}
		if (!PlayerPrefs.HasKey("Avatar"))
		{
			PlayerPrefs.SetString("Avatar", null);
		}
		if (!PlayerPrefs.HasKey("AvatarNo"))
		{
			PlayerPrefs.SetInt("AvatarNo", 0);
		}
	}

	private void Start()
	{
		// The upper bound is excluded, so N is always a valid index. Because the click saves
		// AvatarNo, this overwrites any earlier choice whenever the canvas starts.
		this.OnAvatarClick(UnityEngine.Random.Range(0, this.Avatar.Length));
	}

	private void OnEnable()
	{
		// Invoke finds Del by its name, so renaming the method would stop the volume change.
		base.Invoke("Del", 0.5f);
	}

	public void OnAvatarClick(int N)
	{
		SoundManager.instance.BulletTravelling(SoundManager.instance.ButtonClickk);
		for (int i = 0; i < this.Avatar.Length; i++)
		{
			// The avatar at N shows its first child, gets full alpha and grows to 1.3 over 0.1 s.
			// All others go back to scale 1 and are dimmed. If N is out of range, every avatar is
			// dimmed and nothing is saved.
			if (i == N)
			{
				this.Avatar[i].transform.GetChild(0).gameObject.SetActive(true);
				this.Avatar[i].GetComponent<Image>().color = this.FullColo;
				iTween.ScaleTo(this.Avatar[i], iTween.Hash(new object[]
				{
					"x",
					1.3f,
					"y",
					1.3f,
					"z",
					1.3f,
					"delay",
					0.01f,
					"time",
					0.1f
				}));
                MainAvatarImg.sprite = Avatar[i].GetComponent<Image>().sprite;
                PlayerPrefs.SetString("Avatar", this.MainAvatarImg.sprite.name);
				// MenuHandler maps AvatarNo through its own AllImages array, so both arrays must
				// list the pictures in the same order.
				PlayerPrefs.SetInt("AvatarNo", N);
			}
			else
			{
				this.Avatar[i].transform.GetChild(0).gameObject.SetActive(false);
				this.Avatar[i].GetComponent<Image>().color = this.Alpha;
				iTween.ScaleTo(this.Avatar[i], iTween.Hash(new object[]
				{
					"x",
					1f,
					"y",
					1f,
					"z",
					1f,
					"delay",
					0.01f,
					"time",
					0.1f
				}));
			}
		}
	}

	private void Del()
	{
		SoundManager.instance.BgAS.volume = 0.4f;
	}

	public void OnOkClick()
	{
		SoundManager.instance.BulletTravelling(SoundManager.instance.OkClick);
		SoundManager.instance.BgAS.volume = 0.7f;
		NameCanvasHandler.PlayerName = this.TextFromInputField.GetComponent<Text>().text;
		// For example, "Bob" (3 characters) is accepted. An 11-character name gets the
		// 10-character tip and an empty name gets the one-character tip.
		if (NameCanvasHandler.PlayerName.Length >= 1 && NameCanvasHandler.PlayerName.Length <= 10)
		{
			PlayerPrefs.SetString("PlayerName", NameCanvasHandler.PlayerName);
			this.PlayerNameInMenu.GetComponent<Text>().text = PlayerPrefs.GetString("PlayerName");
			this.MultiPlayerGameModeObj.SetActive(true);
			base.gameObject.SetActive(false);
		}
		else
		{
			if (NameCanvasHandler.PlayerName.Length == 0)
			{
                Cyvotor_ComponentSingletonObject<UI_TipsUI>.instance.Show("Please Enter Atleast One Character..");
            }
			if (NameCanvasHandler.PlayerName.Length > 10)
			{
                Cyvotor_ComponentSingletonObject<UI_TipsUI>.instance.Show("10 Characters Only..");
            }
		}
	}
}
