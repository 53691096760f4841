using System;

namespace Devart.Shell.Core.Data
{
  public static class ITreeNodeExtensions
  {
    public static bool IsLeaf<T>( this ITreeNode<T> node ) where T : class
    {
      return node.Count == 0;
    }

    public static void Traverse<T>( this ITreeNode<T> node, Func<T, bool> visitor ) where T : class, ITreeNode<T>
    {
      Process(node, visitor);
    }

    /// <summary>
    /// Hierarchical visitor pattern traverse.
    /// Call visitor callback for node itself and all of child nodes.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="node"></param>
    /// <param name="visitor"></param>
    private static Boolean Process<T>( ITreeNode<T> node, Func<T, Boolean> visitor ) where T : class, ITreeNode<T>
    {
      if ( !visitor((T)node) )
      {
        return false;
      }
      foreach ( T child in node )
      {
        if ( !Process(child, visitor) )
        {
          return false;
        }
      }
      return true;
    }
  }
}
