using GooglePlayGames;
using robotlegs.bender.framework.api;

namespace fenlaro.extensions.social
{
	/// <summary>
	/// Makes Google Play Games the active social platform.
	/// </summary>
	public class GooglePlayExtension : IExtension
	{
		public void Extend(IContext context)
		{
			PlayGamesPlatform.Activate();
		}
	}
}
