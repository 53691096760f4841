using System.ComponentModel;
using System.Drawing;
using Devart.Shell.Common;

namespace Devart.SytaTor.UI
{
  public class TaskViewModel : ViewModelBase
  {
    private string progressDescription;
    private TaskState status;
    private Image image;
    private int position;
    private bool canSkip;

    public string Description { get; set; }

    public string ProgressDescription
    {
      get { return progressDescription; }
      set { progressDescription = value; OnPropertyChanged("ProgressDescription"); }
    }

    public TaskState Status
    {
      get { return status; }
      set { status = value; OnPropertyChanged("Status"); }
    }

    public Image Image
    {
      get { return image; }
      set { image = value; OnPropertyChanged("Image"); }
    }

    public int Minimum { get; set; }

    public int Maximum { get; set; }

    public int Position
    {
      get { return position; }
      set { position = value; OnPropertyChanged("Position"); }
    }

    public bool AllowSkip { get; set; }

    public bool CanSkip
    {
      get { return canSkip; }
      set { canSkip = value; OnPropertyChanged("CanSkip"); }
    }
  }
}
