/*
 * Supplies the Oracle-specific text and flags that the data generation UI asks for. Most members
 * return resource strings; the rest derive a label from the connection, a database name or a
 * generator category. The flag for empty strings is reported as false.
 */
using System.Reflection;
using Devart.SytaTor;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.Oracle;

namespace yrJN
{
  internal sealed class OracleDgUiHelper : IDgUiHelper
  {
    public string OptionsPageDescription
    {
      get
      {
        return DataGeneratorSR.WizardPageOptionsDescription;
      }
    }

    public string DescribeDatabaseText
    {
      get
      {
        return OracleDataGeneratorSR.ProgressTitleDescribeSchemas;
      }
    }

    public string ArrowButtonHint
    {
      get
      {
        return OracleDataGeneratorSR.ArrowButtonHint;
      }
    }

    public string TooltipProviderDatabase
    {
      get
      {
        // Wraps the glossary's schemas term and a colon in <b> tags, so the tooltip shows it as a
        // bold heading.
        return string.Format("<b>{0}: </b>", Devart.Shell.GlossaryRes.Schemas);
      }
    }

    public string SqlQueryWelcomeMessage
    {
      get
      {
        return OracleDataGeneratorSR.SqlQueryWelcomeMessage;
      }
    }

    public string GetDestinationServerName(IDataConnection connection)
    {
      return connection.Name;
    }

    /// <summary>
    /// A null name shows "N/A". A name that is not a set converts straight to a string. A set with
    /// one schema shows that schema, so ["HR"] gives "HR", while a set with two or more shows the
    /// shared multiple-schemas resource text.
    /// </summary>
    public string DatabaseNameToString(DgDatabaseName name)
    {
      if (ReferenceEquals(name, null))
        return "N/A";
      if (!name.IsSet)
        return (string) name;
      string[] strArray = (string[]) name;
      if (strArray.Length == 1)
        return strArray[0];
      return DataGeneratorSR.DgDatabaseNameMultipleSchemas;
    }

    public string GetDgCategoryDescription(GeneratorCategory category)
    {
      // Reads the description attribute from the enum field whose name matches the category. Every
      // category passed in must carry that attribute, or indexing [0] throws.
      Devart.SytaTor.DataGeneration.Generators.DgCategoryDescriptionAttribute customAttribute = (Devart.SytaTor.DataGeneration.Generators.DgCategoryDescriptionAttribute) category.GetType().GetField(category.ToString()).GetCustomAttributes(typeof (Devart.SytaTor.DataGeneration.Generators.DgCategoryDescriptionAttribute), false)[0];
      return new Devart.Shell.StringResourceAttribute(customAttribute.ResourceSource, customAttribute.ResourceName).GetValue();
    }

    public bool IsEmptyStringSupported
    {
      get
      {
        return false;
      }
    }
  }
}
