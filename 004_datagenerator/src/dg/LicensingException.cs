using System;
using System.ServiceModel;

namespace dg
{
	internal class LicensingException : Exception
	{
		public LicensingException(Exception innerException)
			: base(innerException.Message, innerException)
		{
		}

		public FaultCode Code
		{
			get
			{
				FaultException fault = InnerException as FaultException;
				if (fault == null)
				{
					return null;
				}
				return fault.Code.SubCode ?? fault.Code;
			}
		}
	}
}
