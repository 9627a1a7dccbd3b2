// Small replacement for Robotlegs' mediator map and view manager, and for its Unity platform
// (robotlegs.bender.*), which no registry serves; joined to the Unity pieces in src/robotlegs.
using System;
using System.Collections.Generic;
using System.Linq;
using robotlegs.bender.bundles.mvcs;
using robotlegs.bender.extensions.eventDispatcher.api;
using robotlegs.bender.extensions.eventDispatcher.impl;
using robotlegs.bender.extensions.mediatorMap.api;
using robotlegs.bender.extensions.viewManager.api;
using robotlegs.bender.extensions.viewManager.impl;
using robotlegs.bender.framework.api;
using robotlegs.bender.framework.unity.extensions.viewManager.impl;
using robotlegs.bender.platforms.unity.extensions.viewManager.impl;
using UnityEngine;

namespace robotlegs.bender.extensions.mediatorMap.api
{
	public interface IView
	{
	}

	public interface IEventView
	{
		IEventDispatcher dispatcher { get; set; }
	}

	public interface IMediator
	{
		void Initialize();
		void Destroy();
	}

	public interface IMediatorMap
	{
		MediatorMapping Map<T>();
		MediatorMapping Map(Type type);
	}

	public class MediatorMapping
	{
		internal Action<Type> toMediator;

		public void ToMediator<T>() { toMediator(typeof(T)); }
		public void ToMediator(Type mediator) { toMediator(mediator); }
	}
}

namespace robotlegs.bender.extensions.mediatorMap
{
	/// <summary>
	/// Gives a view one mediator for each mapping whose type the view is or implements, injected
	/// with the view under that type, then initialized; the mediators go when the view is removed.
	/// </summary>
	public class MediatorMapExtension : IExtension, IMediatorMap
	{
		private IInjector injector;
		private readonly List<KeyValuePair<Type, Type>> mappings = new List<KeyValuePair<Type, Type>>();
		private readonly List<(object view, KeyValuePair<Type, Type> mapping, IMediator mediator)> mediators = new List<(object, KeyValuePair<Type, Type>, IMediator)>();

		public void Extend(IContext context)
		{
			injector = context.injector;
			injector.Map<IMediatorMap>().ToValue(this);
			var binding = injector.GetInstance<ContainerBinding>();
			binding.viewAdded += HandleView;
			binding.viewRemoved += RemoveView;
		}

		public MediatorMapping Map<T>() { return Map(typeof(T)); }

		public MediatorMapping Map(Type type)
		{
			return new MediatorMapping { toMediator = mediator => mappings.Add(new KeyValuePair<Type, Type>(type, mediator)) };
		}

		private void HandleView(object view)
		{
			foreach (var mapping in mappings.ToList()) {
				if (!mapping.Key.IsInstanceOfType(view) || mediators.Any(m => m.view == view && m.mapping.Equals(mapping)))
					continue;
				var child = injector.CreateChild();
				child.Map(mapping.Key).ToValue(view);
				var mediator = (IMediator)Activator.CreateInstance(mapping.Value);
				if (mediator is Mediator m)
					m.viewComponent = view;
				child.InjectInto(mediator);
				mediators.Add((view, mapping, mediator));
				mediator.Initialize();
			}
		}

		private void RemoveView(object view)
		{
			foreach (var m in mediators.Where(m => m.view == view).ToList()) {
				mediators.Remove(m);
				m.mediator.Destroy();
			}
		}
	}
}

namespace robotlegs.bender.bundles.mvcs
{
	public class Mediator : IMediator
	{
		[Inject]
		public IEventDispatcher eventDispatcher;

		internal object viewComponent;

		private readonly List<(IEventDispatcher dispatcher, Enum type, Action<IEvent> listener)> listeners = new List<(IEventDispatcher, Enum, Action<IEvent>)>();

		public virtual void Initialize()
		{
		}

		/// <summary>
		/// Removes the listeners that the mediator added.
		/// </summary>
		public virtual void Destroy()
		{
			listeners.ForEach(l => l.dispatcher.RemoveEventListener(l.type, l.listener));
			listeners.Clear();
		}

		protected void AddViewListener(Enum type, Action<IEvent> listener)
		{
			Listen(((IEventView)viewComponent).dispatcher, type, listener);
		}

		protected void AddContextListener(Enum type, Action listener)
		{
			Listen(eventDispatcher, type, e => listener());
		}

		protected void AddContextListener<T>(Enum type, Action<T> listener)
		{
			Listen(eventDispatcher, type, e => listener((T)e));
		}

		protected void Dispatch(IEvent evt)
		{
			eventDispatcher.Dispatch(evt);
		}

		private void Listen(IEventDispatcher dispatcher, Enum type, Action<IEvent> listener)
		{
			dispatcher.AddEventListener(type, listener);
			listeners.Add((dispatcher, type, listener));
		}
	}
}

namespace robotlegs.bender.extensions.viewManager.api
{
	public interface IViewStateWatcher
	{
		event Action<object> added;
		event Action<object> removed;
	}
}

namespace robotlegs.bender.extensions.viewManager.impl
{
	public interface IParentFinder
	{
		object FindParent(object childView, Dictionary<object, ContainerBinding> containers);
	}

	/// <summary>
	/// A context's container; the views that register under it go to the context's mediator map.
	/// </summary>
	public class ContainerBinding
	{
		public object Container { get; internal set; }

		internal event Action<object> viewAdded, viewRemoved;

		internal void Add(object view) { viewAdded?.Invoke(view); }
		internal void Remove(object view) { viewRemoved?.Invoke(view); }
	}

	/// <summary>
	/// The containers of every context. A registering view goes to the container that the parent
	/// finder names, else to the fallback container.
	/// </summary>
	public static class ContainerRegistry
	{
		internal static readonly Dictionary<object, ContainerBinding> bindings = new Dictionary<object, ContainerBinding>();
		internal static ContainerBinding fallback;
		internal static IParentFinder parentFinder;
		private static readonly Dictionary<object, ContainerBinding> views = new Dictionary<object, ContainerBinding>();

		public static void AddView(object view, ContainerBinding binding = null)
		{
			var container = parentFinder == null ? null : parentFinder.FindParent(view, bindings);
			binding = binding ?? (container != null ? bindings[container] : fallback);
			if (binding == null)
				return;
			views[view] = binding;
			binding.Add(view);
		}

		public static void RemoveView(object view)
		{
			if (views.Remove(view, out var binding))
				binding.Remove(view);
		}
	}

	/// <summary>
	/// Hands the views already under a container to its binding.
	/// </summary>
	public abstract class StageCrawler
	{
		public ContainerBinding binding;

		public void Scan()
		{
			ScanContainer(binding.Container);
		}

		protected abstract void ScanContainer(object container);

		protected void ProcessView(object view)
		{
			ContainerRegistry.AddView(view, binding);
		}
	}
}

namespace robotlegs.bender.extensions.viewManager
{
	public class ViewManagerExtension : IExtension
	{
		public void Extend(IContext context)
		{
			var binding = new ContainerBinding();
			context.injector.Map<ContainerBinding>().ToValue(binding);
			context.AfterContextView(view => ContainerRegistry.bindings[binding.Container = view] = binding);
			context.BeforeDestroying(() => {
				ContainerRegistry.bindings.Remove(binding.Container);
				if (ContainerRegistry.fallback == binding)
					ContainerRegistry.fallback = null;
			});
		}
	}

	/// <summary>
	/// Makes this context's container the one for views under no container.
	/// </summary>
	public class FallbackContainerConfig : IConfig
	{
		[Inject]
		public ContainerBinding binding;

		public void Configure()
		{
			ContainerRegistry.fallback = binding;
		}
	}

	/// <summary>
	/// Initializes the context when the watcher on its view reports it added, and destroys the
	/// context when it reports it removed.
	/// </summary>
	public abstract class ViewStateWatcherExtension : IExtension
	{
		protected ILogger _logger;

		public void Extend(IContext context)
		{
			_logger = context.GetLogger(this);
			context.AfterContextView(view => {
				var watcher = GetViewStateWatcher(view);
				if (watcher == null)
					return;
				watcher.added += v => context.Initialize();
				watcher.removed += v => context.Destroy();
			});
		}

		protected abstract IViewStateWatcher GetViewStateWatcher(object contextView);
	}
}

namespace robotlegs.bender.platforms.unity.extensions.mediatorMap.impl
{
	/// <summary>
	/// Registers itself from its Start, so its mediators are made before Start returns, and is
	/// removed from its OnDestroy.
	/// </summary>
	public class View : MonoBehaviour, IView
	{
		protected virtual void Start()
		{
			ContainerRegistry.AddView(this);
		}

		protected virtual void OnDestroy()
		{
			ContainerRegistry.RemoveView(this);
		}
	}

	public class EventView : View, IEventView
	{
		public IEventDispatcher dispatcher { get; set; } = new EventDispatcher();
	}
}

namespace robotlegs.bender.platforms.unity.extensions.contextview.impl
{
	public class TransformContextView : IContextView
	{
		public readonly Transform transform;

		public TransformContextView(Transform transform)
		{
			this.transform = transform;
		}

		public object view { get { return transform; } }

		public void Map(IInjector injector)
		{
			injector.Map<Transform>().ToValue(transform);
		}
	}
}

namespace robotlegs.bender.bundles
{
	/// <summary>
	/// The MVCS bundle with the Unity view pieces: the parent finder, the watcher on the context
	/// view and the crawl of the views already under it when the context initializes.
	/// </summary>
	public class UnityMVCSBundle : IExtension
	{
		public void Extend(IContext context)
		{
			ContainerRegistry.parentFinder = new UnityParentFinder();
			context.Install(typeof(MVCSBundle));
			context.Install(typeof(UnityViewStateWatcherExtension));
			context.AfterInitializing(() => new UnityStageCrawler { binding = context.injector.GetInstance<ContainerBinding>() }.Scan());
		}
	}

	public class UnityFallbackBundle : IExtension
	{
		public void Extend(IContext context)
		{
			context.Install(typeof(UnityMVCSBundle));
		}
	}
}
