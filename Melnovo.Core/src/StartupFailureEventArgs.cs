namespace Melnovo.Core
{
    /// <summary>
    /// Does not derive from EventArgs, so it is passed directly as the argument of both startup
    /// delegates; all three values are settable after construction.
    /// </summary>
    public class StartupFailureEventArgs
    {
        /// <summary>
        /// Constructor for StartupFailureEventArgs
        /// </summary>
        public StartupFailureEventArgs(int mod, int msg, string txt)
        {
            // Values are stored as given; no range or null check is made.
            Module = mod;
            Message = msg;
            MessageText = txt;
        }

        /// <summary>
        /// Returns the failure module.
        /// </summary>
        public int Module { get; set; }

        /// <summary>
        /// Returns the failure message code.
        /// </summary>
        public int Message { get; set; }

        /// <summary>
        /// Returns the message string.
        /// </summary>
        public string MessageText { get; set; }
    }
}
