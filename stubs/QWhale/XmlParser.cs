// Stand-in for QWhale's XML parser and syntax tree (QWhale.Syntax, not served): parses the lines into a tree of element
// (container 2, leaf 3) and attribute (6) nodes with their text positions, through System.Xml.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml;

namespace QWhale.Syntax
{
  public class SyntaxNode : ISyntaxNode, ISyntaxAttribute
  {
    private readonly List<ISyntaxNode> children = new List<ISyntaxNode>();

    public SyntaxNode(ISyntaxNode parent, Point position, int nodeType)
    {
      Parent = parent;
      Position = position;
      NodeType = nodeType;
    }

    public ISyntaxNode Parent { get; private set; }

    public Point Position { get; private set; }

    public int NodeType { get; internal set; }

    public bool HasChildren
    {
      get { return children.Count > 0; }
    }

    public int ChildCount
    {
      get { return children.Count; }
    }

    public IList<ISyntaxNode> ChildList
    {
      get { return children; }
    }

    public SyntaxRange Range { get; internal set; }

    public string Name { get; internal set; }

    public object Value { get; internal set; }

    public ISyntaxAttribute FindAttribute(string name)
    {
      foreach (ISyntaxNode child in children)
      {
        SyntaxNode attribute = child as SyntaxNode;
        if (attribute != null && attribute.NodeType == 6 && attribute.Name == name)
          return attribute;
      }
      return null;
    }
  }

  public class SyntaxTree
  {
    public SyntaxTree()
    {
      Root = new SyntaxNode(null, Point.Empty, 0);
    }

    public SyntaxNode Root { get; internal set; }
  }

  public class XmlParser : SyntaxParser
  {
    private const int ContainerNodeType = 2;
    private const int ElementNodeType = 3;
    private const int AttributeNodeType = 6;

    public XmlParser()
    {
      SyntaxTree = new SyntaxTree();
    }

    public SyntaxTree SyntaxTree { get; private set; }

    public override void ReparseText()
    {
      SyntaxTree = new SyntaxTree();
      if (Strings == null)
        return;
      SyntaxNode parent = SyntaxTree.Root;
      try
      {
        using (var reader = XmlReader.Create(new StringReader(string.Join("\n", Strings)), new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore }))
        {
          var info = (IXmlLineInfo)reader;
          while (reader.Read())
          {
            if (reader.NodeType == XmlNodeType.EndElement)
            {
              parent.Range = new SyntaxRange(parent.Position, new Point(info.LinePosition - 3, info.LineNumber - 1));
              parent = (SyntaxNode)parent.Parent;
              continue;
            }
            if (reader.NodeType != XmlNodeType.Element)
              continue;
            var element = new SyntaxNode(parent, new Point(info.LinePosition - 2, info.LineNumber - 1), ElementNodeType);
            parent.ChildList.Add(element);
            for (bool more = reader.MoveToFirstAttribute(); more; more = reader.MoveToNextAttribute())
              element.ChildList.Add(new SyntaxNode(element, new Point(info.LinePosition - 1, info.LineNumber - 1), AttributeNodeType) { Name = reader.Name, Value = reader.Value });
            reader.MoveToElement();
            element.Range = new SyntaxRange(element.Position, element.Position);
            if (!reader.IsEmptyElement)
            {
              element.NodeType = ContainerNodeType;
              parent = element;
            }
          }
        }
      }
      catch (XmlException)
      {
      }
    }
  }
}
