/*
 * Value key describing an image by ID, size and skin background colors, with equality defined over
 * all three fields.
 */
using System.Drawing;

namespace Devart.Shell.Drawing
{
  /// <summary>
  /// Provides information about image identifier, size and background colors.
  /// </summary>
  public struct ImageDescriptor
  {
    public int ID;
    public Size Size;
    public SkinColors BackColor;
    
    /// <summary>
    /// Defaults to a 16-by-16 size and the default skin colors.
    /// </summary>
    public ImageDescriptor(int id)
      : this (id, new System.Drawing.Size(ImageHelper.ICON_SIZE_16, ImageHelper.ICON_SIZE_16))
    {
    }

    public ImageDescriptor(int id, Size size)
      : this (id, size, SkinColors.Default)
    {
    }
      
    public ImageDescriptor(int id, Size size, SkinColors backColor)
    {
      ID = id;
      Size = size;
      BackColor = backColor;
    }

    public bool Equals(ImageDescriptor other)
    {
      return ID == other.ID && Size == other.Size && BackColor == other.BackColor;
    }

    public override bool Equals(object obj)
    {
      if (obj is ImageDescriptor)
      {
        ImageDescriptor d = (ImageDescriptor)obj;
        return Equals(d);
      }

      return false;
    }

    /// <summary>
    /// Hashes by ID alone, so descriptors that differ only in size or colors share a hash code but
    /// still compare unequal.
    /// </summary>
    public override int GetHashCode()
    {
      return ID;
    }
   }
}
