namespace Dravarix.PmlStd.Elements.Design
{
    using Dravarix.PmlStd.Elements.Helper;

    /// <summary>
    /// A flange of a branch.
    /// </summary>
    public interface IFlange : IBranchMember
    {
    }
}
