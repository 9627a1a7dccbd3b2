namespace fenlaro.extensions.facebook.api
{
    public interface IFacebookService
    {
        void Init();
        void Login();
        void Logout();
        void RequestDetails();
        void Post(string link, string text, string title, string description, string picture);
        void Invite(string message, string title);
        void SubmitScore(int score);
        void GetScores();
    }
}
