namespace Devart.Shell.Properties
{
	internal static class ControlsSR
	{
		public static string ContextMenuAccessibleName
		{
			get { return "Context Menu"; }
		}
	}
}
