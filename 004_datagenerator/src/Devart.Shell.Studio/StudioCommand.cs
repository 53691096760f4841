using System.Drawing;

namespace Devart.Shell.Studio
{
  public class StudioCommand : ICommand, IIntegrationCommand
  {
    public StudioCommand(string name, string group, string category, string text, string toolTip, int imageId, CommandBehaviour behaviour)
    {
      Name = name;
      Group = group;
      Category = category;
      Text = text;
      ToolTip = toolTip;
      ImageId = imageId;
      Behaviour = behaviour;
      Visible = true;
    }

    public string Name { get; private set; }

    public string Group { get; private set; }

    public string Category { get; private set; }

    public string Text { get; private set; }

    public string ToolTip { get; private set; }

    public int ImageId { get; private set; }

    public Image Image
    {
      get { return null; }
    }

    public CommandBehaviour Behaviour { get; private set; }

    public bool Enabled { get; set; }

    public bool Visible { get; set; }

    public bool Checked { get; set; }
  }
}
