using robotlegs.bender.extensions.eventCommandMap.api;
using robotlegs.bender.extensions.mediatorMap.api;
using robotlegs.bender.framework.api;
using fenlaro.extensions.tracker.impl;
using UnityEngine;

namespace fenlaro.extensions.tracker
{
	/// <summary>
	/// Maps the tracker's model, mediator and command, and once the context is initialized puts a
	/// TrackerView, given the product name and version, under the context view.
	/// </summary>
	public class TrackerExtension : IExtension
	{
		public void Extend(IContext context)
		{
			var mediatorMap = context.injector.GetInstance<IMediatorMap>();
			var commandMap = context.injector.GetInstance<IEventCommandMap>();

			context.injector.Map<TrackerModel>().AsSingleton();
			mediatorMap.Map<TrackerView>().ToMediator<TrackerMediator>();
			commandMap.Map(TrackerEvent.Type.TRACKED).ToCommand<TrackerCommand>();
			commandMap.Map(TrackerEvent.Type.UNTRACKED).ToCommand<TrackerCommand>();
			commandMap.Map(TrackerEvent.Type.UNKNOWN).ToCommand<TrackerCommand>();

			context.AfterInitializing(() => {
				var model = context.injector.GetInstance<TrackerModel>();
				model.name = Application.productName;
				model.version = Application.version;
				var go = new GameObject("Tracker");
				go.transform.SetParent(context.injector.GetInstance<Transform>());
				go.AddComponent<TrackerView>().SetVersionInfo(model.name, model.version);
			});
		}
	}
}
