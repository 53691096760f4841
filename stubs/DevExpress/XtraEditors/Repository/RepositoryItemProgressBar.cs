// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemProgressBar (DevExpress is not served): the range of a progress bar and the conversion of its value.
using System;

namespace DevExpress.XtraEditors.Repository
{
  public class RepositoryItemProgressBar : RepositoryItem
  {
    private int minimum;
    private int maximum = 100;

    public int Minimum
    {
      get { return minimum; }
      set { Set(ref minimum, value); }
    }

    public int Maximum
    {
      get { return maximum; }
      set { Set(ref maximum, value); }
    }

    protected int ConvertValue(object value)
    {
      if (value == null || value is DBNull)
        return minimum;
      int result = Convert.ToInt32(value);
      return Math.Max(minimum, Math.Min(maximum, result));
    }
  }
}
