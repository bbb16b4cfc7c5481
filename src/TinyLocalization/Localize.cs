using UnityEngine;
using UnityEngine.UI;

namespace TinyLocalization
{
	/// <summary>
	/// Shows the localized text of its key, followed by Postfix, in the Text beside it.
	/// </summary>
	[RequireComponent(typeof(Text))]
	public class Localize : MonoBehaviour
	{
		public string key = string.Empty;

		[SerializeField]
		string postfix = string.Empty;

		public string Postfix
		{
			get { return postfix; }
			set
			{
				postfix = value;
				updateText();
			}
		}

		void Start()
		{
			updateText();
		}

		void updateText()
		{
			Text text = GetComponent<Text>();
			if (text)
			{
				text.text = LocalizationManager.Instance.GetLocalizedText(key) + postfix;
			}
		}
	}
}
