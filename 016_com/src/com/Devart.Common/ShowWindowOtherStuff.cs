namespace Devart.Common
{
	public enum ShowWindowOtherStuff
	{
		SW_PARENTCLOSING = 1
	}
}
