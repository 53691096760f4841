namespace cn
{
	internal interface IStartPageContent
	{
	}
}
