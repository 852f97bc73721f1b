// Stand-in for the CAD host program. The real host assigns the implementations behind the API's
// abstract facades when it starts; Start() does the same with this folder's small replacements.
namespace CadHost
{
    /// <summary>
    /// The one entry of the host stand-in.
    /// </summary>
    public static class Host
    {
        private static bool started;

        /// <summary>
        /// Registers every implementation, as the CAD host does at start-up. Calling it again does nothing.
        /// </summary>
        public static void Start()
        {
            if (started)
            {
                return;
            }
            started = true;
            HostApplication.Register();
            HostMessage.Register();
            HostCommand.Register();
            HostMaths.Register();
            HostServiceManager.Register();
            HostDatabase.Register();
            HostTrace.Register();
            HostTraceEntry.Register();
            HostDouble.Register();
            HostView3DManager.Register();
            HostFormat.Register();
            HostSelection.Register();
        }
    }
}
