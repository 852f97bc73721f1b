/*
 * Declares two delegate signatures that both carry a StartupFailureEventArgs.
 */
namespace Melnovo.Core
{
    public delegate void StartupFailureHandler(object sender, StartupFailureEventArgs arg);
    public delegate void FatalFinishEventHandler(object sender, StartupFailureEventArgs e);
}
