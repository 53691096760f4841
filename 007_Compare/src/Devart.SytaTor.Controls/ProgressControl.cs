using System;
using System.Diagnostics;
using System.Windows.Forms;
using Devart.SytaTor.UI;

namespace Devart.SytaTor.Controls
{
  public class ProgressControl : UserControl
  {
    private readonly Label lbTitle = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 24, Font = new System.Drawing.Font(Control.DefaultFont, System.Drawing.FontStyle.Bold) };
    private readonly DataGridView gvTasks = new DataGridView { Dock = DockStyle.Fill, AutoGenerateColumns = false, ReadOnly = true, RowHeadersVisible = false, AllowUserToAddRows = false, ColumnHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
    private readonly ProgressBar pbOverall = new ProgressBar { Dock = DockStyle.Bottom };
    private readonly Label lbElapsed = new Label { Dock = DockStyle.Bottom, Height = 20 };
    private readonly Button btCancel = new Button { Dock = DockStyle.Bottom, Text = "Cancel" };
    private readonly Timer tmElapsed = new Timer { Interval = 1000 };
    private readonly Stopwatch elapsed = new Stopwatch();
    private IProgressControlPresenter presenter;

    public ProgressControl()
    {
      gvTasks.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Description", FillWeight = 40 });
      gvTasks.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "ProgressDescription", FillWeight = 45 });
      gvTasks.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Status", FillWeight = 15 });
      Controls.AddRange(new Control[] { gvTasks, lbTitle, pbOverall, lbElapsed, btCancel });
      btCancel.Click += (s, e) => { if (presenter != null) presenter.Cancel(); };
      tmElapsed.Tick += (s, e) => UpdateElapsed();
    }

    public bool ElapsedEnabled { get; set; }

    public bool ShowOverallProgress
    {
      get { return pbOverall.Visible; }
      set { pbOverall.Visible = value; }
    }

    public string Title
    {
      get { return lbTitle.Text; }
      set { lbTitle.Text = value; }
    }

    public IProgressControlPresenter Presenter
    {
      get { return presenter; }
      set
      {
        presenter = value;
        gvTasks.DataSource = value != null ? value.DataSource : null;
      }
    }

    public string ElapsedText
    {
      get { return lbElapsed.Text; }
    }

    public int OverallProgress
    {
      get { return pbOverall.Value; }
    }

    public void OnReady()
    {
      elapsed.Restart();
      lbElapsed.Visible = ElapsedEnabled;
      if (ElapsedEnabled)
        tmElapsed.Start();
      UpdateElapsed();
    }

    public void SetHeight(int height)
    {
      Height = height;
    }

    public int MinTop { get; set; }

    protected override void OnLocationChanged(EventArgs e)
    {
      base.OnLocationChanged(e);
      if (Top < MinTop)
        Top = MinTop;
    }

    public void Stop()
    {
      tmElapsed.Stop();
      elapsed.Stop();
      UpdateElapsed();
    }

    public void Pause()
    {
      elapsed.Stop();
    }

    public void Resume()
    {
      elapsed.Start();
    }

    public void UpdateProgressBar(int minimum, int maximum, int value)
    {
      pbOverall.Minimum = minimum;
      pbOverall.Maximum = maximum;
      pbOverall.Value = Math.Max(minimum, Math.Min(maximum, value));
    }

    private void UpdateElapsed()
    {
      lbElapsed.Text = elapsed.Elapsed.ToString(@"hh\:mm\:ss");
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
        tmElapsed.Dispose();
      base.Dispose(disposing);
    }
  }
}
