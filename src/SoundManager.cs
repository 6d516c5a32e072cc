/*
 * Keeps one sound manager alive across scene loads and plays a caller-given clip on one of four
 * audio sources. Every play method runs only when the "Sound" preference is 1. Awake sets that
 * preference to 1 when it is missing, so sound starts on.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager instance; 
	
	public AudioSource BgAS;
	public AudioSource SingleShotAS;
	public AudioSource BulletHoleAS;
	public AudioSource BulletTravellingAS;

	public AudioClip MenuBg;
	
	public AudioClip One;
	public AudioClip Two;
	public AudioClip Three;
	public AudioClip Four;
	public AudioClip Five;
	public AudioClip Six;
	public AudioClip Seven;
	public AudioClip Eight;
	public AudioClip Nine;
	public AudioClip Ten;
	public AudioClip Eleven;
	public AudioClip Tweleve;
	public AudioClip Missed;
	public AudioClip BulletHitSound; 
	public AudioClip BulletTravellingClip; 
	public AudioClip ButtonClickk; 
	public AudioClip OkClick; 
    private void Awake()
    {
        if (!PlayerPrefs.HasKey("Sound"))
        {
            PlayerPrefs.SetInt("Sound", 1);
        }

        // The first instance becomes the shared one and survives scene loads. Any later copy, such
        // as one made when the scene holding it is loaded again, destroys its own object.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }    

	public void OnMenuBgPlay(AudioClip Clip)
	{
		// Any other value, including 0, skips the call entirely, so the source keeps its previous
		// clip.
		if(PlayerPrefs.GetInt("Sound") == 1)
		{
			BgAS.clip = Clip;
			BgAS.Play();
			
		}
	}
	public void OnAnimalDie(AudioClip Clip)
	{
	    Debug.LogError(PlayerPrefs.GetInt("Sound"));
		if(PlayerPrefs.GetInt("Sound") == 1)
		{
			// Setting a new clip and calling Play restarts this source. A shot sound therefore
			// cuts off any clip still playing here, including one started by ScoreDisplay, which
			// shares this source.
			SingleShotAS.clip = Clip;
			SingleShotAS.Play();
		}
	}

	public void ScoreDisplay(AudioClip Clip)
	{
		if(PlayerPrefs.GetInt("Sound") == 1)
		{
			SingleShotAS.clip      = Clip;
			SingleShotAS.Play();
		}
	}

	public void BulletHoleSound(AudioClip Clip)
	{
		if(PlayerPrefs.GetInt("Sound") == 1)
		{
			BulletHoleAS.clip      = Clip;
			BulletHoleAS.Play();
		}
	}


    public void BulletTravelling(AudioClip Clip)
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            BulletTravellingAS.clip = Clip;
            BulletTravellingAS.Play();
        }
    }


    public void OnButtonClick(AudioClip Clip)
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            // Button clicks use the bullet-hole source, so a click and a bullet-hole sound
            // interrupt each other.
            BulletHoleAS.clip = Clip;
            BulletHoleAS.Play();
        }
    }

}
