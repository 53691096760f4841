using System;
using System.Drawing;

namespace Devart.Shell.Debugger
{
	public sealed class BreakpointLocation
	{
		private readonly Guid documentFactoryId;
		private readonly string documentMoniker;
		private readonly Rectangle editorSpan;
		private readonly Rectangle runtimeSpan;

		public BreakpointLocation(Guid documentFactoryId, string documentMoniker, Rectangle editorSpan, Rectangle runtimeSpan)
		{
			this.documentFactoryId = documentFactoryId;
			this.documentMoniker = documentMoniker;
			this.editorSpan = editorSpan;
			this.runtimeSpan = runtimeSpan;
		}

		public Guid DocumentFactoryId
		{
			get { return documentFactoryId; }
		}

		public string DocumentMoniker
		{
			get { return documentMoniker; }
		}

		public Rectangle EditorSpan
		{
			get { return editorSpan; }
		}

		public Rectangle RuntimeSpan
		{
			get { return runtimeSpan; }
		}
	}
}
