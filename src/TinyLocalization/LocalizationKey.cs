/*
 * Serializable pair linking one localization key to its text, both set by the constructor.
 */
namespace TinyLocalization
{
	[System.Serializable]
	public class LocalizationKey
	{
		public string key = string.Empty;
		public string textValue = string.Empty;

		public LocalizationKey(string key, string textValue)
		{
			this.key = key;
			this.textValue = textValue;
		}
	}
}
