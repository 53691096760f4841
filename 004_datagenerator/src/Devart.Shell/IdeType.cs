namespace Devart.Shell
{
	public enum IdeType
	{
		Unknown,
		Standalone,
		DevExpress,
		Shell,
		ShellOnly,
		CommandLine,
		Unit,
		Standard,
		VisualStudio,
		Vs,
		VsOld,
		Vs2019,
		Vsix,
		VSAddIn,
		Ssms,
		SSMS = Ssms
	}
}
