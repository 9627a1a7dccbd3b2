/*
 * Scans an existing Unity hierarchy for views. ScanContainer accepts a GameObject or Transform and
 * ignores anything else. It passes each MonoBehaviour at or below the root that implements IView
 * to the base class's ProcessView.
 */
using robotlegs.bender.extensions.mediatorMap.api;
using robotlegs.bender.extensions.viewManager.impl;
using UnityEngine;

namespace robotlegs.bender.platforms.unity.extensions.viewManager.impl
{
    public class UnityStageCrawler : StageCrawler
    {
        // CONSTRUCTOR
        public UnityStageCrawler()
        {
        }

        // PROTECTED METHODS
        protected override void ScanContainer(object container)
        {
            Transform view = null;
            if (container is GameObject)
            {
                view = (container as GameObject).transform;
            }
            else if (container is Transform)
            {
                view = container as Transform;
            }
            else
            {
                return;
            }

            ProcessViewsFromRoot(view);
        }

        // PRIVATE METHODS
        private void ProcessViewsFromRoot(Transform view)
        {
            // Passing false skips components on inactive GameObjects, so views under disabled
            // objects are not processed by this scan.
            var monobehaviors = view.GetComponentsInChildren<MonoBehaviour>(false);
            foreach (MonoBehaviour component in monobehaviors)
            {
                if(component is IView)
                    ProcessView(component);
            }
        }
    }
}
