namespace Devart.SytaTor.DataGeneration.Oracle
{
	using Devart.Shell;
	/// <summary>
	/// Represents Oracle specific module of DataGeneration module.
	/// </summary>
	[Module("7A955188-F30D-45D4-AF12-603D2F65CA6F", false, Feature = "DataGenerator")]
	[global::System.Runtime.InteropServices.Guid("7A955188-F30D-45D4-AF12-603D2F65CA6F")]
	public class Module : DgModule
	{
		public Module()
			: base(Constants.OracleProviderId)
		{
		}
	}
}
