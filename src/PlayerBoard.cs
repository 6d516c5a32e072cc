/*
 * Fills the versus board each time it is enabled. It slides Strip to local y −1400 over 9 s with
 * an exponential ease-out and shows the saved player name. It sets this player's avatar through
 * MenuHandler.LoadMplayerIcon and picks the mode sprite from MultiPlayerSetUp.MultiplayerMode.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerBoard : MonoBehaviour
{
	public Image M_playerAvatar;

	public Image O_PlayerAvatar;

	public Image ModeText;

	public Text M_PlayerTxt;

	public Text O_PlayerTxt;

	public static PlayerBoard instance;

	public Sprite Easy;

	public Sprite Medium;

	public Sprite Hard;

	public GameObject Strip;

	private void Awake()
	{
		PlayerBoard.instance = this;
	}

	private void OnEnable()
	{
		iTween.MoveTo(this.Strip, iTween.Hash(new object[]
		{
			"y",
			-1400,
			"time",
			9f,
			"easetype",
            iTween.EaseType.easeOutExpo,
			"islocal",
			true
		}));
		this.M_PlayerTxt.text = PlayerPrefs.GetString("PlayerName");
		// This needs MenuHandler.instance, which is set in MenuHandler.Awake.
		MenuHandler.instance.LoadMplayerIcon(this.M_playerAvatar);
		// Modes other than 1, 2 and 3 leave the mode image unchanged.
		if (MultiPlayerSetUp.MultiplayerMode == 1)
		{
			this.ModeText.GetComponent<Image>().sprite = this.Easy;
		}
		if (MultiPlayerSetUp.MultiplayerMode == 2)
		{
			this.ModeText.GetComponent<Image>().sprite = this.Medium;
		}
		if (MultiPlayerSetUp.MultiplayerMode == 3)
		{
			this.ModeText.GetComponent<Image>().sprite = this.Hard;
		}
	}

	private void Update()
	{
	}
}
