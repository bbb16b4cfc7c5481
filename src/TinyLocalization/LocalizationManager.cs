using System.Collections.Generic;
using UnityEngine;

namespace TinyLocalization
{
	/// <summary>
	/// The UI texts of every language, read from Resources/Localization. The current language
	/// follows the system's language, English when the game has no texts for it.
	/// </summary>
	public class LocalizationManager
	{
		[System.Serializable]
		public class Language
		{
			public string code;
			public List<LocalizationKey> keys = new List<LocalizationKey>();
		}

		[System.Serializable]
		public class LanguageList
		{
			public List<Language> languages = new List<Language>();
		}

		private static LocalizationManager instance;

		public static LocalizationManager Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new LocalizationManager();
				}
				return instance;
			}
		}

		private List<Language> languages;

		private LocalizationManager()
		{
			TextAsset data = Resources.Load<TextAsset>("Localization");
			languages = JsonUtility.FromJson<LanguageList>(data.text).languages;
		}

		public Language CurrentLanguage
		{
			get { return getLanguage(getSystemLanguageCode()) ?? getLanguage("en"); }
		}

		/// <summary>
		/// A key with no text in the current language is shown as it is.
		/// </summary>
		public string GetLocalizedText(string key)
		{
			foreach (LocalizationKey localizationKey in CurrentLanguage.keys)
			{
				if (localizationKey.key == key)
				{
					return localizationKey.textValue;
				}
			}
			return key;
		}

		private Language getLanguage(string code)
		{
			foreach (Language language in languages)
			{
				if (language.code == code)
				{
					return language;
				}
			}
			return null;
		}

		private static string getSystemLanguageCode()
		{
			switch (Application.systemLanguage)
			{
			case SystemLanguage.Chinese:
				return "zh";
			case SystemLanguage.German:
				return "de";
			case SystemLanguage.Italian:
				return "it";
			case SystemLanguage.Japanese:
				return "ja";
			case SystemLanguage.Portuguese:
				return "pt";
			case SystemLanguage.Spanish:
				return "es";
			case SystemLanguage.Russian:
				return "ru";
			case SystemLanguage.French:
				return "fr";
			default:
				return "en";
			}
		}
	}
}
