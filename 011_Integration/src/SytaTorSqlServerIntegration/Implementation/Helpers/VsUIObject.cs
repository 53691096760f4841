/*
 * Managed IVsUIObject that holds a value together with a type name and a data format, so .NET
 * values can be handed to the shell's UI data sources. Create picks the type name from the value's
 * runtime type, and the accessors return the stored fields with S_OK.
 */
using Devart;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;
using System;
using System.Runtime.InteropServices;

namespace Devart.SytaTor.Integration
{
	[ComVisible(true)]
	internal class VsUIObject : IVsUIObject
	{
		public VsUIObject(object value, string typeName, uint dataFormat)
		{
			this.dataObject = value;
			this.typeName = typeName;
			this.dataFormat = dataFormat;
		}

		/// <summary>
		/// Compares through the other object's data, so equality is by value via Object.Equals, not
		/// by wrapper identity. A failing HRESULT from the other object's get_Data becomes an
		/// exception rather than a returned code.
		/// </summary>
		public int Equals(IVsUIObject pOtherObject, out bool pfAreEqual)
		{
			object otherData;
			Marshal.ThrowExceptionForHR(pOtherObject.get_Data(out otherData));
			pfAreEqual = Object.Equals(otherData, dataObject);
			return VSConstants.S_OK;
		}

		public int get_Data(out object pVar)
		{
			pVar = dataObject;
			return VSConstants.S_OK;
		}
		public int get_Format(out uint pdwDataFormat)
		{
			pdwDataFormat = dataFormat;
			return VSConstants.S_OK;
		}
		public int get_Type(out string pTypeName)
		{
			pTypeName = typeName;
			return VSConstants.S_OK;
		}

		/// <summary>
		/// The type checks run in order and the first match wins, and every mapping uses format 0.
		/// For example, an int 5 becomes an object of type "VsUI.Int32". Types not listed here,
		/// such as long or float, throw NotSupportedException.
		/// </summary>
		public static VsUIObject Create(object value)
		{
			Guard.ArgumentNotNull(value, "value");

			if (value is string)
				return new VsUIObject(value, "VsUI.String", 0);
			if (value is bool)
				return new VsUIObject(value, "VsUI.Boolean", 0);
			if (value is int)
				return new VsUIObject(value, "VsUI.Int32", 0);
			if (value is byte)
				return new VsUIObject(value, "VsUI.Byte", 0);
			if (value is uint)
				return new VsUIObject(value, "VsUI.DWord", 0);
			if (value is ulong)
				return new VsUIObject(value, "VsUI.QWord", 0);
			if (value is double)
				return new VsUIObject(value, "VsUI.Double", 0);
			if (value is IVsUIDataSource)
				return new VsUIObject(value, "VsUI.DataSource", 0);
			throw new NotSupportedException("Value of type " + value.GetType().Name + " not supported");
		}

		private object dataObject;
		private string typeName;
		private uint dataFormat;
	}
}
