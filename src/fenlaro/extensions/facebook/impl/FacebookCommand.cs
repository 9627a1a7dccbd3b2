using robotlegs.bender.extensions.commandCenter.api;
using fenlaro.extensions.facebook.api;

namespace fenlaro.extensions.facebook.impl
{
    public class FacebookCommand : ICommand
    {
        [Inject]
        public FacebookEvent evt;
        [Inject]
        public IFacebookService service;

        public void Execute()
        {
            if ((FacebookEvent.Type)evt.type == FacebookEvent.Type.LOGIN)
                service.Login();
            else
                service.Logout();
        }
    }
}
