using System;
using System.Drawing;
using EnvDTE;
using EnvDTE80;

namespace Devart.SytaTor.Integration.Interfaces
{
	public interface IToolWindowManager
	{
		void Initialize(AddIn addin, DTE2 dte);

		ISsmsToolWindow Create(Type type, string guid, string title, Bitmap image);
	}
}
