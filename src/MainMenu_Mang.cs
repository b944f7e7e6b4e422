/*
 * Main menu controller that keeps music and sound switches in the PlayerPrefs keys Music and
 * Sound, where 0 means on and 1 means off. Awake, every Update and soundDealingfun each apply
 * those keys to the two audio sources, and Update and soundDealingfun also set the button sprites.
 * The click handlers only flip the stored value and the sprite. btnEvent maps button names to
 * activatePanel, which shows one panel at a time. Awake loads a MoPub interstitial that Start and
 * the Exit button show, and Play loads build scene 1.
 */
using Heyzap;
using UnityEngine;
using UnityEngine.UI;
public class MainMenu_Mang : MonoBehaviour
{
	public AudioSource ad;
	public AudioClip btnclicked;
	/// <summary>
	/// activatePanel picks one by index: btnEvent uses 0 as the return target, 1 for Exit and 2 for
	/// Offer.
	/// </summary>
	public GameObject[] panels;
	public GameObject musicAudioSource;
	public GameObject soundAudioSource;
	public Sprite musicOnSprite;
	public Sprite musicOffSprite;
	public Sprite soundOnSprite;
	public Sprite soundOffSprite;
	public Image soundbtn;
	public Image musicbtn;
	public bool isSoundOn;
	public bool isMusicOn;
	public GameObject removeAdsBtn;
	private void Awake()
	{
		// A RemoveAds value of 1 hides the button; any other value leaves it as set in the scene.
		if (PlayerPrefs.GetInt("RemoveAds") == 1)
		{
			this.removeAdsBtn.SetActive(false);
		}
		// A missing key reads as 0, so music starts enabled; values other than 0 or 1 leave the
		// source unchanged.
		if (PlayerPrefs.GetInt("Music") == 0)
		{
			this.musicAudioSource.GetComponent<AudioSource>().enabled = true;
		}
		else
		{
			if (PlayerPrefs.GetInt("Music") == 1)
			{
				this.musicAudioSource.GetComponent<AudioSource>().enabled = false;
			}
		}
		if (PlayerPrefs.GetInt("Sound") == 0)
		{
			this.soundAudioSource.GetComponent<AudioSource>().enabled = true;
		}
		else
		{
			if (PlayerPrefs.GetInt("Sound") == 1)
			{
				this.soundAudioSource.GetComponent<AudioSource>().enabled = false;
			}
		}
		// The toggles start from the stored choice (1 is off).
		this.isMusicOn = PlayerPrefs.GetInt("Music") == 1;
		this.isSoundOn = PlayerPrefs.GetInt("Sound") == 1;
		// Awake runs before Start, so the load is requested before Start calls showAd with the
		// same id.
		MoPubAds.loadAd(MoPubAds._interstitialOnStartId);
		HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", 0);
	}
	private void Start()
	{
		this.activatePanel(0);
		MoPubAds.showAd(MoPubAds._interstitialOnStartId);
	}
	/// <summary>
	/// Re-applies both prefs every frame, so any write to Music or Sound shows up in the sources
	/// and sprites within a frame.
	/// </summary>
	private void Update()
	{
		if (PlayerPrefs.GetInt("Music") == 0)
		{
			this.musicbtn.sprite = this.musicOnSprite;
			this.musicAudioSource.GetComponent<AudioSource>().enabled = true;
		}
		else
		{
			if (PlayerPrefs.GetInt("Music") == 1)
			{
				this.musicbtn.sprite = this.musicOffSprite;
				this.musicAudioSource.GetComponent<AudioSource>().enabled = false;
			}
		}
		if (PlayerPrefs.GetInt("Sound") == 0)
		{
			this.soundAudioSource.GetComponent<AudioSource>().enabled = true;
			this.soundbtn.sprite = this.soundOnSprite;
		}
		else
		{
			if (PlayerPrefs.GetInt("Sound") == 1)
			{
				this.soundAudioSource.GetComponent<AudioSource>().enabled = false;
				this.soundbtn.sprite = this.soundOffSprite;
			}
		}
	}
	public void Playbtnclick()
	{
		this.ad.PlayOneShot(this.btnclicked);
		Application.LoadLevel(1);
	}
	/// <summary>
	/// Exactly one panel stays active; a val outside the array deactivates all of them.
	/// </summary>
	private void activatePanel(int val)
	{
		for (int i = 0; i < this.panels.Length; i++)
		{
			if (i == val)
			{
				this.panels[i].SetActive(true);
			}
			else
			{
				this.panels[i].SetActive(false);
			}
		}
	}
	public void soundDealingfun()
	{
		if (PlayerPrefs.GetInt("Music") == 0)
		{
			this.musicbtn.sprite = this.musicOnSprite;
			this.musicAudioSource.GetComponent<AudioSource>().enabled = true;
		}
		else
		{
			if (PlayerPrefs.GetInt("Music") == 1)
			{
				this.musicbtn.sprite = this.musicOffSprite;
				this.musicAudioSource.GetComponent<AudioSource>().enabled = false;
			}
		}
		if (PlayerPrefs.GetInt("Sound") == 0)
		{
			this.soundAudioSource.GetComponent<AudioSource>().enabled = true;
			this.soundbtn.sprite = this.soundOnSprite;
		}
		else
		{
			if (PlayerPrefs.GetInt("Sound") == 1)
			{
				this.soundAudioSource.GetComponent<AudioSource>().enabled = false;
				this.soundbtn.sprite = this.soundOffSprite;
			}
		}
	}
	/// <summary>
	/// Names that match no branch do nothing, and Play has no action here.
	/// </summary>
	public void btnEvent(string name)
	{
		if (name == "Play")
		{
		}
		else
		{
			if (name == "Exit")
			{
				// Exit shows the interstitial first, then the confirmation panel.
				MoPubAds.showAd(MoPubAds._interstitialOnStartId);
				this.activatePanel(1);
			}
			else
			{
				if (name == "exit_no")
				{
					this.activatePanel(0);
				}
				else
				{
					if (name == "exit_yes")
					{
						Application.Quit();
					}
					else
					{
						if (name == "settings_close")
						{
							this.activatePanel(0);
						}
						else
						{
							if (name == "Offer")
							{
								this.activatePanel(2);
							}
							else
							{
								if (name == "offer_cross")
								{
									this.activatePanel(0);
								}
							}
						}
					}
				}
			}
		}
	}
	public void musicbtnclick()
	{
		// isMusicOn true means muted, as it writes Music 1; Awake loads it from prefs.
		if (!this.isMusicOn)
		{
			this.isMusicOn = true;
			PlayerPrefs.SetInt("Music", 1);
			this.musicbtn.sprite = this.musicOffSprite;
		}
		else
		{
			this.isMusicOn = false;
			PlayerPrefs.SetInt("Music", 0);
			this.musicbtn.sprite = this.musicOnSprite;
		}
	}
	public void soundbtnclick()
	{
		// Same inverted flag as music: isSoundOn true means Sound is stored as 1, that is, off.
		if (!this.isSoundOn)
		{
			this.isSoundOn = true;
			PlayerPrefs.SetInt("Sound", 1);
			this.soundbtn.sprite = this.soundOffSprite;
		}
		else
		{
			this.isSoundOn = false;
			PlayerPrefs.SetInt("Sound", 0);
			this.soundbtn.sprite = this.soundOnSprite;
		}
		// Applies the new value to both sources at once instead of waiting for the next Update.
		this.soundDealingfun();
	}
	public void Rateus()
	{
		AGameUtils.rateUsLink();
	}
	public void MoreApps()
	{
		AGameUtils.moreAppsLink();
	}
	/// <summary>
	/// Passes the string unchanged to Application.OpenURL, so callers must supply a complete URL.
	/// </summary>
	public void GameLinks(string str)
	{
		Application.OpenURL(str);
	}
}
