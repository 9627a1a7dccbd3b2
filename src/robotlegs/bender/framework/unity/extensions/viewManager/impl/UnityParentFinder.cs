/*
 * Answers view-manager hierarchy questions through Transforms. Contains climbs from the child and
 * reports whether the parent container is among its ancestors; a null or non-Transform parent
 * counts as containing any Transform child. FindParent turns a Component or GameObject into its
 * Transform, then climbs one level at a time, so the nearest registered container above the view
 * wins.
 */
using robotlegs.bender.extensions.viewManager;
using robotlegs.bender.extensions.viewManager.impl;
using System.Collections.Generic;
using UnityEngine;

namespace robotlegs.bender.framework.unity.extensions.viewManager.impl
{
    public class UnityParentFinder : IParentFinder
    {
        // CONSTRUCTOR
        public UnityParentFinder()
        {
        }

        // PUBLIC METHODS
        public bool Contains(object parentContainer, object childContainer)
        {
            Transform parentContainerT = parentContainer as Transform;
            Transform childContainerT = childContainer as Transform;

            // A non-Transform child is never contained.
            if (childContainerT == null)
            {
                return false;
            }

            if (parentContainerT == null)
            {
                return true;
            }

            while (childContainerT != null)
            {
                // Only ancestors are compared, so a Transform does not contain itself.
                if (childContainerT.parent == parentContainerT)
                {
                    return true;
                }

                childContainerT = childContainerT.parent;
            }

            return false;
        }

        public object FindParent(object childView, Dictionary<object, ContainerBinding> containers)
        {
            // The dictionary overload copies its values into a list and delegates.
            return FindParent(childView, new List<ContainerBinding>(containers.Values));
        }

        public object FindParent(object childView, IEnumerable<ContainerBinding> containers)
        {
            if (childView is Component)
            {
                childView = (childView as Component).transform;
            }
            else if (childView is GameObject)
            {
                childView = (childView as GameObject).transform;
            }
            else
            {
                // Views that are neither Components nor GameObjects have no parent.
                return null;
            }

            var child = childView as Transform;
            while (child != null)
            {
                foreach (ContainerBinding binding in containers)
                {
                    // Only child.parent is compared, so a view that is itself a container resolves
                    // to the container above it.
                    if (binding.Container is Transform && (Transform) binding.Container == child.parent)
                    {
                        return binding.Container;
                    }
                }
                child = child.parent;
            }

            return null;
        }
    }
}
