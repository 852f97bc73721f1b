/*
 * Marks members as PMLNetCallable and tests whether a member carries that mark.
 */
using System;
using System.Reflection;

namespace Melnovo.Core.PMLNet
{
	#region PMLNetCallable Attribute

	[AttributeUsage(AttributeTargets.All, AllowMultiple=true)] 
	public class PMLNetCallable: System.Attribute
	{
		static public bool IsPMLNetCallable(MemberInfo mi)
		{
			// Passing inherit as false means attributes declared on base members are not counted.
			int count = mi.GetCustomAttributes(typeof(PMLNetCallable), false).Length;

			return count > 0;
		}
	}
	#endregion
}
