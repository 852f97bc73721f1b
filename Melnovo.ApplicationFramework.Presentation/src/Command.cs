namespace Melnovo.ApplicationFramework.Presentation
{
    /// <summary>
    /// An action that tools run. A subclass sets its Key in its constructor and overrides Execute;
    /// the host runs Execute when a tool bound to the command is clicked.
    /// </summary>
    public abstract class Command
    {
        /// <summary>
        /// Identifies the command, e.g. "Melnovo.ShowToolTips".
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// The checked state of the command's state tools.
        /// </summary>
        public bool Checked { get; set; }

        /// <summary>
        /// Runs the command. The base does nothing.
        /// </summary>
        public virtual void Execute()
        {
        }
    }
}
