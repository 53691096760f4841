using System;
using System.ComponentModel;
using Devart.Shell.Common.Document;

namespace Devart.Shell
{
	public class Document : IDocument, INotifyPropertyChanged, IDisposable
	{
		private bool _modified;

		public Document(IDocumentData docData)
		{
			Data = docData;
			Views = new DocumentViewCollection();
			IsNew = true;
		}

		public IDocumentData Data { get; private set; }

		public string Moniker { get; protected set; }

		public string Name { get; set; }

		public int ImageId { get; protected set; }

		public IDocumentViewCollection Views { get; private set; }

		public string InitialView { get; protected set; }

		public IWindow Window { get; set; }

		public bool IsNew { get; protected set; }

		public bool IsDisposed { get; private set; }

		public bool IsDisposing { get; protected set; }

		public virtual bool Modified {
			get { return _modified; }
		}

		public virtual bool CanUndo {
			get { return false; }
		}

		public virtual bool CanRedo {
			get { return false; }
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public event EventHandler ModifiedChanged;

		protected void RegisterView(IDocumentView view)
		{
			Views.Add(view);
		}

		public virtual IDocumentViewControl CreateViewControl(IDocumentView view)
		{
			return null;
		}

		public virtual void Load(string moniker)
		{
			Moniker = moniker;
		}

		public virtual void OnActivate()
		{
		}

		public virtual void OnSaving(ref SaveOptions saveOptions)
		{
		}

		public virtual void OnClosing()
		{
		}

		public virtual void SetModified(bool modified)
		{
			_modified = modified;
			ModifiedChanged?.Invoke(this, EventArgs.Empty);
			OnPropertyChanged("Modified");
		}

		protected void OnPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		public void Dispose()
		{
			if (!IsDisposed) {
				Dispose(true);
				GC.SuppressFinalize(this);
			}
		}

		protected virtual void Dispose(bool disposing)
		{
			IsDisposed = true;
		}
	}
}
