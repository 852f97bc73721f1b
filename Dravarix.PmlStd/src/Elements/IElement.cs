/*
 * Describes the common surface of every wrapped database element: identity and naming, access
 * state, its place in the hierarchy as owner, members and siblings, searches by type, creation and
 * deletion, and attribute access by name.
 */
namespace Dravarix.PmlStd.Elements
{
    using Dravarix.PmlStd.Attributes;

    using System;
    using System.Collections.Generic;

    public interface IElement
    {
        string Name { get; }
        string FullName { get; }
        bool IsNamed { get; }
        /// <summary>
        /// Code that needs the underlying database element resolves it from this reference number,
        /// as AttributeStore and Tubing do through DbElement.GetElement.
        /// </summary>
        int[] RefNo { get; }
        string Type { get; }
        string IconType { get; }
        bool Lock { get; }
        bool IsValid { get; }
        bool DbWritable { get; }
        bool Writable { get; }
        IElement Owner { get; }
        IList<IElement> Members { get; }
        IElement FirstMemberOrNull { get; }
        IEnumerable<IElement> FindDescendantsWithType(string type);
        IEnumerable<IElement> FindDescendantsWithTypes(params string[] types);
        IElement PreviousOrNull { get; }
        IElement NextOrNull { get; }
        double[] DesignParameters { get; set; }
        IElement CreateAfter(string type);
        IAttributeStore Attributes { get; }
        void Delete();
    }
}
