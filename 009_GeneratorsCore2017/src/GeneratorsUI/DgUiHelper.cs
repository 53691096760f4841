/*
 * Supplies provider-specific text to the generator UI: the properties return strings from three
 * resource classes, the server name comes from the connection, and category descriptions are
 * resolved by reflection over the category enum's attributes.
 */
using System.Runtime.CompilerServices;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;
using DbDataGeneratorSR = Devart.SytaTor.DataGeneratorSR;
using MySqlDataGeneratorSR = Devart.SytaTor.MySql.MySqlDataGeneratorSR;
using DbCompareSR = Devart.SytaTor.CompareSR;

namespace DataGeneration.UiHelpers
{
	#region DgUiHelper

	sealed class DgUiHelper : IDgUiHelper
	{
		#region Properties

		public string TooltipProviderDatabase
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return DbCompareSR.TooltipProviderDatabase;
			}
		}

		public string OptionsPageDescription
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return MySqlDataGeneratorSR.WizardPageOptionsDescription;
			}
		}

		public string DescribeDatabaseText
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return DbDataGeneratorSR.ProgressTitleDescribeDatabase;
			}
		}

		public string ArrowButtonHint
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return DbDataGeneratorSR.ArrowButtonHint;
			}
		}

		/// <summary>
		/// Checks whether or not an empty string is supported.
		/// </summary>
		/// <value>true</value>
		public bool IsEmptyStringSupported
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}

		#endregion

		#region Methods

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetDestinationServerName(Devart.SytaTor.IDataConnection c)
		{
			// The connection's own name serves as the destination server name.
			return c.Name;
		}

		public string SqlQueryWelcomeMessage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return MySqlDataGeneratorSR.SqlQueryWelcomeMessage; 
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string DatabaseNameToString(DgDatabaseName c)
		{
			// Using "is null" bypasses any overloaded equality operator; null shows as "N/A", and
			// anything else goes through the type's user-defined conversion to string.
			if (c is null)
			{
				return "N/A";
			}
			else
			{
				return (string)(c);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		/// <summary>
		/// Получить описание категории генераторов для UI
		/// </summary>
		/// <param name="c">Категория битовых флагов</param>
		/// <returns>текстовое описание категории генератора для UI</returns>
		public string GetDgCategoryDescription(GeneratorCategory c)
		{
			// Looks up the enum field named by c.ToString() and takes its first
			// DgCategoryDescriptionAttribute, so c must be a single decorated member. A combined
			// flags value such as "A, B" matches no field, so GetField returns null, and a member
			// without the attribute fails on the [0] index.
			DgCategoryDescriptionAttribute attr    = (DgCategoryDescriptionAttribute)c.GetType().GetField(c.ToString()).GetCustomAttributes(typeof(DgCategoryDescriptionAttribute), false)[0];
			// The attribute only carries a resource source and a name; a StringResourceAttribute
			// built from them resolves the actual text.
			Devart.Shell.StringResourceAttribute attrStr = new Devart.Shell.StringResourceAttribute(attr.ResourceSource, attr.ResourceName);
			return attrStr.GetValue();
		}

		#endregion


	}
	#endregion

}
