/*
 * Base XtraUserControl for views: when its binding context changes after a created parent is
 * present, it forces creation of every not-yet-created descendant control by invoking the
 * non-public CreateControl method found through reflection.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Devart.Shell.Common
{
  public class ViewBase : XtraUserControl
  {
    private System.ComponentModel.IContainer components;

    public ViewBase()
    {
      this.InitializeComponent();
    }

    protected override void OnBindingContextChanged(EventArgs e)
    {
      // Until a created parent exists, the method returns early and the base handler is skipped as
      // well.
      if (this.Parent == null || !this.Parent.Created)
        return;

      MethodInfo m = GetType().GetMethod("CreateControl", BindingFlags.NonPublic | BindingFlags.Instance);
      ParameterInfo[] parameters = m.GetParameters();
      CreateControlRecursive(m, this);
      base.OnBindingContextChanged(e);
    }

    /// <summary>
    /// Walks down through already created controls and calls CreateControl(true) on each uncreated
    /// one it finds, without descending into that control.
    /// </summary>
    void CreateControlRecursive(MethodInfo m, Control c)
    {
      if (c.Created)
      {
        foreach (Control inner in c.Controls)
          CreateControlRecursive(m, inner);
      }
      else
        m.Invoke(c, new object[] { true });
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    }

    #endregion

  }
}
