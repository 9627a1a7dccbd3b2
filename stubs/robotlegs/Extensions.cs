// Small replacement for the Robotlegs extensions that MVCSBundle installs (robotlegs.bender.*),
// which no registry serves. Vigilance, modularity, the local event map, the view processor map and
// the injectable logger do work that nothing in this project calls: they are empty stand-ins.
using System;
using robotlegs.bender.framework.api;

namespace robotlegs.bender.extensions.enhancedLogging
{
	/// <summary>
	/// Writes the context's log to standard output.
	/// </summary>
	public class ConsoleLoggingExtension : IExtension
	{
		public void Extend(IContext context)
		{
			context.AddLogTarget(Console.WriteLine);
		}
	}

	public class InjectableLoggerExtension : IExtension
	{
		public void Extend(IContext context) { }
	}
}

namespace robotlegs.bender.extensions.vigilance
{
	public class VigilanceExtension : IExtension
	{
		public void Extend(IContext context) { }
	}
}

namespace robotlegs.bender.extensions.modularity
{
	public class ModularityExtension : IExtension
	{
		public void Extend(IContext context) { }
	}
}

namespace robotlegs.bender.extensions.localEventMap
{
	public class LocalEventMapExtension : IExtension
	{
		public void Extend(IContext context) { }
	}
}

namespace robotlegs.bender.extensions.viewProcessorMap
{
	public class ViewProcessorMapExtension : IExtension
	{
		public void Extend(IContext context) { }
	}
}
