/*
 * Turns Unity lifecycle callbacks into view state events about its target GameObject. Start marks
 * the watcher added and raises added. OnDestroy clears that flag and raises removed. OnDisable
 * raises disabled, and OnEnable raises enabled. Handlers live in private delegates behind explicit
 * add and remove accessors and are invoked with target.
 */
using robotlegs.bender.extensions.viewManager.api;
using UnityEngine;

namespace robotlegs.bender.platforms.unity.extensions.viewManager.impl
{
    public class UnityViewStateWatcher : MonoBehaviour, IViewStateWatcher
    {
        // LISTENERS
        private System.Action<object> _added; 	        public event System.Action<object> added
        {
            add {
                _added += value;
            }
            remove {
                _added -= value;
            }
        }

        private System.Action<object> _removed;	    public event System.Action<object> removed
        {
            add {
                _removed += value;
            }
            remove {
                _removed -= value;
            }
        }

        private System.Action<object> _disabled;	public event System.Action<object> disabled
        {
            add {
                _disabled += value;
            }
            remove {
                _disabled -= value;
            }
        }

        private System.Action<object> _enabled;        public event System.Action<object> enabled
        {
            add {
                _enabled += value;
            }
            remove {
                _enabled -= value;
            }
        }

        // PROPERTIES
        public GameObject target;

        private bool _isAdded;  	        public bool isAdded {
            get
            {
                return _isAdded;
            }
        }

        // PRIVATE VARS
        private bool _hasBeenDisabled;

        // UNITY LIFE CYCLE
        protected virtual void Start()
        {
            _isAdded = true;
            if (_added != null)
            {
                _added(target);
            }
        }

        protected virtual void OnEnable()
        {
            // Unity calls OnEnable before Start, and this flag suppresses that first call, so
            // enabled only follows an earlier disable.
            if (_hasBeenDisabled)
            {
                _hasBeenDisabled = false;
                if (_enabled != null)
                {
                    _enabled(target);
                }
            }
        }

        protected virtual void OnDisable()
        {
            // OnDisable also runs before OnDestroy, so a destroyed watcher raises disabled before
            // removed.
            _hasBeenDisabled = true;
            if (_disabled != null)
            {
                _disabled(target);
            }
        }

        protected virtual void OnDestroy()
        {
            _isAdded = false;
            if (_removed != null)
            {
                _removed(target);
            }
        }
    }
}
