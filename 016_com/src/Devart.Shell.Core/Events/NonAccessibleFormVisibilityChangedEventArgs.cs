/*
 * Holds a form and an accessible object for visibility events. The one-argument constructor reads
 * the form's own AccessibilityObject, so a null form throws there.
 */
using System.Windows.Forms;

namespace Devart.Shell.Core.Events
{
	public class NonAccessibleFormVisibilityChangedEventArgs
	{
		private readonly Form _form;
		private readonly AccessibleObject _accessibleObject;

		public NonAccessibleFormVisibilityChangedEventArgs(Form form) : this(form, form.AccessibilityObject)
		{
		}

		public NonAccessibleFormVisibilityChangedEventArgs(Form form, AccessibleObject accessibleObject)
		{
			_form = form;
			_accessibleObject = accessibleObject;
		}

		public Form Form => _form;

		public AccessibleObject AccessibilityObject => _accessibleObject;
	}
}
