/*
 * Declares MemberNotNull internally in the namespace where the C# compiler looks for it by name,
 * for methods and properties.
 */
namespace System.Diagnostics.CodeAnalysis
{
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Property, Inherited = false, AllowMultiple = true)]
	internal sealed class MemberNotNullAttribute : Attribute
	{
		private readonly string[] m_members;

		public string[] Members
		{
			get
			{
				return null;
			}
		}
	}
}
