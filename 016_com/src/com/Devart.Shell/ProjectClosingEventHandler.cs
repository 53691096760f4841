/*
 * Handler given a closing project; it can set cancelClosing, which is passed by ref.
 */
using APILib.Projects;

namespace Devart.Shell
{
    public delegate void ProjectClosingEventHandler(IProject project, ref bool cancelClosing);
}
