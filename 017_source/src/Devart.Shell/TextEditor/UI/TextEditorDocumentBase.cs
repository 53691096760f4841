/*
 * An XML document for the text editor, using XmlParser as its lexer and a tab stop of 2.
 * FormatDocument walks the parser's syntax tree and breaks a line before each child node that
 * shares a line with its container parent, then runs the selection's SmartFormatDocument.
 * DoExecute wraps formatting in a compound action named by FormatDocumentCmdText, and UpdateStatus
 * enables the command only when there is text.
 */
namespace Devart.Shell.Internal
{
    using Devart.Shell;
    using QWhale.Editor.TextSource;
    using QWhale.Syntax;

    internal class XmlTextDocument : TextEditorDocumentBase
    {
        private const int ContainerNodeType = 2;
        private const int ElementNodeType = 3;
        private const int AttributeNodeType = 6;

        public XmlTextDocument(IDocumentView documentView) : base(documentView)
        {
            this.Editor.Lexer = new XmlParser();
            this.Editor.Source.Lines.TabStops = new int[] { 2 };
        }

        public void FormatDocument()
        {
            // FormatXmlNode moves the caret to each node it breaks, so the caret is restored in
            // finally.
            System.Drawing.Point position = this.Editor.Position;
            ((QWhale.Common.IUpdate)this.Editor.Source).BeginUpdate();
            try
            {
                // Assumes the lexer is still the XmlParser set in the constructor; the cast throws
                // otherwise.
                FormatXmlNode(((XmlParser)this.Editor.Lexer).SyntaxTree.Root);
            }
            finally
            {
                this.Editor.Position = position;
                ((QWhale.Common.IUpdate)this.Editor.Source).EndUpdate();
            }
            this.Editor.Selection.SmartFormatDocument();
        }

        private void FormatXmlNode(ISyntaxNode node)
        {
            if (NeedFormat(node))
            {
                this.Editor.Position = node.Position;
                ((IEdit)this.Editor.Source).NewLine();
            }
            if (node.HasChildren)
            {
                // Children are visited from last to first, so breaks are inserted from the end of
                // the parent's text towards its start.
                for(int i = node.ChildCount - 1; i >= 0; i--)
                {
                    FormatXmlNode(node.ChildList[i]);
                }
            }
        }

        private bool NeedFormat(ISyntaxNode node)
        {
            if (node.Parent == null)
                return false;
            if ((node.Parent.Position.Y == node.Position.Y) &&
                (node.Parent.NodeType == ContainerNodeType))
            {
                if ((node.NodeType == ElementNodeType) ||
                    (node.NodeType == ContainerNodeType) ||
                    (node.NodeType == AttributeNodeType))
                {
                    return true;
                }
            }
            return false;
        }

        private void DoExecute(ICommand command, ref CommandStatus result, object info)
        {
            // Grouping the edits into one compound action lets all inserted breaks be undone as a
            // single step.
            StartCompoundAction(TextEditorSR.FormatDocumentCmdText);
            try
            {
                FormatDocument();
            }
            finally
            {
                FinishCompoundAction();
            }
        }

        private void UpdateStatus(ICommand command, ref CommandStatus result, object info)
        {
            command.Visible = true;
            // An empty document disables the command but keeps it visible.
            command.Enabled = TextLength > 0;
        }
    }
}
