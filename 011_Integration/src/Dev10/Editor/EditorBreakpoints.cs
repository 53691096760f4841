/*
 * Shares a single DocumentBreakpoints among all editors opened on the same text buffer. The
 * buffer's property bag holds a pair of the shared DocumentBreakpoints and the set of
 * EditorBreakpoints using it. The first constructor for a buffer creates and stores that pair, and
 * every constructor adds itself to the set. Dispose removes itself from the set; the last one
 * disposes the shared instance and drops the pair.
 */
using System;
using System.Collections.Generic;
using Devart.SytaTor.Integration.Documents;
using Microsoft.VisualStudio.Text;

namespace Devart.SytaTor.Integration.Editor
{
    /// <summary>
    /// Simple reference-counted document breakpoints
    /// </summary>
    internal class EditorBreakpoints : IDisposable, IEditorBreakpoints
    {
        private readonly ITextBuffer buff;

        public EditorBreakpoints(Dev10AddInEditor editor)
        {
            buff = editor.GetTextBuffer<ITextBuffer>();
            KeyValuePair<DocumentBreakpoints, HashSet<IEditorBreakpoints>> documentBreakpoints;
            // The key is the pair's type, so a buffer holds at most one pair.
            if (!buff.Properties.TryGetProperty(typeof(KeyValuePair<DocumentBreakpoints, HashSet<IEditorBreakpoints>>), out documentBreakpoints))
            {
                documentBreakpoints = new KeyValuePair<DocumentBreakpoints, HashSet<IEditorBreakpoints>>(
                    new DocumentBreakpoints((AddInDocument)editor.DocumentView.Document, buff),
                    new HashSet<IEditorBreakpoints>());
                buff.Properties.AddProperty(typeof(KeyValuePair<DocumentBreakpoints, HashSet<IEditorBreakpoints>>), documentBreakpoints);
            }
            documentBreakpoints.Value.Add(this);
        }

        ~EditorBreakpoints()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                KeyValuePair<DocumentBreakpoints, HashSet<IEditorBreakpoints>> documentBreakpoints;
                // The shared instance is disposed only when this editor was in the set and leaves
                // it empty; a second Dispose finds nothing to remove and stops here.
                if (buff.Properties.TryGetProperty(typeof(KeyValuePair<DocumentBreakpoints, HashSet<IEditorBreakpoints>>), out documentBreakpoints) &&
                    documentBreakpoints.Value.Remove(this) && documentBreakpoints.Value.Count == 0)
                {
                    documentBreakpoints.Key.Dispose();
                    buff.Properties.RemoveProperty(typeof(KeyValuePair<DocumentBreakpoints, HashSet<IEditorBreakpoints>>));
                }
            }
        }
    }
}
