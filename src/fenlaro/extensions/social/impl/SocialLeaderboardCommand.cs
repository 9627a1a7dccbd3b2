using robotlegs.bender.extensions.commandCenter.api;
using fenlaro.extensions.social.api;

namespace fenlaro.extensions.social.impl
{
	public class SocialLeaderboardCommand : ICommand
	{
		[Inject]
		public ISocialService service;

		public void Execute()
		{
			service.ShowLeaderboard();
		}
	}
}
