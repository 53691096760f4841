/*
 * Wraps the shell's UI data source, fetched from IVsShell by a property id, so callers can read
 * and write its named properties as plain .NET values and be told about changes. The constructor
 * resolves the shell, fetches the data source and registers this object for change notifications.
 * It keeps the cookie that Disconnect later uses to unregister. Reads unwrap the returned
 * IVsUIObject through the static GetValue, writes wrap values with VsUIObject.Create, and
 * OnPropertyChanged raises PropertyChanged with both old and new values unwrapped.
 */
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using System;
using Devart.SytaTor.Integration.Interfaces;

namespace Devart.SytaTor.Integration
{
	internal class VisualDataSource : IVisualDataSource, IVsUIDataSourcePropertyChangeEvents
	{
		#region Events

		public event EventHandler<VisualPropertyChangedEventArgs> PropertyChanged;

		#endregion

		private const int VisualStudioDataSourcesPropertyId = -9059;

		public VisualDataSource()
		{
			this.shell = (IVsShell)Devart.Shell.ServiceManager.GetService<IPackageIntegration>().GetService<SVsShell>();
			object obj;
			ErrorHandler.ThrowOnFailure(this.shell.GetProperty(VisualStudioDataSourcesPropertyId, out obj));
			this.dataSource = obj as IVsUIDataSource;
			this.SubscribeEvents(true);
		}
		/// <summary>
		/// The cookie returned by the advise call is the only handle the unadvise call accepts, so
		/// it has to stay in eventsCookie between the two calls.
		/// </summary>
		private void SubscribeEvents(bool subscribe)
		{
			if (subscribe)
				this.dataSource.AdvisePropertyChangeEvents(this, out this.eventsCookie);
			else
				this.dataSource.UnadvisePropertyChangeEvents(this.eventsCookie);
		}

		#region Methods

		/// <summary>
		/// Returns true only when the value object from the data source is an instance of
		/// VsUIObject. Any other IVsUIObject implementation, or a null result, gives false.
		/// </summary>
		public bool IsCustomValue(string propertyName)
		{
			Guard.ArgumentNotNull(propertyName, "propertyName");

			IVsUIObject uiObject;
			ErrorHandler.ThrowOnFailure(this.dataSource.GetValue(propertyName, out uiObject));
			return uiObject is VsUIObject;
		}

		public object GetValue(string propertyName)
		{
			Guard.ArgumentNotNull(propertyName, "propertyName");

			IVsUIObject vsUIObject;
			ErrorHandler.ThrowOnFailure(this.dataSource.GetValue(propertyName, out vsUIObject));
			return GetValue(vsUIObject);
		}

		public void SetValue(string propertyName, object value)
		{
			Guard.ArgumentNotNull(propertyName, "propertyName");
			Guard.ArgumentNotNull(value, "value");
			// Create throws NotSupportedException for types it does not map, before the data
			// source is touched.
			VsUIObject uiObject = VsUIObject.Create(value);
			ErrorHandler.ThrowOnFailure(this.dataSource.SetValue(propertyName, uiObject));
		}

		/// <summary>
		/// A null wrapper yields null instead of failing, so missing old or new values in change
		/// notifications come through as null.
		/// </summary>
		public static object GetValue(IVsUIObject uiObject)
		{
			object value = null;
			if (uiObject != null)
			{
				ErrorHandler.ThrowOnFailure(uiObject.get_Data(out value));
			}
			return value;
		}

		#endregion

		#region IVsUIDataSourcePropertyChangeEvents Members

		public int Disconnect(IVsUISimpleDataSource pSource)
		{
			this.SubscribeEvents(false);
			return VSConstants.S_OK;
		}

		public int OnPropertyChanged(IVsUIDataSource pDataSource, string prop, IVsUIObject pVarOld, IVsUIObject pVarNew)
		{
			// Values are unwrapped only when there is a subscriber. S_OK is returned to the shell
			// either way.
			if (PropertyChanged != null)
			{
				object valueOld = GetValue(pVarOld);
				object valueNew = GetValue(pVarNew);
				PropertyChanged(this, new VisualPropertyChangedEventArgs(prop, valueOld, valueNew));
			}
			return VSConstants.S_OK;
		}

		#endregion

		#region Fields

		IVsShell shell;
		IVsUIDataSource dataSource;
		uint eventsCookie;

		#endregion
	}
}
