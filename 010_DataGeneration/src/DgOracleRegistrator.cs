/*
 * Filters Oracle columns before generator lookup. GetGeneratorInfo returns null for BFILE, ROWID,
 * UROWID, the multimedia, spatial and ANY types listed below, and any type the column type helper
 * does not recognize; otherwise it asks DgRegistrator.
 */
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Oracle;
using Devart.Shell;


namespace yrJN
{
	/// <summary>
	/// Registers data generators for Oracle columns and skips data types that cannot be generated.
	/// </summary>
	internal class DgOracleRegistrator : DgRegistrator
	{
		private OracleDgColumnTypeHelper columnTypeHelper;
		#region array for unsupported types
		/// <summary>
		/// Matched against DataType.Name by exact, case-sensitive comparison, as are the other two
		/// arrays.
		/// </summary>
		private string[] multimediaTypes =
		{
			"ORDAUDIO",
			"ORDDICOM",
			"ORDDOC",
			"ORDIMAGE",
			"ORDVIDEO",
			"SI_AVERAGECOLOR",
			"SI_COLOR",
			"SI_COLORHISTOGRAM",
			"SI_FEATURELIST",
			"SI_POSITIONALCOLOR",
			"SI_STILLIMAGE",
			"SI_TEXTURE",
		};

		private string[] spatialTypes =
		{
			"SDO_GEOMETRY",
			"SDO_TOPO_GEOMETRY",
			"SDO_GEORASTER",
		};

		private string[] anyTypes =
		{
			"ANYDATA",
			"ANYTYPE",
			"ANYDATASET",
		};

		#endregion

        public DgOracleRegistrator(IIocContainer c)
			: base(c)
		{
			// The container must supply the Oracle helper; any other IDgColumnTypeHelper makes
			// this cast throw.
			columnTypeHelper = (OracleDgColumnTypeHelper)c.Resolve<IDgColumnTypeHelper>();
		}

        protected override string ProviderName
        {
            get { return "Oracle"; }
        }

        public override Devart.SytaTor.DataGeneration.Generators.GeneratorInfo GetGeneratorInfo(DgColumn c, string s = null)
        {
            if (c.DataType.Name == "BFILE" ||
                c.DataType.Name == "ROWID" ||
                c.DataType.Name == "UROWID" ||
                IsMultimediaType(c.DataType.Name) ||
                IsSpatialType(c.DataType.Name) ||
                IsAnyType(c.DataType.Name))
            {
                return null;
            }
			// Types on no skip list still get no generator unless the helper knows them.
			if (!columnTypeHelper.IsKnownType(c.DataType))
			{
				return null;
			}

			return base.GetGeneratorInfo(c, s);
		}

		/// <summary>
		/// Linear scan; the three Is*Type methods differ only in the array they search.
		/// </summary>
		private bool IsMultimediaType(string c)
		{
			foreach (string x in multimediaTypes)
			{
				if (string.Equals(c, x))
				{
					return true;
				}
			}

			return false;
		}

		private bool IsSpatialType(string c)
		{
			foreach (string x in spatialTypes)
			{
				if (string.Equals(c, x))
				{
					return true;
				}
			}

			return false;
		}

		private bool IsAnyType(string c)
		{
			foreach (string x in anyTypes)
			{
				if (string.Equals(c, x))
				{
					return true;
				}
			}

			return false;
		}
	}
}
