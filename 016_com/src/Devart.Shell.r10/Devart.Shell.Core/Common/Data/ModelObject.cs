/*
 * Gives each model object a long ID, passed in or drawn from a shared counter.
 */
using System.Threading;
using Devart.Shell.Common;
using Devart.Shell.Core.Interfaces;

namespace Devart.Shell.Core.Data
{
  public class ModelObject : ViewModelBase, IModelObject
  {
    private static long nextID;

    private long id;

    /// <summary>
    /// Interlocked gives concurrent constructions distinct IDs, starting at 1.
    /// </summary>
    public ModelObject() : this(Interlocked.Increment(ref nextID))
    {
    }

    public ModelObject( long id )
    {
      ID = id;
    }

    public long ID
    {
      get { return id; }
      protected set { id = value; }
    }
  }
}
