namespace fenlaro.extensions.social.api
{
	/// <summary>
	/// A view told whether the local user is signed in.
	/// </summary>
	public interface ISocialLoggedInView
	{
		bool LoggedIn { set; }
	}
}
