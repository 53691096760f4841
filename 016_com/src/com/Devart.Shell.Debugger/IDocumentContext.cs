/*
 * Locates a stack frame in source: the document name, the editor factory ID, and Rectangle ranges
 * for the source and for the statement.
 */
using System;
using System.Drawing;

namespace Devart.Shell.Debugger
{
    public interface IDocumentContext
    {
        string Document
        {
            get;
        }

        Guid EditorFactoryId
        {
            get;
        }	
	
        Rectangle SourceRange
        {
            get;
        }

        Rectangle StatementRange
        {
            get;
        }
    }
}
