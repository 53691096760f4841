using System.Reflection;

namespace Devart.Shell
{
	public class OptionInfo
	{
		public OptionInfo(string id)
		{
			Id = id;
		}

		public OptionInfo(MemberInfo memberInfo)
			: this(memberInfo.Name)
		{
			MemberInfo = memberInfo;
		}

		public string Id { get; private set; }

		public MemberInfo MemberInfo { get; private set; }
	}
}
