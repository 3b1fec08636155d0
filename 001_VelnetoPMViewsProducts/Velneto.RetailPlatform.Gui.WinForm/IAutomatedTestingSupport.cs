namespace Velneto.RetailPlatform.Gui.WinForm
{
	/// <summary>
	/// What an automated test reads to find a control and to know whether its content is fixed.
	/// </summary>
	public interface IAutomatedTestingSupport
	{
		string IdentifierForControl { get; set; }
		bool StaticContentControl { get; set; }
	}
}
