using robotlegs.bender.extensions.commandCenter.api;
using fenlaro.extensions.facebook.api;

namespace fenlaro.extensions.facebook.impl
{
    public class FacebookPostCommand : ICommand
    {
        [Inject]
        public FacebookPostEvent evt;
        [Inject]
        public IFacebookService service;

        public void Execute()
        {
            service.Post(evt.Link, evt.Text, evt.Title, evt.Description, evt.Picture);
        }
    }
}
