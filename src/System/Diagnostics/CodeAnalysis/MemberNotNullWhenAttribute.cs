/*
 * Declares MemberNotNullWhen internally where the C# compiler finds it by name; it can be used
 * several times on a method or property and is not inherited.
 */
namespace System.Diagnostics.CodeAnalysis
{
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Property, Inherited = false, AllowMultiple = true)]
	internal sealed class MemberNotNullWhenAttribute : Attribute
	{
		private readonly bool m_returnValue;
		private readonly string[] m_members;

		public bool ReturnValue
		{
			get
			{
				return false;
			}
		}

		public string[] Members
		{
			get
			{
				return null;
			}
		}
	}
}
