namespace Velneto.PM.MIKEObjects
{
	/// <summary>
	/// A product of several pages (e.g. a calendar), one page at a time.
	/// </summary>
	public interface IMultiPageProductInstance : IProductInstance
	{
		int CurrentPageIndex { get; set; }
		int NumberofPagesInProduct { get; }
		/// <summary>The current page, to render (an IRenderable).</summary>
		object GetPage();
	}
}
