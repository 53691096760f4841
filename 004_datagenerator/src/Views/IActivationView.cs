namespace Views
{
	internal interface IActivationView
	{
		void aMViVNBEGw();

		void p2TimMAl2M();
	}
}
