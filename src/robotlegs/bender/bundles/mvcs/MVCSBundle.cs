/*
 * Bundles a standard Robotlegs setup as one IExtension. When the context calls Extend, it sets the
 * log level to INFO and installs a fixed list of logging, event, command, view and mediator
 * extensions by type. It then applies FallbackContainerConfig as configuration.
 */
using robotlegs.bender.extensions.directCommandMap;
using robotlegs.bender.extensions.enhancedLogging;
using robotlegs.bender.extensions.eventCommandMap;
using robotlegs.bender.extensions.eventDispatcher;
using robotlegs.bender.extensions.localEventMap;
using robotlegs.bender.extensions.mediatorMap;
using robotlegs.bender.extensions.modularity;
using robotlegs.bender.extensions.vigilance;
using robotlegs.bender.extensions.viewManager;
using robotlegs.bender.extensions.viewProcessorMap;
using robotlegs.bender.framework.api;
using robotlegs.bender.framework.impl;

namespace robotlegs.bender.bundles.mvcs
{
	public class MVCSBundle : IExtension
	{
		public MVCSBundle()
		{
		}

		public void Extend(IContext context)
		{
			context.LogLevel = LogLevel.INFO;
			// Each call passes an extension type rather than an instance, and the calls run in the
			// order written.
			context.Install(typeof(ConsoleLoggingExtension));
			context.Install(typeof(VigilanceExtension));
			context.Install(typeof(InjectableLoggerExtension));
			context.Install(typeof(EventDispatcherExtension));
			context.Install(typeof(ModularityExtension));
			context.Install(typeof(DirectCommandMapExtension));
			context.Install(typeof(EventCommandMapExtension));
			context.Install(typeof(LocalEventMapExtension));
			context.Install(typeof(ViewManagerExtension));
			context.Install(typeof(MediatorMapExtension));
			context.Install(typeof(ViewProcessorMapExtension));
			// Configure takes an array, which here holds a single config type rather than an
			// instance.
			context.Configure(new object[] { typeof(FallbackContainerConfig) });
		}
	}
}
