using System;
using System.Collections.Generic;

namespace Devart.Shell.Common.Document
{
	public class DocumentView : IDocumentView, IUIContextProvider
	{
		private readonly string _shortcutContext;
		private IDocumentViewControl _control;
		private bool _visible;
		private readonly IDocument _document;
		private readonly string _caption;
		private readonly string _toolTip;
		private IEnumerable<string> _contexts;
		private string _name;
		private int _imageId;

		public DocumentView(IDocument document, string name, string caption, string uiContext, string shortcutContext, int imageId)
			: this(document, name, caption, string.Empty, uiContext, shortcutContext, imageId)
		{
		}

		public DocumentView(IDocument document, string name, string caption, string toolTip, string uiContext, string shortcutContext, int imageId)
		{
			_document = document;
			Name = name;
			_caption = caption;
			_toolTip = toolTip;
			Contexts = new[] { uiContext };
			_shortcutContext = shortcutContext;
			ImageId = imageId;
		}

		/// <summary>
		/// Gets the document that is associated with this document view.
		/// </summary>
		public IDocument Document {
			get { return _document; }
		}

		/// <summary>
		/// Gets the caption for the view
		/// </summary>
		public string Caption {
			get { return _caption; }
		}

		public string ToolTip {
			get { return _toolTip; }
		}

		public IEnumerable<string> Contexts {
			get { return _contexts; }
			set { _contexts = value; }
		}

		public string ShortcutContext {
			get { return ((_control as IShortcutContextProvider)?.ShortcutContext ?? _shortcutContext); }
		}

		/// <summary>
		/// Gets or sets the internal name
		/// </summary>
		public string Name {
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>
		/// Gets the index of the view's image.
		/// </summary>
		public int ImageId {
			get { return _imageId; }
			private set { _imageId = value; }
		}

		public virtual IDocumentViewControl Control {
			get { return _control; }

			set {
				if (!ReferenceEquals(_control, value)) {
					_control = value;
					if (_control != null) {
						OnControlCreated();
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the view is visible.
		/// </summary>
		public bool Visible {
			get{return _visible;}
			set{
					if(_visible != value){
						_visible = value;

						if(VisibleChanged != null){
							VisibleChanged(this, EventArgs.Empty);
						}
					}
			}
		}

		/// <summary>
		/// Gets or sets visibility of this document type in opened views selector.
		/// </summary>
		public ViewSelectorVisibility ViewSelectorVisibility { get; set; } = ViewSelectorVisibility.ForVisibleView;

		public bool ShowInSelector {
			get {
				switch (ViewSelectorVisibility) {
					case ViewSelectorVisibility.ForVisibleView:
						return Visible;

					case ViewSelectorVisibility.Never:
						return false;

					default:
						return true;
				}
			}
		}

		/// <summary>
		/// Raised when a control is set for this view
		/// </summary>
		public event EventHandler ControlCreated;
		public event EventHandler VisibleChanged;

		private void OnControlCreated()
		{
			ControlCreated?.Invoke(this, EventArgs.Empty);
		}

	}
}
