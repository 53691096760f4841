using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Devart.Shell.Common.ObjectSerializer
{
	public class XmlStorage : IObjectStorage
	{
		private readonly XmlDocument document = new XmlDocument();
		private readonly Stack<XmlElement> openedNodes = new Stack<XmlElement>();
		private readonly Stack<bool> openedStreaming = new Stack<bool>();
		private readonly XmlWriter writer;
		private XmlElement currentNode;
		private bool streaming;

		public XmlStorage(XmlReader reader, XmlWriter writer)
		{
			this.writer = writer;
			streaming = writer != null;
			if (reader != null)
			{
				if (reader.NodeType != XmlNodeType.Element)
				{
					reader.MoveToContent();
				}
				if (reader.NodeType == XmlNodeType.Element)
				{
					using (XmlReader subtree = reader.ReadSubtree())
					{
						document.Load(subtree);
					}
				}
			}
			if (document.DocumentElement == null)
			{
				document.AppendChild(document.CreateElement("Storage"));
			}
			currentNode = document.DocumentElement;
		}

		public object this[string name]
		{
			get
			{
				XmlElement element = FindChild(name);
				return element == null ? null : element.InnerText;
			}
			set
			{
				if (currentNode == null)
				{
					throw new InvalidOperationException("The storage node does not exist.");
				}
				XmlElement element = FindChild(name);
				if (value == null)
				{
					if (element != null)
					{
						currentNode.RemoveChild(element);
					}
					return;
				}
				string text = Convert.ToString(value, CultureInfo.InvariantCulture);
				if (element == null)
				{
					element = document.CreateElement(XmlConvert.EncodeLocalName(name));
					currentNode.AppendChild(element);
				}
				element.InnerText = text;
				if (streaming)
				{
					writer.WriteElementString(XmlConvert.EncodeLocalName(name), text);
				}
			}
		}

		public bool Contains(string name)
		{
			return FindChild(name) != null;
		}

		public void OpenSubNode(string name, bool create)
		{
			XmlElement element = FindChild(name);
			if (element == null && create && currentNode != null)
			{
				element = document.CreateElement(XmlConvert.EncodeLocalName(name));
				currentNode.AppendChild(element);
			}
			openedNodes.Push(currentNode);
			openedStreaming.Push(streaming);
			currentNode = element;
			streaming = streaming && create;
			if (streaming)
			{
				writer.WriteStartElement(XmlConvert.EncodeLocalName(name));
			}
		}

		public void CloseSubNode()
		{
			if (openedNodes.Count == 0)
			{
				throw new InvalidOperationException("There is no open storage node to close.");
			}
			if (streaming)
			{
				writer.WriteEndElement();
			}
			currentNode = openedNodes.Pop();
			streaming = openedStreaming.Pop();
		}

		private XmlElement FindChild(string name)
		{
			if (currentNode == null)
			{
				return null;
			}
			string localName = XmlConvert.EncodeLocalName(name);
			foreach (XmlNode node in currentNode.ChildNodes)
			{
				if (node.NodeType == XmlNodeType.Element && node.LocalName == localName)
				{
					return (XmlElement)node;
				}
			}
			return null;
		}
	}
}
