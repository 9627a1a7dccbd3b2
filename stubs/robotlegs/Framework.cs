// Small replacement for the Robotlegs framework (robotlegs.bender.*), which no registry serves:
// the context, its injector and its logger, with the members that the project calls.
using System;
using System.Collections.Generic;
using System.Reflection;
using robotlegs.bender.framework.api;

/// <summary>
/// Marks a public field or property that the injector fills, from the mapping under the key if
/// one is given.
/// </summary>
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
public class Inject : Attribute
{
	public readonly object key;

	public Inject()
	{
	}

	public Inject(object key)
	{
		this.key = key;
	}
}

namespace robotlegs.bender.framework.api
{
	public interface IContext
	{
		IInjector injector { get; }
		LogLevel LogLevel { get; set; }
		IContext Install(Type extension);
		IContext Configure(params object[] configs);
		void AfterInitializing(Action handler);
		void AfterContextView(Action<object> handler);
		void BeforeDestroying(Action handler);
		void Initialize();
		void Destroy();
		ILogger GetLogger(object source);
		void AddLogTarget(Action<string> target);
	}

	public interface IInjector
	{
		InjectionMapping Map<T>();
		InjectionMapping Map<T>(object key);
		InjectionMapping Map(Type type, object key = null);
		T GetInstance<T>();
		IInjector CreateChild();
		object Instantiate(Type type);
		void InjectInto(object target);
	}

	public interface IExtension
	{
		void Extend(IContext context);
	}

	public interface IConfig
	{
		void Configure();
	}

	public interface IGuard
	{
		bool Approve();
	}

	/// <summary>
	/// The view that roots a context; its views are the ones found under it.
	/// </summary>
	public interface IContextView
	{
		object view { get; }
		void Map(IInjector injector);
	}

	public interface ILogger
	{
		void Warn(object message, params object[] parameters);
	}

	public enum LogLevel
	{
		WARN,
		INFO
	}

	public class InjectionMapping
	{
		private readonly IInjector injector;
		private readonly Type type;
		internal Func<object> provider;

		internal InjectionMapping(IInjector injector, Type type)
		{
			this.injector = injector;
			this.type = type;
		}

		public void ToValue(object value)
		{
			provider = () => value;
		}

		public void AsSingleton()
		{
			ToSingleton(type, false);
		}

		public void ToSingleton<T>(bool initializeImmediately = false)
		{
			ToSingleton(typeof(T), initializeImmediately);
		}

		/// <summary>
		/// One instance, made and injected on first request.
		/// </summary>
		private void ToSingleton(Type implementation, bool initializeImmediately)
		{
			object instance = null;
			provider = () => {
				if (instance == null) {
					instance = Activator.CreateInstance(implementation);
					injector.InjectInto(instance);
				}
				return instance;
			};
			if (initializeImmediately)
				provider();
		}
	}
}

namespace robotlegs.bender.framework.impl
{
	public class Injector : IInjector
	{
		private readonly Injector parent;
		private readonly Dictionary<(Type, object), InjectionMapping> mappings = new Dictionary<(Type, object), InjectionMapping>();

		public Injector(Injector parent = null)
		{
			this.parent = parent;
		}

		public InjectionMapping Map<T>() { return Map(typeof(T)); }
		public InjectionMapping Map<T>(object key) { return Map(typeof(T), key); }

		public InjectionMapping Map(Type type, object key = null)
		{
			return mappings[(type, key)] = new InjectionMapping(this, type);
		}

		public T GetInstance<T>()
		{
			return (T)GetInstance(typeof(T), null);
		}

		/// <summary>
		/// Looks in this injector, then in its parents. Keys compare with Equals.
		/// </summary>
		public object GetInstance(Type type, object key)
		{
			for (var i = this; i != null; i = i.parent)
				if (i.mappings.TryGetValue((type, key), out var mapping))
					return mapping.provider();
			throw new InvalidOperationException("No mapping for " + type + (key == null ? "" : " with key " + key));
		}

		public IInjector CreateChild()
		{
			return new Injector(this);
		}

		public object Instantiate(Type type)
		{
			var instance = Activator.CreateInstance(type);
			InjectInto(instance);
			return instance;
		}

		public void InjectInto(object target)
		{
			foreach (var member in target.GetType().GetMembers(BindingFlags.Instance | BindingFlags.Public)) {
				var inject = member.GetCustomAttribute<Inject>(true);
				if (member is FieldInfo field && inject != null)
					field.SetValue(target, GetInstance(field.FieldType, inject.key));
				else if (member is PropertyInfo property && inject != null)
					property.SetValue(target, GetInstance(property.PropertyType, inject.key));
			}
		}
	}

	/// <summary>
	/// Extensions are installed at once, each type once. Config types wait for the initialization;
	/// after it they are configured at once. The context initializes when its view is added to the
	/// stage (see ViewStateWatcherExtension), or when Initialize is called.
	/// </summary>
	public class Context : IContext
	{
		private readonly HashSet<Type> installed = new HashSet<Type>();
		private readonly List<Type> configs = new List<Type>();
		private readonly List<Action> afterInitializing = new List<Action>();
		private readonly List<Action<object>> afterContextView = new List<Action<object>>();
		private readonly List<Action> beforeDestroying = new List<Action>();
		private readonly List<Action<string>> logTargets = new List<Action<string>>();
		private object contextView;
		private bool initializing, initialized;

		public Context()
		{
			injector.Map<IContext>().ToValue(this);
			injector.Map<IInjector>().ToValue(injector);
		}

		public IInjector injector { get; } = new Injector();

		public LogLevel LogLevel { get; set; } = LogLevel.INFO;

		public IContext Install(Type extension)
		{
			if (installed.Add(extension))
				((IExtension)Activator.CreateInstance(extension)).Extend(this);
			return this;
		}

		public IContext Configure(params object[] configs)
		{
			foreach (var config in configs) {
				if (config is IContextView view) {
					contextView = view.view;
					view.Map(injector);
					afterContextView.ForEach(handler => handler(contextView));
				} else if (initializing) {
					((IConfig)injector.Instantiate((Type)config)).Configure();
				} else {
					this.configs.Add((Type)config);
				}
			}
			return this;
		}

		public void AfterInitializing(Action handler)
		{
			if (initialized)
				handler();
			else
				afterInitializing.Add(handler);
		}

		public void AfterContextView(Action<object> handler)
		{
			afterContextView.Add(handler);
			if (contextView != null)
				handler(contextView);
		}

		public void BeforeDestroying(Action handler)
		{
			beforeDestroying.Add(handler);
		}

		/// <summary>
		/// Configures the waiting config types, then runs the handlers that wait for the
		/// initialization, both in the order given.
		/// </summary>
		public void Initialize()
		{
			if (initializing)
				return;
			initializing = true;
			foreach (var config in configs)
				((IConfig)injector.Instantiate(config)).Configure();
			for (int i = 0; i < afterInitializing.Count; i++)
				afterInitializing[i]();
			initialized = true;
		}

		public void Destroy()
		{
			beforeDestroying.ForEach(handler => handler());
		}

		public ILogger GetLogger(object source)
		{
			return new Logger(this, source);
		}

		public void AddLogTarget(Action<string> target)
		{
			logTargets.Add(target);
		}

		private class Logger : ILogger
		{
			private readonly Context context;
			private readonly object source;

			public Logger(Context context, object source)
			{
				this.context = context;
				this.source = source;
			}

			public void Warn(object message, params object[] parameters)
			{
				if (context.LogLevel >= LogLevel.WARN)
					context.logTargets.ForEach(target => target("WARN " + source.GetType().Name + ": " + string.Format(message.ToString(), parameters)));
			}
		}
	}
}
