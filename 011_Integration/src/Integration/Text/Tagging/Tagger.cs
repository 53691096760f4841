/*
 * Base for taggers that can be switched off. GetTags returns nothing while the tagger is disabled
 * and otherwise defers to the subclass's DoGetTags. Any change of Enabled raises TagsChanged over
 * the whole current snapshot so that consumers ask for tags again.
 */
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Tagging;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using VsMef = Microsoft.VisualStudio.Utilities;

namespace Devart.SytaTor.Integration.Text.Tagging
{
	public abstract class Tagger<T> : ITagger<T>, IDisposable where T : ITag
	{
		/// <summary>
		/// Shared by all instances with the same T and returned whenever the tagger is disabled.
		/// </summary>
		static readonly ITagSpan<T>[] EmptyTags = new ITagSpan<T>[0];

		public Tagger(ITextBuffer buffer)
		{
			Buffer = buffer;
		}

		#region Finalizer, Dispose

		~Tagger()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Empty here; subclasses override it to release resources, and isDisposing is false when
        /// the finalizer calls it.
        /// </summary>
        protected virtual void Dispose(bool isDisposing)
        {
        }
		#endregion Finalizer, Dispose

		#region ITaggerProvider
		bool enabled = true;
		public bool Enabled
		{
			get { return enabled; }
			protected set
			{
				if (enabled == value)
					return;

				enabled = value;
				RebuildTags();
			}
		}

		protected ITextBuffer Buffer { get; }
		public IEnumerable<ITagSpan<T>> GetTags(NormalizedSnapshotSpanCollection spans)
		{
			if (!Enabled)
				return EmptyTags;

			return DoGetTags(spans);
		}

		protected abstract IEnumerable<ITagSpan<T>> DoGetTags(NormalizedSnapshotSpanCollection spans);

		public event EventHandler<SnapshotSpanEventArgs> TagsChanged;

		protected void OnTagsChanged(SnapshotSpanEventArgs args)
		{
			TagsChanged?.Invoke(this, args);
		}

		/// <summary>
		/// For a snapshot of 120 characters, the raised span covers positions 0 to 120.
		/// </summary>
		protected void RebuildTags()
		{
			OnTagsChanged(new SnapshotSpanEventArgs(new SnapshotSpan(Buffer.CurrentSnapshot, 0, Buffer.CurrentSnapshot.Length)));
		}
		#endregion ITaggerProvider
	}
}
