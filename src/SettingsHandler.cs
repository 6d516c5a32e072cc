/*
 * A settings panel that shows and toggles the saved "Sound" flag. On enable, VolumeOn appears only
 * when the flag is 1, so a missing key (read as 0) shows the off icon. The toggle checks which
 * icon is active, flips both icons, saves 0 or 1 and sets AudioListener.volume to match.
 */
using UnityEngine;

public class SettingsHandler : MonoBehaviour
{
	public GameObject VolumeOn;

	public GameObject VolumeOff;

	private void OnEnable()
	{
		if (PlayerPrefs.GetInt("Sound") == 1)
		{
			this.VolumeOn.SetActive(true);
			this.VolumeOff.SetActive(false);
		}
		else
		{
			this.VolumeOn.SetActive(false);
			this.VolumeOff.SetActive(true);
		}
	}

	public void OnCloseClick()
	{
		base.gameObject.SetActive(false);
	}

	public void OnMoreGamesClick()
	{
		PluginManager.Instance.MoreGames();
	}

	public void PrivacyPolicyClick()
	{
		Application.OpenURL("http://studio.example/privacypolicy.html");
	}

	public void OnVolumeButtonClick()
	{
		// activeInHierarchy also depends on the parents, which are active while this panel is
		// clicked.
		if (this.VolumeOn.activeInHierarchy)
		{
			this.VolumeOn.SetActive(false);
			this.VolumeOff.SetActive(true);
			PlayerPrefs.SetInt("Sound", 0);
			AudioListener.volume = 0f;
		}
		else
		{
			this.VolumeOn.SetActive(true);
			this.VolumeOff.SetActive(false);
			PlayerPrefs.SetInt("Sound", 1);
			AudioListener.volume = 1f;
		}
	}
}
