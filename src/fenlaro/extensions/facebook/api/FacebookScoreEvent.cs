using robotlegs.bender.extensions.eventDispatcher.impl;

namespace fenlaro.extensions.facebook.api
{
    /// <summary>
    /// SUBMIT_SCORE carries the score; GET_SCORES asks for the scores.
    /// </summary>
    public class FacebookScoreEvent : Event
    {
        public FacebookScoreEvent(Type type) : base(type) { }

        public FacebookScoreEvent(Type type, int score) : base(type)
        {
            _score = score;
        }

        public int Score
        {
            get { return _score; }
        }

        private int _score;

        public enum Type
        {
            SUBMIT_SCORE,
            GET_SCORES
        }
    }
}
