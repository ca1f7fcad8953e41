// Small working replacement of the AIS library's services (prefs, localisation, language menu, share bridge, HUD, exit dialog); its promotion and ad parts are plain stand-ins that print what they would show.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;

namespace AIS
{
	/// <summary>Stores through PlayerPrefs under the same key.</summary>
	public static class PlayerPrefsX
	{
		public static void GetInt(string key, out int value)
		{
			value = PlayerPrefs.GetInt(key, 0);
		}

		public static void SetInt(string key, int value)
		{
			PlayerPrefs.SetInt(key, value);
		}

		public static void Save()
		{
			PlayerPrefs.Save();
		}
	}

	public enum AISLanguage
	{
		Arabic,
		Chinese,
		Dutch,
		English,
		French,
		German,
		Italian,
		Japanese,
		Korean,
		Portuguese,
		Russian,
		Spanish,
		Turkish
	}

	/// <summary>No translations are held, so every text comes back unchanged.</summary>
	public static class AISLocalizationExtended
	{
		public static string TranslateIfAvailable(string text)
		{
			return text;
		}
	}

	/// <summary>The selected language, English at first.</summary>
	public class AISLocalizationController : MonoBehaviour
	{
		public static AISLocalizationController Instance;

		AISLanguage selected = AISLanguage.English;

		public event Action languageChanged;

		public static AISLanguage GetSelectedLanguage
		{
			get { return Instance.selected; }
		}

		void Awake()
		{
			Instance = this;
		}

		internal void Select(AISLanguage language)
		{
			selected = language;
			Engine.Print("language: " + language);
			if (languageChanged != null)
			{
				languageChanged();
			}
		}
	}

	/// <summary>The language menu; the console's "language NAME" picks one while it is open.</summary>
	public class AISMultiLanguageMenu : MonoBehaviour
	{
		public static AISMultiLanguageMenu Instance;

		bool open;

		void Awake()
		{
			Instance = this;
			EngineConsole.Commands["language"] = Pick;
		}

		public void Show()
		{
			open = true;
			Engine.Print("language menu: " + string.Join(", ", Enum.GetNames(typeof(AISLanguage))));
		}

		void Pick(string name)
		{
			AISLanguage language;
			if (!open)
			{
				Engine.Print("the language menu is not open");
			}
			else if (!Enum.TryParse(name, true, out language) || !Enum.IsDefined(typeof(AISLanguage), language))
			{
				Engine.Print("the language menu has no " + name);
			}
			else
			{
				open = false;
				AISLocalizationController.Instance.Select(language);
			}
		}
	}

	/// <summary>Plain stand-in for the cross-promotion service.</summary>
	public class AISPromotionV2 : MonoBehaviour
	{
		public static AISPromotionV2 Instance;

		static GameObject moreButton;

		void Awake()
		{
			Instance = this;
		}

		public static void SetMoreBtn(GameObject button)
		{
			moreButton = button;
		}

		public void MoreAction()
		{
			Engine.Print("promotion: more games page");
		}

		public void ShowHomeAlert()
		{
			Engine.Print("promotion: home alert");
		}
	}

	/// <summary>Plain stand-in for the ad network.</summary>
	public static class AISAdManager
	{
		public static void LoadGoogleInterstisialDelay()
		{
			Engine.Print("ads: interstitial requested");
			if (AISAdsScreen.Instance != null)
			{
				AISAdsScreen.Instance.OpenIfRoundRunning();
			}
		}
	}

	/// <summary>
	/// The ad dialog. It opens with the interstitial that a round's end requests and takes input
	/// from InputX until it is answered; the console's "ad ok" and "ad cancel" answer it, and its
	/// buttons send Okk and Can to the listener, the level object.
	/// </summary>
	public class AISAdsScreen : MonoBehaviour
	{
		public static AISAdsScreen Instance;

		public GameObject listener;

		bool open;

		void Awake()
		{
			Instance = this;
			EngineConsole.Commands["ad"] = Answer;
		}

		public void ShowDialog(bool show)
		{
			Engine.Print(show ? "ads: dialog shown" : "ads: dialog closed");
		}

		/// <summary>Opens while the listener's script, the level, still runs: a round is ending.</summary>
		internal void OpenIfRoundRunning()
		{
			if (!listener.GetComponent<MonoBehaviour>().enabled)
			{
				return;
			}
			open = true;
			gameObject.SetActive(true);
			ShowDialog(true);
			InputX.enabled = false;
		}

		void Answer(string answer)
		{
			string message = answer == "ok" ? "Okk" : answer == "cancel" ? "Can" : null;
			if (message == null)
			{
				Engine.Print("ad takes ok or cancel");
				return;
			}
			if (!open)
			{
				Engine.Print("no ad dialog is open");
				return;
			}
			open = false;
			Engine.Print("ads: dialog answered " + answer);
			listener.SendMessage(message);
		}
	}

	public static class AISExtraBtns
	{
		static AISExtraBtns()
		{
			Engine.Resetting += () =>
			{
				isBtnSoundOn = true;
				clip = null;
			};
		}

		static AudioClip clip;

		public static bool isBtnSoundOn { get; set; } = true;

		public static void SetBtnAudioClip(AudioClip buttonClip)
		{
			clip = buttonClip;
		}
	}

	/// <summary>Plain stand-in for the Android bridge: it prints what the phone would show.</summary>
	public class AISAndroidNativeBridge : MonoBehaviour
	{
		public static AISAndroidNativeBridge Instance;

		void Awake()
		{
			Instance = this;
		}

		public void SetGameNotification(string title, string text)
		{
			Engine.Print("notification set: " + title + " - " + text);
		}

		public void HideRectAds(bool hide)
		{
			Engine.Print("ads: banner " + (hide ? "hidden" : "shown"));
		}

		public void ShareIntentImage(string text)
		{
			Engine.Print("share sheet: " + text);
		}
	}

	public class AISFBShare : MonoBehaviour
	{
		public static AISFBShare Instance;

		void Awake()
		{
			Instance = this;
		}

		/// <summary>Initialises Facebook, then calls the behaviour's OnInitComplete.</summary>
		public void Init(MonoBehaviour listener)
		{
			FB.Init();
			Messages.Call(listener, "OnInitComplete");
		}
	}

	public class AISHud : MonoBehaviour
	{
		public static AISHud Instance;

		void Awake()
		{
			Instance = this;
		}

		public void HideProcessingWithError(string text)
		{
			Engine.Print("hud: " + text + " (error)");
		}

		public void HideProcessingWithSuccess(string text)
		{
			Engine.Print("hud: " + text);
		}
	}

	public class AISExitPopUp : MonoBehaviour
	{
		public static AISExitPopUp Instance;

		void Awake()
		{
			Instance = this;
		}

		public void ShowExitDialog(bool show)
		{
			Engine.Print("exit dialog: quit the game?");
		}
	}
}
