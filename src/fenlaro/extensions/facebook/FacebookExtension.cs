/*
 * Installs the Facebook feature into a context. It maps the service and model as singletons,
 * initialises the service, binds views to their mediators and maps Facebook events to the commands
 * that handle them. Several event types share one command: LOGIN and LOGOUT, both score events,
 * and both detail events.
 */
using System;
using robotlegs.bender.framework.api;
using robotlegs.bender.extensions.mediatorMap.api;
using robotlegs.bender.extensions.eventCommandMap.api;
using fenlaro.extensions.facebook.api;
using fenlaro.extensions.facebook.impl;

namespace fenlaro.extensions.facebook
{
    public class FacebookExtension : IExtension
    {
        public FacebookExtension() {}
        
        public void Extend(IContext context)
        {
            // Both maps are fetched from the context's injector.
            IMediatorMap mediatorMap = context.injector.GetInstance<IMediatorMap>();
            IEventCommandMap commandMap = context.injector.GetInstance<IEventCommandMap>();

            //Injections
            context.injector.Map<IFacebookService>().ToSingleton<FacebookService>();
            context.injector.Map<IFacebookModel>().ToSingleton<FacebookModel>();

            // Must come after the mapping above, or the injector could not build the service; the
            // singleton is created and initialised at install time.
            context.injector.GetInstance<IFacebookService>().Init();

            //Mediators
            mediatorMap.Map(typeof(IFacebookLoginView)).ToMediator(typeof(FacebookLoginMediator));
            // FacebookAndSocialNameView implements this interface, so it gets a
            // FacebookDetailedUserMediator.
            mediatorMap.Map(typeof(IFacebookDetailedUserView)).ToMediator(typeof(FacebookDetailedUserMediator));

            //Commands
            commandMap.Map(FacebookPostEvent.Type.POST).ToCommand<FacebookPostCommand>();
            commandMap.Map(FacebookEvent.Type.LOGIN).ToCommand<FacebookCommand>();
            commandMap.Map(FacebookEvent.Type.LOGOUT).ToCommand<FacebookCommand>();
            commandMap.Map(FacebookScoreEvent.Type.SUBMIT_SCORE).ToCommand<FacebookScoreCommand>();
            commandMap.Map(FacebookScoreEvent.Type.GET_SCORES).ToCommand<FacebookScoreCommand>();
            commandMap.Map(FacebookInviteEvent.Type.INVITE_FRIENDS).ToCommand<FacebookInviteCommand>();
            commandMap.Map(FacebookDetailedUserEvent.Type.RECIEVED_DETAILS).ToCommand<FacebookDetailedUserCommand>();
            commandMap.Map(FacebookDetailedUserEvent.Type.REQUEST_DETAILS).ToCommand<FacebookDetailedUserCommand>();
        }
    }
}
