namespace Velneto.RetailPlatform.Media
{
	/// <summary>
	/// The language the kiosk's content (texts, creatives) is shown in.
	/// </summary>
	public static class ContentLanguageHelper
	{
		public static string Language
		{
			get { return MediaSupport.Instance.CurrentLanguage; }
		}
	}
}
