// Stand-in for DevExpress.XtraEditors.TextEdit's ISupportInitialize (DevExpress is not served): a designer's initialization brackets, with nothing to defer.
using System.ComponentModel;

namespace DevExpress.XtraEditors
{
  public partial class TextEdit : ISupportInitialize
  {
    void ISupportInitialize.BeginInit()
    {
    }

    void ISupportInitialize.EndInit()
    {
    }
  }
}
