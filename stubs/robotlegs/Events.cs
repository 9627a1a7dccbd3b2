// Small replacement for Robotlegs' event dispatcher and command maps (robotlegs.bender.*), which
// no registry serves, with the members that the project calls.
using System;
using System.Collections.Generic;
using System.Linq;
using robotlegs.bender.extensions.commandCenter.api;
using robotlegs.bender.extensions.directCommandMap.api;
using robotlegs.bender.extensions.eventCommandMap.api;
using robotlegs.bender.extensions.eventDispatcher.api;
using robotlegs.bender.extensions.eventDispatcher.impl;
using robotlegs.bender.framework.api;

namespace robotlegs.bender.extensions.eventDispatcher.api
{
	public interface IEvent
	{
		Enum type { get; }
	}

	public interface IEventDispatcher
	{
		void AddEventListener(Enum type, Action<IEvent> listener);
		void RemoveEventListener(Enum type, Action<IEvent> listener);
		void Dispatch(IEvent evt);
	}
}

namespace robotlegs.bender.extensions.eventDispatcher.impl
{
	public class Event : IEvent
	{
		public Event(Enum type)
		{
			this.type = type;
		}

		public Enum type { get; private set; }
	}

	/// <summary>
	/// Listeners are called at once, in the order added; types compare with Equals.
	/// </summary>
	public class EventDispatcher : IEventDispatcher
	{
		private readonly List<KeyValuePair<Enum, Action<IEvent>>> listeners = new List<KeyValuePair<Enum, Action<IEvent>>>();

		public void AddEventListener(Enum type, Action<IEvent> listener)
		{
			listeners.Add(new KeyValuePair<Enum, Action<IEvent>>(type, listener));
		}

		public void RemoveEventListener(Enum type, Action<IEvent> listener)
		{
			int i = listeners.FindIndex(l => l.Key.Equals(type) && l.Value.Equals(listener));
			if (i >= 0)
				listeners.RemoveAt(i);
		}

		public void Dispatch(IEvent evt)
		{
			foreach (var l in listeners.Where(l => l.Key.Equals(evt.type)).ToList())
				l.Value(evt);
		}
	}
}

namespace robotlegs.bender.extensions.eventDispatcher
{
	public class EventDispatcherExtension : IExtension
	{
		public void Extend(IContext context)
		{
			context.injector.Map<IEventDispatcher>().ToValue(new EventDispatcher());
		}
	}
}

namespace robotlegs.bender.extensions.commandCenter.api
{
	public interface ICommand
	{
		void Execute();
	}
}

namespace robotlegs.bender.extensions.eventCommandMap.api
{
	public interface IEventCommandMap
	{
		CommandMapping Map(Enum type);
		void Unmap(Enum type);
	}

	public class CommandMapping
	{
		internal readonly Enum type;
		internal Type command;
		internal Type[] guards = new Type[0];

		internal CommandMapping(Enum type)
		{
			this.type = type;
		}

		public CommandMapping ToCommand<T>() { return ToCommand(typeof(T)); }

		public CommandMapping ToCommand(Type command)
		{
			this.command = command;
			return this;
		}

		public CommandMapping WithGuards(params Type[] guards)
		{
			this.guards = guards;
			return this;
		}
	}
}

namespace robotlegs.bender.extensions.eventCommandMap
{
	/// <summary>
	/// Each event of a mapped type makes its commands, in the order mapped, injected with the event
	/// under the event's own class; a command runs only when each of its guards approves.
	/// </summary>
	public class EventCommandMap : IEventCommandMap
	{
		private readonly IInjector injector;
		private readonly IEventDispatcher dispatcher;
		private readonly List<CommandMapping> mappings = new List<CommandMapping>();

		public EventCommandMap(IInjector injector, IEventDispatcher dispatcher)
		{
			this.injector = injector;
			this.dispatcher = dispatcher;
		}

		public CommandMapping Map(Enum type)
		{
			if (!mappings.Any(m => m.type.Equals(type)))
				dispatcher.AddEventListener(type, Handle);
			var mapping = new CommandMapping(type);
			mappings.Add(mapping);
			return mapping;
		}

		public void Unmap(Enum type)
		{
			mappings.RemoveAll(m => m.type.Equals(type));
			dispatcher.RemoveEventListener(type, Handle);
		}

		private void Handle(IEvent evt)
		{
			foreach (var mapping in mappings.Where(m => m.type.Equals(evt.type) && m.command != null).ToList()) {
				var child = injector.CreateChild();
				child.Map(evt.GetType()).ToValue(evt);
				if (mapping.guards.All(guard => ((IGuard)child.Instantiate(guard)).Approve()))
					((ICommand)child.Instantiate(mapping.command)).Execute();
			}
		}
	}

	public class EventCommandMapExtension : IExtension
	{
		public void Extend(IContext context)
		{
			context.injector.Map<IEventCommandMap>().ToValue(new EventCommandMap(context.injector, context.injector.GetInstance<IEventDispatcher>()));
		}
	}
}

namespace robotlegs.bender.extensions.directCommandMap.api
{
	public interface IDirectCommandMap
	{
		DirectCommandMapping Map<T>() where T : ICommand;
	}

	public class DirectCommandMapping
	{
		internal Action execute;

		/// <summary>
		/// Makes, injects and runs the command at once.
		/// </summary>
		public void Execute()
		{
			execute();
		}
	}
}

namespace robotlegs.bender.extensions.directCommandMap
{
	public class DirectCommandMapExtension : IExtension, IDirectCommandMap
	{
		private IInjector injector;

		public void Extend(IContext context)
		{
			injector = context.injector;
			injector.Map<IDirectCommandMap>().ToValue(this);
		}

		public DirectCommandMapping Map<T>() where T : ICommand
		{
			return new DirectCommandMapping { execute = () => ((ICommand)injector.Instantiate(typeof(T))).Execute() };
		}
	}
}
