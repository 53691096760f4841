using System;

namespace Devart.Shell.Controls {
  /// <summary>
  /// Implements a default item, which is the class member of the <see cref="ListCommand.Items">ListCommand items collection</see>.
  /// </summary>
  public class ListCommandImageItem : IListCommandImageItem {
    /// <summary>
    /// Initializes a new instance of the <c>ListCommandImageItem</c>  class.
    /// </summary>
    public ListCommandImageItem() {
      this.ImageIndex = -1;
    }

    public string Name {
      get { return this.name; }
      set { this.name =  value; }
    }

    /// <summary>
    /// Gets and sets the item text.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Use the <b>Text</b> property to get and/or set a text for the item.
    /// </para>
    /// </remarks>
    public string Text {
      get { return this.text; }
      set { this.text = value; }
    }

    /// <summary>
    /// Gets / sets the index of the item image.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Use the <b>ImageIndex</b> property to get the index of the item image or set the image index to determine which image is associated with the item.
    /// </para>
    /// </remarks>
    public int ImageIndex {
      get { return this.imageIndex; }
      set { this.imageIndex = value; }
    }

    /// <summary>
    /// Returns a <see langword="bool" /> value that determines whether the current instance is equal to the specified object
    /// </summary>
    /// <param name="obj">A reference to the object that should be compared with the current object instance.</param>
    /// <returns>
    /// <see langword="true"/>  if <paramref name="obj"/> equals the item's <see cref="Text"/> and <see cref="ImageIndex"/>; otherwise, <see langword="false"/>.
    /// </returns>
    public override bool Equals(object obj) {
      var that = obj as ListCommandImageItem;
      return that != null && string.Equals(Text, that.Text) &&  ImageIndex == that.ImageIndex;
    }

    /// <summary>
    /// Returns the hash code of the item.
    /// </summary>
    /// <returns>A hash code for the item.</returns>
    public override int GetHashCode() {
      return (Text != null ? Text.GetHashCode() : 0) ^ ImageIndex;
    }

    public override string ToString() {
      return Text;
    }

    string text;
    string name;
    int imageIndex;
  }
}
