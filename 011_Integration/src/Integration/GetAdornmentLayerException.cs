using System;

namespace Devart.SytaTor.Integration
{
	public class GetAdornmentLayerException : Exception
	{
		public GetAdornmentLayerException(Exception getLayerException, Exception addLayerException)
			: base("The highlight adornment layer can be neither got nor added: " + addLayerException.Message, getLayerException)
		{
			AddLayerException = addLayerException;
		}

		public Exception AddLayerException { get; }
	}
}
