using robotlegs.bender.extensions.commandCenter.api;
using fenlaro.extensions.facebook.api;

namespace fenlaro.extensions.facebook.impl
{
    public class FacebookInviteCommand : ICommand
    {
        [Inject]
        public FacebookInviteEvent evt;
        [Inject]
        public IFacebookService service;

        public void Execute()
        {
            service.Invite(evt.Message, evt.Title);
        }
    }
}
