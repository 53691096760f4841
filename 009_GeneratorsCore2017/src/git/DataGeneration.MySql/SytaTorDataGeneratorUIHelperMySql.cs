/*
 * Supplies the MySQL data generator's user interface texts, mostly localized resource strings,
 * along with small formatting helpers.
 */
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration;
using Devart.Shell;
using Devart.SytaTor.MySql;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor;

namespace DataGeneration.Support {
    internal sealed class DgUiHelper: IDgUiHelper {

        #region TooltipProviderDatabase

        public string TooltipProviderDatabase => Devart.SytaTor.CompareSR.TooltipProviderDatabase;

        #endregion

        #region OptionsPageDescription

        public string OptionsPageDescription => MySqlDataGeneratorSR.WizardPageOptionsDescription;

		#endregion

		#region DescribeDatabaseText

		public string DescribeDatabaseText => Devart.SytaTor.DataGeneratorSR.ProgressTitleDescribeDatabase;

		#endregion

		#region ArrowButtonHint

		public string ArrowButtonHint => Devart.SytaTor.DataGeneratorSR.ArrowButtonHint;

		#endregion

		#region IsEmptyStringSupported

		public bool IsEmptyStringSupported => true;

		#endregion

		#region GetDestinationServerName

		public string GetDestinationServerName(IDataConnection connection)
		{
			// The connection's Name is shown as the destination server name.
			return connection.Name;
		}

		#endregion

		#region SqlQueryWelcomeMessage

		public string SqlQueryWelcomeMessage => MySqlDataGeneratorSR.SqlQueryWelcomeMessage;

        #endregion

        #region DatabaseNameToString

        /// <summary>
        /// Casting to object makes this a reference null test that skips any == operator
        /// DgDatabaseName defines. A name that is not null goes through its explicit string
        /// conversion.
        /// </summary>
        public string DatabaseNameToString(DgDatabaseName databaseName)
        {
            if ((object)databaseName == null)
            {
                return "N/A";
            }
            else
            {
                return (string)databaseName;
            }
        }

        #endregion

        #region GetDgCategoryDescription

        public string GetDgCategoryDescription(GeneratorCategory category)
        {
            // Reads the first DgCategoryDescriptionAttribute on the enum field named by
            // category.ToString(). A value with no named field makes GetField return null. A field
            // without the attribute makes [0] throw. Neither case is caught.
            DgCategoryDescriptionAttribute attribute = (DgCategoryDescriptionAttribute)category.GetType().GetField(category.ToString()).GetCustomAttributes(typeof(DgCategoryDescriptionAttribute), false)[0];
            return new StringResourceAttribute(attribute.ResourceSource, attribute.ResourceName).GetValue();
        }

        #endregion


    }
}
