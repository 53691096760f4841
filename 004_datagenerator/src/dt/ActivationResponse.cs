namespace dt
{
	internal class ActivationResponse
	{
	}
}
