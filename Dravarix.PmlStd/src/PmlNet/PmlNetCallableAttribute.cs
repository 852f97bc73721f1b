using System;

using Melnovo.Core.PMLNet;

// PMLNetEngine.LoadAssembly loads only assemblies that carry this mark.
[assembly: PMLNetCallable]

namespace Dravarix.PmlStd.PmlNet
{
    /// <summary>
    /// Mark you C# methods with this attribute to make them accessible from PML.
    /// The types of arguments and return value (if any) must be compatible in the sense of <see cref="PMLDataTypes"/>:
    /// Only <c>string</c>, <c>double</c>, <c>bool</c>, and no return type (void) are supported.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class PmlNetCallableAttribute : PMLNetCallable
    {
        /// <summary>
        /// AllowMultiple lets the attribute be applied more than once to the same target.
        /// </summary>
        public PmlNetCallableAttribute() : base()
        {
        }
    }
}
