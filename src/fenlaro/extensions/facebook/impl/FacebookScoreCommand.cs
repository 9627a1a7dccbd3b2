using robotlegs.bender.extensions.commandCenter.api;
using fenlaro.extensions.facebook.api;

namespace fenlaro.extensions.facebook.impl
{
    public class FacebookScoreCommand : ICommand
    {
        [Inject]
        public FacebookScoreEvent evt;
        [Inject]
        public IFacebookService service;

        public void Execute()
        {
            if ((FacebookScoreEvent.Type)evt.type == FacebookScoreEvent.Type.SUBMIT_SCORE)
                service.SubmitScore(evt.Score);
            else
                service.GetScores();
        }
    }
}
