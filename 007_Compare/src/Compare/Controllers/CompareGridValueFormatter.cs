using System;
using Devart.SytaTor;
using Devart.Shell;

namespace Devart.SytaTor.Compare.UI.DataComparison.Controllers
{
	/// <summary>
	/// <para>A class that supplies the <see cref="F:Devart.SytaTor.Compare.UI.DataComparison.Controllers.CompareGridValueFormatter.DbNULLPreviewValue" /> constant and methods to format cell values in the comparison tables.</para>
	/// </summary>
	public class CompareGridValueFormatter : IDisposable
	{
		/// <summary>
		/// <para>A value that corresponds to the display content of <see langword="DBNull" />. This value is the <see langword="NULL" /> string.</para>
		/// </summary>
		public const string DbNULLPreviewValue = "NULL";

		private IOptionService optionService;

		private string floatFormat;

		private string dateTimeFormat;

		/// <summary>
		/// <para>Initializes a new instance of the <see cref="T:Devart.SytaTor.Compare.UI.DataComparison.Controllers.CompareGridValueFormatter" /> class.</para>
		/// </summary>
		public CompareGridValueFormatter()
		{
			optionService = ServiceManager.Options;
			optionService.OptionsChanged += new EventHandler<OptionsChangedEventArgs>(OnOptionsChanged);
			UpdateFormats(optionService);
		}

		/// <summary>
		/// <para>Releases all the resources used by the <see cref="T:Devart.SytaTor.Compare.UI.DataComparison.Controllers.CompareGridValueFormatter" />.</para>
		/// </summary>
		public void Dispose()
		{
			if (optionService != null)
			{
				optionService.OptionsChanged -= OnOptionsChanged;
				optionService = null;
			}
		}

		/// <summary>
		/// <para>Returns the text that represents a specified value.</para>
		/// </summary>
		/// <param name="value">
		/// <para>An object whose string representation is required.</para>
		/// </param>
		/// <returns>
		/// <para>A value that represents <paramref name="value" />, or <see langword="null" /> if the value has no special format.</para>
		/// </returns>
		public virtual string FormatCellValue(object value)
		{
			LobStream lobStream = value as LobStream;
			if (lobStream != null)
			{
				return lobStream.ToString();
			}
			if (value is byte[])
			{
				return LobStream.DataString;
			}
			if (value is double)
			{
				return ((double)value).ToString(floatFormat);
			}
			if (value == DBNull.Value)
			{
				return "NULL";
			}
			if (value is DateTime)
			{
				return ((DateTime)value).ToString(dateTimeFormat);
			}
			return null;
		}

		/// <summary>
		/// <para>Updates cell value formats.</para>
		/// </summary>
		/// <param name="optionService">
		/// <para>An <see cref="T:Devart.Shell.IOptionService" /> interface that stores the settings.</para>
		/// </param>
		protected virtual void UpdateFormats(IOptionService optionService)
		{
			floatFormat = optionService.GetValue("DataEditor", "FloatFormat").ToString();
			dateTimeFormat = optionService.GetValue("DataEditor", "DateTimeEditFormat").ToString();
		}

		private void OnOptionsChanged(object sender, OptionsChangedEventArgs e)
		{
			if (e.OptionGroupId == "DataEditor")
			{
				UpdateFormats(optionService);
			}
		}
	}
}
