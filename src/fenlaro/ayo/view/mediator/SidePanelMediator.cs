/*
 * Mediator with an empty Initialize, so it registers no listeners.
 */
using robotlegs.bender.bundles.mvcs;
using fenlaro.ayo.events;
using fenlaro.ayo.service;

namespace fenlaro.ayo.view.mediator
{
    public class SidePanelMediator : Mediator
    {
        public override void Initialize()
        {
        }
    }
}
