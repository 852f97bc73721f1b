/*
 * Declares name-based access to an element's attributes, with a non-throwing validity check beside
 * the indexer.
 */
namespace Dravarix.PmlStd.Attributes
{
    public interface IAttributeStore
    {
        IBoundAttribute this[string attributeName] { get; }
        bool IsValid(string attributeName);
    }
}
