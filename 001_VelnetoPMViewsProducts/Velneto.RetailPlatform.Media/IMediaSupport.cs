using System.Drawing;

namespace Velneto.RetailPlatform.Media
{
	/// <summary>
	/// The texts, colours and images of the kiosk, by key.
	/// </summary>
	public interface IMediaSupport
	{
		/// <summary>
		/// The text of a key; a key that has no text gives the key itself.
		/// </summary>
		string GetTextString(string key);

		/// <summary>
		/// The text of a key with its {0}, {1}... replaced by the arguments.
		/// </summary>
		string GetTextStringSubst(string key, string[] args);

		/// <summary>
		/// The colour of a key; Color.Empty when the key has none.
		/// </summary>
		Color GetColor(string key);

		/// <summary>
		/// The image of a key; a key with no art gives a blank placeholder, no key gives null.
		/// </summary>
		Image GetImage(string key);

		/// <summary>
		/// The language of the texts.
		/// </summary>
		string CurrentLanguage { get; }
	}
}
