namespace ei
{
	internal class ProductSettings
	{
	}
}
