/*
 * A title and message pair, filled from the tracker's reply and stored by TrackerModel.
 */
namespace fenlaro.extensions.tracker.impl {
    public struct TrackerMessageVO {

        public string message;
        public string title;

        public TrackerMessageVO (string title, string message)
        {
            this.title = title;
            this.message = message;
        }

    }

}
