/*
 * Formats binary values for preview by converting the byte array to a 64-bit integer and returning
 * its decimal text.
 */
using System;
using System.Runtime.CompilerServices;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql;

namespace DataGeneration.Formatting
{
	#region BinaryPreviewFormatter

	[DgRegisterIgnore]
	class BinaryPreviewFormatter : IDgPreviewFormatter
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BinaryPreviewFormatter()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public object Format(object data)
		{
			// Null and DBNull are returned unchanged, so empty cells stay empty in the preview.
			if (Convert.IsDBNull(data) || data == null)
				return data;

			return MySqlDxDataUtils.ToInt64(data as byte[]).ToString();
		}
	}

	#endregion

}
