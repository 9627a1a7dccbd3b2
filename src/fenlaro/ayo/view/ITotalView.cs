namespace fenlaro.ayo.view
{
    /// <summary>
    /// A player's total score view; TotalMediator feeds it.
    /// </summary>
    public interface ITotalView : IPlayerScoreView
    {
    }
}
