/*
 * Defines a contract for objects exposing one root database element.
 */
namespace Melnovo.Core.Database
{
    public interface IDbElementContainer
    {
        DbElement RootElement { get; }
    }
}
