/*
 * Declares CallerArgumentExpression internally where the C# compiler finds it by name; it goes
 * once on a parameter.
 */
namespace System.Runtime.CompilerServices
{
	[AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false, Inherited = false)]
	internal sealed class CallerArgumentExpressionAttribute : Attribute
	{
		private readonly string m_parameterName;

		public string ParameterName
		{
			get
			{
				return null;
			}
		}
	}
}
