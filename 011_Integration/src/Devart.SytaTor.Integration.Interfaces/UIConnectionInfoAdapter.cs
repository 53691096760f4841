using System;

namespace Devart.SytaTor.Integration.Interfaces
{
	public class UIConnectionInfoAdapter
	{
		public Guid ServerType { get; set; }

		public string ServerName { get; set; }

		public int AuthenticationType { get; set; }

		public string UserName { get; set; }
	}
}
