/*
 * Accessible object for the proxy form that keeps its own ordered list of child accessible
 * objects. AddChild skips null and duplicates, and RemoveChild skips null and absent entries.
 * GetChild and GetChildCount report only this list, in insertion order.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Devart.Shell.UI.Accessibility
{
    internal class FMainAccessibilityFormAccessible : Control.ControlAccessibleObject
    {
        /// <summary>
        /// Because both child overrides read only this list, the form's real child controls are
        /// never reported.
        /// </summary>
        private readonly List<AccessibleObject> children =
            new List<AccessibleObject>();

        public FMainAccessibilityFormAccessible(Control control) : base(control)
        {
        }

        public void AddChild(AccessibleObject accessibleObject)
        {
            if (accessibleObject == null)
            {
                return;
            }

            // Duplicates are detected through List.Contains, so an object already added is not
            // added a second time.
            if (children.Contains(accessibleObject))
            {
                return;
            }

            children.Add(accessibleObject);
        }

        public void RemoveChild(AccessibleObject accessibleObject)
        {
            if (accessibleObject == null)
            {
                return;
            }

            if (!children.Contains(accessibleObject))
            {
                return;
            }

            children.Remove(accessibleObject);
        }

        public override AccessibleObject GetChild(int index)
        {
            // An index at or past the end yields null instead of throwing.
            if (index >= children.Count)
            {
                return null;
            }

            return children[index];
        }

        public override int GetChildCount()
        {
            return children.Count;
        }
    }
}
