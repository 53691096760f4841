namespace Devart.Shell
{
	public class ColoredElement
	{
		private string serializationString;

		public string SerializationString
		{
			get { return serializationString; }
			set { serializationString = value; }
		}

		public ColoredElement Clone()
		{
			return (ColoredElement)MemberwiseClone();
		}
	}
}
