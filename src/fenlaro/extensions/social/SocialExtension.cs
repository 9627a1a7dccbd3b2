using robotlegs.bender.framework.api;
using robotlegs.bender.extensions.mediatorMap.api;
using robotlegs.bender.extensions.eventCommandMap.api;
using fenlaro.extensions.social.api;
using fenlaro.extensions.social.impl;

namespace fenlaro.extensions.social
{
	/// <summary>
	/// Robotlegs extension for the social platform: the service, the leaderboard command and the
	/// signed-in views' mediator. The local user signs in when the context has initialized.
	/// </summary>
	public class SocialExtension : IExtension
	{
		public void Extend(IContext context)
		{
			IMediatorMap mediatorMap = context.injector.GetInstance<IMediatorMap>();
			IEventCommandMap commandMap = context.injector.GetInstance<IEventCommandMap>();

			context.injector.Map<ISocialService>().ToSingleton<SocialService>();

			mediatorMap.Map(typeof(ISocialLoggedInView)).ToMediator(typeof(SocialLoggedInMediator));

			commandMap.Map(SocialLeaderboardEvent.Type.SHOW_LEADERBOARD).ToCommand<SocialLeaderboardCommand>();

			context.AfterInitializing(() => context.injector.GetInstance<ISocialService>().SignIn());
		}
	}
}
