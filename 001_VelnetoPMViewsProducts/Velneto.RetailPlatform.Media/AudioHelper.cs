// Stand-in: sound output is a device. This AudioHelper plays nothing; it only lets the screens
// that stop the playing sounds run.
namespace Velneto.RetailPlatform.Media
{
	public static class AudioHelper
	{
		/// <summary>
		/// Stops every sound that is playing; with no sound device there is none.
		/// </summary>
		public static void ActiveAudiosStopAll()
		{
		}
	}
}
