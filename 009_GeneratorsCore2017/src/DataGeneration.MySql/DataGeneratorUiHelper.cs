/*
 * Supplies the MySql data-generation UI with display texts and small conversions. Most members
 * return localized strings from resource classes and one reports that empty strings are supported.
 * The rest turn a connection, a database name or a generator category into display text. No member
 * keeps state, so call order does not matter.
 */
namespace j2Ue1Xk4DtJoXHSmbH
{
    using Devart.SytaTor;
    using Devart.SytaTor.DataGeneration;
    using Devart.SytaTor.DataGeneration.Generators;
    using Devart.SytaTor.DataGeneration.Interfaces;
    using Devart.Shell;
    using System.Runtime.CompilerServices;

    internal sealed class DataGeneratorUiHelper : IDgUiHelper
    {
        public string TooltipProviderDatabase
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CompareSR.TooltipProviderDatabase;
            }
        }

        public string OptionsPageDescription
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Devart.SytaTor.MySql.MySqlDataGeneratorSR.WizardPageOptionsDescription;
            }
        }

        public string DescribeDatabaseText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return DataGeneratorSR.ProgressTitleDescribeDatabase;
            }
        }

        public string ArrowButtonHint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return DataGeneratorSR.ArrowButtonHint;
            }
        }

        public bool IsEmptyStringSupported
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Always true, so callers may offer empty strings as valid values.
                return true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetDestinationServerName(IDataConnection connection)
        {
            // Returns the connection's Name unchanged; a null connection throws
            // NullReferenceException.
            return connection.Name;
        }

        public string SqlQueryWelcomeMessage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Devart.SytaTor.MySql.MySqlDataGeneratorSR.SqlQueryWelcomeMessage;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string DatabaseNameToString(DgDatabaseName databaseName)
        {
            // The cast to object makes this a reference null check that bypasses any == operator
            // DgDatabaseName may overload.
            if ((object) databaseName == null)
            {
                return "N/A";
            }
            // Uses the conversion to string that DgDatabaseName defines.
            return (string) databaseName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetDgCategoryDescription(GeneratorCategory category)
        {
            // Reflection looks up the enum field named after the value and takes its first
            // DgCategoryDescriptionAttribute. A value with no named field, such as combined flags,
            // makes GetField return null. A field without the attribute makes index 0 throw
            // IndexOutOfRangeException.
            DgCategoryDescriptionAttribute attribute = (DgCategoryDescriptionAttribute) category.GetType().GetField(category.ToString()).GetCustomAttributes(typeof(DgCategoryDescriptionAttribute), false)[0];
            // Resolves the text by building a StringResourceAttribute from the attribute's source
            // and name.
            return new StringResourceAttribute(attribute.ResourceSource, attribute.ResourceName).GetValue();
        }
    }
}
