/*
 * Tagger base that also keeps the text view it serves and exposes it to subclasses through View.
 */
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Tagging;

namespace Devart.SytaTor.Integration.Text.Tagging
{
	public abstract class ViewerTagger<T> : Tagger<T> where T : ITag
	{
		public ViewerTagger(ITextView view, ITextBuffer buffer) : base(buffer)
		{
			View = view;
		}

		protected ITextView View { get; }
	}
}
