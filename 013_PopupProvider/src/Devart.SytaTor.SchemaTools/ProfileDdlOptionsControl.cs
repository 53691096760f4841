using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Controls;

namespace Devart.SytaTor.SchemaTools
{
  public class ProfileDdlOptionsControl : BaseOptionsControl
  {
    protected string[] optionGroupNames = new string[0];
    private readonly string helpKeyword;
    private readonly CheckedListBox optionList = new CheckedListBox { Name = "optionList", Dock = DockStyle.Fill, CheckOnClick = true };
    private readonly List<string> options = new List<string>();

    public ProfileDdlOptionsControl(string helpKeyword)
    {
      this.helpKeyword = helpKeyword;
      Controls.Add(optionList);
    }

    public override string HelpKeyword
    {
      get { return helpKeyword ?? string.Empty; }
    }

    public override bool IsPageAvailable
    {
      get { return GetGroups().Any(); }
    }

    private IEnumerable<KeyValuePair<string, IOptionGroup>> GetGroups()
    {
      foreach (string name in optionGroupNames)
      {
        IOptionGroup group = ServiceManager.Options.GetOptionGroup(name);
        if (group != null)
          yield return new KeyValuePair<string, IOptionGroup>(name, group);
      }
    }

    public override void LoadToControls()
    {
      optionList.Items.Clear();
      options.Clear();
      IOptionGroup group = GetGroups().Select(g => g.Value).FirstOrDefault();
      if (group == null)
        return;
      foreach (MemberInfo member in group.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
      {
        Type type = (member as FieldInfo)?.FieldType ?? (member as PropertyInfo)?.PropertyType;
        if (type != typeof(bool) || !group.IsOptionSupported(member.Name))
          continue;
        StringResourceAttribute caption = member.GetCustomAttributes(typeof(StringResourceAttribute), false).OfType<StringResourceAttribute>().FirstOrDefault(a => !(a is FullDescriptionAttribute));
        options.Add(member.Name);
        optionList.Items.Add(caption != null ? caption.GetValue() : member.Name, group.GetValue<bool>(member.Name));
      }
    }

    public override void ApplyChanges()
    {
      foreach (KeyValuePair<string, IOptionGroup> group in GetGroups().ToList())
      {
        for (int i = 0; i < options.Count; i++)
        {
          if (group.Value.IsOptionSupported(options[i]))
            ServiceManager.Options.SetValue(group.Key, options[i], optionList.GetItemChecked(i));
        }
      }
    }
  }
}
