/*
 * Holds what describes an opened document: view name, hierarchy, node, file name and encoding. It
 * also keeps a string-keyed bag of extra values that the property-provider methods write and read.
 */
using System.Collections.Generic;
using System.Text;

namespace Devart.Shell.Common.Document
{
	public class DocumentData : IDocumentData, IPropertyProvider
	{
		private string _view;
		private IHierarchy _hierarchy;
		private INode _item;
		private string _fileName;
		private Encoding _encoding;
		
		public string View {
			get { return _view; }
			set { _view = value; }
		}

		public IHierarchy Hierarchy {
			get { return _hierarchy; }
			set { _hierarchy = value; }
		}

		public INode Item {
			get { return _item; }
			set { _item = value; }
		}

		public string FileName {
			get { return _fileName; }
			set { _fileName = value; }
		}

		public Encoding Encoding {
			get { return _encoding; }
			set { _encoding = value; }
		}

		private readonly Dictionary<string, object> _properties = new Dictionary<string, object>();
		public object GetProperty(string propertyName)
		{
			// Throws KeyNotFoundException for a name that was never set, so check
			// IsPropertySupported first.
			return _properties[propertyName];
		}

		public bool IsPropertySupported(string propertyName)
		{
			return _properties.ContainsKey(propertyName);
		}

		public void SetProperty(string propertyName, object value)
		{
			// Adds a new key or overwrites an existing one, so setting a name twice keeps only the
			// last value.
			_properties[propertyName] = value;
		}
	}
}
