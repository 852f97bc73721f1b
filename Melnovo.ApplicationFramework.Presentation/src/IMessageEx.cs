/*
 * A contract for writing a message tagged with a type string.
 */
namespace Melnovo.ApplicationFramework.Presentation
{
    public interface IMessageEx
    {
        void Output(string message, string type);
    }
}
