/*
 * Supplies the view state watcher for a Unity context view. It takes the GameObject itself or a
 * Component's GameObject, adds a new UnityViewStateWatcher targeting that object and returns it.
 * Any other context view is logged as a warning and yields null.
 */
using robotlegs.bender.extensions.viewManager;
using robotlegs.bender.extensions.viewManager.api;
using UnityEngine;

namespace robotlegs.bender.platforms.unity.extensions.viewManager.impl
{
    public class UnityViewStateWatcherExtension : ViewStateWatcherExtension
    {
        // CONSTRUCTOR
        public UnityViewStateWatcherExtension()
        {
        }

        // PROTECTED METHODS
        protected override IViewStateWatcher GetViewStateWatcher(object contextView)
        {
            GameObject gameObject = null;
            if (contextView is GameObject)
            {
                gameObject = contextView as GameObject;
            }
            else if (contextView is Component)
            {
                gameObject = (contextView as Component).gameObject;
            }
            if (gameObject == null)
            {
                _logger.Warn("ContextView is not a Component or a GameObject, {0}", contextView);
                return null;
            }
            // Each call adds another watcher component to the same object.
            UnityViewStateWatcher watcher = gameObject.AddComponent<UnityViewStateWatcher>();
            watcher.target = gameObject;
            return watcher;
        }
    }
}
