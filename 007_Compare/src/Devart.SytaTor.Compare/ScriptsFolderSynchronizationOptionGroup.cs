using System.Collections.Generic;
using System.Linq;
using Devart.Shell;
using Devart.Shell.Studio;

namespace Devart.SytaTor.Compare
{
  [OptionGroup(Name = "ScriptsFolderSynchronization", Feature = "SchemaComparer")]
  public class ScriptsFolderSynchronizationOptionGroup : OptionGroupBase
  {
    public ScriptsFolderSynchronizationOptionGroup()
    {
      AddOption("ScriptsFolderStructure", null);
    }

    public Dictionary<string, ScriptsFolderTypeStructure> FolderStructure
    {
      get
      {
        Dictionary<string, ScriptsFolderTypeStructure> structure = (Dictionary<string, ScriptsFolderTypeStructure>)GetValue("ScriptsFolderStructure");
        if (structure == null)
        {
          structure = new Dictionary<string, ScriptsFolderTypeStructure>
          {
            { "Table", new ScriptsFolderTypeStructure { Include = true, IncludeSubfolder = true, SubfolderName = "Tables", FileName = "$object$", FileExtension = ".sql" } },
            { "Data", new ScriptsFolderTypeStructure { Include = true, IncludeSubfolder = true, SubfolderName = "Data", FileName = "$object$", FileExtension = ".sql" } }
          };
          SetValue("ScriptsFolderStructure", structure);
        }
        return structure;
      }
    }

    public IList<string> GetSubfolderNameInvalidLiterals(string type, string value)
    {
      string[] literals = { "$database$", "$schema$", "$object$", "$type$" };
      List<string> invalid = System.Text.RegularExpressions.Regex.Matches(value ?? string.Empty, @"\$[^$\s]*\$").Cast<System.Text.RegularExpressions.Match>()
        .Select(m => m.Value).Where(v => !literals.Contains(v, System.StringComparer.OrdinalIgnoreCase)).Distinct().ToList();
      return invalid.Count > 0 ? invalid : null;
    }

    public override object Clone()
    {
      ScriptsFolderSynchronizationOptionGroup clone = (ScriptsFolderSynchronizationOptionGroup)base.Clone();
      clone.SetValue("ScriptsFolderStructure", FolderStructure.ToDictionary(p => p.Key, p => new ScriptsFolderTypeStructure
      {
        Include = p.Value.Include, IncludeSubfolder = p.Value.IncludeSubfolder, SubfolderName = p.Value.SubfolderName, FileName = p.Value.FileName, FileExtension = p.Value.FileExtension
      }));
      return clone;
    }
  }
}
