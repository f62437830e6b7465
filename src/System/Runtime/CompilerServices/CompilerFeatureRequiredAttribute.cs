/*
 * Declares CompilerFeatureRequired internally where the C# compiler finds it by name; it can go on
 * any target, several times, and is not inherited.
 */
namespace System.Runtime.CompilerServices
{
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
	internal sealed class CompilerFeatureRequiredAttribute : Attribute
	{
		private readonly string m_featureName;
		private readonly bool m_isOptional;

		/// <summary>
		/// These are the feature names the C# compiler uses with this attribute for ref struct
		/// types and for required members.
		/// </summary>
		public const string RefStructs = "RefStructs";
		public const string RequiredMembers = "RequiredMembers";

		public string FeatureName
		{
			get
			{
				return null;
			}
		}

		public bool IsOptional
		{
			get
			{
				return false;
			}
			set
			{
			}
		}
	}
}
