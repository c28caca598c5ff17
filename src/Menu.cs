/*
 * Draws a Unity main menu with immediate-mode GUI, sizing every button as a fraction of the
 * screen. Music and sound settings are stored in PlayerPrefs as the strings "True" and "False".
 * Start normalizes both settings and starts or stops the attached AudioSource, and OnGUI reads
 * them every frame to choose which toggle button to draw. Escape in Update flips a static quit
 * flag, and while it is set OnGUI draws the quit dialog instead of the menu buttons.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Menu : MonoBehaviour
{
	private Texture2D mainMenuBtnBG;

	public GUIStyle PlayBtn;

	public GUIStyle musicOnText;

	public GUIStyle musicOffText;

	public GUIStyle texShare;

	public GUIStyle texApp;

	public GUIStyle texSoundOn;

	public GUIStyle texSoundOff;

	public Texture bgQuit;

	private Texture2D texBG;

	public GUIStyle texQuit;

	public GUIStyle texNo;

	public Texture texMenu;

	public AudioClip buttonClick;

	/// <summary>
	/// Static, so every Menu instance shares this flag, and it keeps its value when a scene
	/// reloads.
	/// </summary>
	public static bool isQuit;

	public GUISkin mySkin;

	public AudioClip MenuAudio;

	public virtual void Start()
	{
		// Any stored value other than "False", including a missing key, is rewritten as "True", so
		// music defaults to on.
		if (PlayerPrefs.GetString("MusicOn") == "False")
		{
			PlayerPrefs.SetString("MusicOn", "False");
			PlayerPrefs.Save();
			audio.Stop();
		}
		else
		{
			PlayerPrefs.SetString("MusicOn", "True");
			PlayerPrefs.Save();
			audio.Play();
		}
		// Same normalization for sound, which only decides whether button click sounds play.
		if (PlayerPrefs.GetString("SoundOn") == "False")
		{
			PlayerPrefs.SetString("SoundOn", "False");
			PlayerPrefs.Save();
		}
		else
		{
			PlayerPrefs.SetString("SoundOn", "True");
			PlayerPrefs.Save();
		}
	}

	public virtual void OnEnable()
	{
	}

	public virtual void OnApplicationPause(bool paused)
	{
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Pressing Escape a second time closes the quit dialog as well as opening it.
			isQuit = !isQuit;
		}
	}

	public virtual void OnGUI()
	{
		GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), texMenu);
		// The menu background is drawn first, so the quit dialog sits on top of it.
		if (isQuit)
		{
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), texBG);
			GUI.DrawTexture(new Rect(Screen.width * 0.2f, Screen.height * 0.2f, Screen.width * 0.6f, Screen.height * 0.6f), bgQuit);
			// The quit button starts at 27% of the width and 60% of the height: at 1280x720 that
			// is (345.6, 432), with a size of 166.4 by 93.6 pixels.
			if (GUI.Button(new Rect(Screen.width * 0.27f, (Screen.height * 0.3f) + (Screen.height * 0.3f), Screen.width * 0.13f, Screen.height * 0.13f), string.Empty, texQuit))
			{
				Application.Quit();
			}
			if (GUI.Button(new Rect((Screen.width * 0.3f) + (Screen.width * 0.3f), (Screen.height * 0.3f) + (Screen.height * 0.3f), Screen.width * 0.13f, Screen.height * 0.13f), string.Empty, texNo))
			{
				isQuit = false;
			}
		}
		else
		{
			// Only one of the two music buttons is drawn each frame, picked by the stored setting,
			// so after a click the other style appears on the next frame.
			if (PlayerPrefs.GetString("MusicOn") == "True")
			{
				if (GUI.Button(new Rect(Screen.width * 0.825f, Screen.height * 0.73f, Screen.width * 0.13f, Screen.height * 0.13f), string.Empty, musicOnText))
				{
					PlayerPrefs.SetString("MusicOn", "False");
					PlayerPrefs.Save();
					audio.Stop();
				}
			}
			else if (GUI.Button(new Rect(Screen.width * 0.825f, Screen.height * 0.73f, Screen.width * 0.13f, Screen.height * 0.13f), string.Empty, musicOffText))
			{
				PlayerPrefs.SetString("MusicOn", "True");
				PlayerPrefs.Save();
				audio.Play();
			}
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				if (GUI.Button(new Rect(Screen.width * 0.675f, Screen.height * 0.73f, Screen.width * 0.13f, Screen.height * 0.13f), string.Empty, texSoundOn))
				{
					PlayerPrefs.SetString("SoundOn", "False");
					PlayerPrefs.Save();
				}
			}
			else if (GUI.Button(new Rect(Screen.width * 0.675f, Screen.height * 0.73f, Screen.width * 0.13f, Screen.height * 0.13f), string.Empty, texSoundOff))
			{
				PlayerPrefs.SetString("SoundOn", "True");
				PlayerPrefs.Save();
			}
			if (GUI.Button(new Rect(Screen.width * 0.65f, Screen.height * 0.52f, Screen.width * 0.33f, Screen.height * 0.16f), string.Empty, PlayBtn))
			{
				// Click sounds follow the sound setting, not the music setting.
				if (PlayerPrefs.GetString("SoundOn") == "True")
				{
					audio.PlayOneShot(buttonClick, 2f);
				}
				StartCoroutine(Load());
				Application.LoadLevel("Car Selection");
			}
			if (GUI.Button(new Rect(Screen.width * 0.05f, Screen.height * 0.52f, Screen.width * 0.3f, Screen.height * 0.13f), string.Empty, texApp))
			{
				if (PlayerPrefs.GetString("SoundOn") == "True")
				{
					audio.PlayOneShot(buttonClick, 2f);
				}
				// Both link buttons open their page only when not running in the Windows editor.
				if (Application.platform != RuntimePlatform.WindowsEditor)
				{
					Application.OpenURL("https://play.google.com/store/apps/developer?id=VELVETRO+top+racing+games");
				}
			}
			if (GUI.Button(new Rect(Screen.width * 0.05f, Screen.height * 0.73f, Screen.width * 0.3f, Screen.height * 0.13f), string.Empty, texShare))
			{
				if (PlayerPrefs.GetString("SoundOn") == "True")
				{
					audio.PlayOneShot(buttonClick, 2f);
				}
				if (Application.platform != RuntimePlatform.WindowsEditor)
				{
					Application.OpenURL("https://play.google.com/store/apps/developer?id=VELVETRO+top+racing+games");
				}
			}
		}
	}

	public virtual void LoadMyResources()
	{
	}

	public virtual IEnumerator Load()
	{
		// Shows the large activity indicator on handheld devices, then yields a single zero-second
		// wait.
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0f);
	}

	public virtual void Main()
	{
	}
}
