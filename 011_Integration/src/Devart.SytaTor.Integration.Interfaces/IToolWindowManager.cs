using System;
using System.Drawing;
using System.Runtime.InteropServices;
using EnvDTE;
using EnvDTE80;

namespace Devart.SytaTor.Integration.Interfaces
{
	[Guid("476DEE9F-8EF5-512E-B569-D6B4A76CEA04")]
	public interface IToolWindowManager
	{
		void Initialize(AddIn addin, DTE2 dte);

		ISsmsToolWindow Create(Type type, string guid, string title, Bitmap image);
	}
}
