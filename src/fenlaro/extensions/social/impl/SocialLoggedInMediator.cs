using robotlegs.bender.bundles.mvcs;
using fenlaro.extensions.social.api;

namespace fenlaro.extensions.social.impl
{
	/// <summary>
	/// Tells the view whether the local user is signed in when it appears, and again when a sign-in
	/// ends.
	/// </summary>
	public class SocialLoggedInMediator : Mediator
	{
		[Inject]
		public ISocialLoggedInView view;
		[Inject]
		public ISocialService service;

		public override void Initialize()
		{
			view.LoggedIn = service.LoggedIn;
			service.SignInEnded += OnSignInEnded;
		}

		public override void Destroy()
		{
			base.Destroy();
			service.SignInEnded -= OnSignInEnded;
		}

		private void OnSignInEnded(bool success)
		{
			view.LoggedIn = success;
		}
	}
}
