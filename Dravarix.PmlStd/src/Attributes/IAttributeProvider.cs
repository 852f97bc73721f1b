/*
 * Declares the lookup that turns an attribute name into an IAttribute.
 */
namespace Dravarix.PmlStd.Attributes
{
    public interface IAttributeProvider
    {
        IAttribute GetAttribute(string name);
    }
}
