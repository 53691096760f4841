/*
 * Keeps an ordered list of document views and finds one by name, ignoring case. Add appends a view
 * and then tells internal subscribers through ViewAdded. Insert, Remove and Clear change the list
 * without raising any event.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Devart.Shell.Common.Document
{
	public class DocumentViewCollection : IDocumentViewCollection
	{
		private readonly List<IDocumentView> _views = new List<IDocumentView>();

		public int Count {
			get { return _views.Count; }
		}

		public IDocumentView this[int i] {
			get { return _views[i]; }
		}

		public IDocumentView Find(string name)
		{
			// A null or empty name returns null without scanning the list.
			if (!string.IsNullOrEmpty(name)) {
				
				foreach (var view in _views) {
					// The first view in list order wins, so "text" finds a view named "Text" even
					// if a later view also matches.
					if (view.Name.Equals(name, StringComparison.OrdinalIgnoreCase)) {
						return view;
					}
				}
			}

			return null;
		}
		
		public void Add(IDocumentView view)
		{
			_views.Add (view);
			ViewAdded?.Invoke(this, new ViewAddedEventArgs(view));
		}

		public void Remove(IDocumentView view)
		{
			// Removes only the first occurrence, and a view that is not in the list is ignored.
			_views.Remove(view);
		}

		public void Insert(int index, IDocumentView view)
		{
			_views.Insert(index, view);
		}

		public IEnumerator<IDocumentView> GetEnumerator()
		{
			return _views.GetEnumerator();
		}

		IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return _views.GetEnumerator();
		}

		internal event EventHandler<ViewAddedEventArgs> ViewAdded;

		public void Clear()
		{
			_views.Clear();
		}
	}

	internal class ViewAddedEventArgs : EventArgs
	{
		private IDocumentView _newView;

		public ViewAddedEventArgs(IDocumentView newView)
		{
			_newView = newView;
		}

		public IDocumentView GetNewView()
		{
			return _newView;
		}
	}
}
