/*
 * Thin subclass that passes a callback token and method name unchanged to its PML.NET delegate
 * base.
 */
namespace Dravarix.PmlStd.PmlNet
{
    /// <summary>
    /// A PML delegate.
    /// </summary>
    public class PmlNetDelegate : Melnovo.Core.PMLNet.PMLNetDelegate
    {
        public PmlNetDelegate(int callbackToken, string callbackMethod) : base(callbackToken, callbackMethod)
        {
        }
    }
}
