using System.Reflection;

namespace Melnovo.Core.Utilities.ModuleInfo
{
    #region Module Class
    /// <summary>
    /// A Moudule object has information about a PDMS module e.g it's number.
    /// </summary>
    /// <remarks>Not intended to be instantiated by the user, module objects are created by the ModuleManager</remarks>
    public abstract class Module
    {
        
        /// <summary>
        /// Gets the PDMS Module number
        /// </summary>
        public abstract int Number { get; }

        /// <summary>
        /// Gets the PDMS Module name
        /// </summary>
        public abstract string Name { get; }

        /// <summary>
        /// Gets the PDMS Module short description which can be used with the Pdms SHOW MODULE DESC
        /// expression or by other PDMS internal methods.
        /// </summary>
        public abstract string Description { get; }

        /// <summary>
        /// Gets the D stream used for this module e.g. DPIPE or DADMIN etc
        /// </summary>
        public abstract string DText { get; }

        /// <summary>
        /// Gets a property indicating whether the module is capable of being restored to the current one
        /// </summary>
        public abstract bool IsRestorable { get; }

        /// <summary>
        /// Gets a property indicating whether the module is capable of being swithced to
        /// </summary>
        public abstract bool IsSwitchable { get; }

        /// <summary>
        /// Gets a property indicating whether the module is capable of being entered directly
        /// EntryPoint is true if module is the initial one entered that Restore/ModuleSwitch then
        /// deems to be legal within that scope.
        /// </summary>
        public abstract bool IsEntryPoint { get; }

        /// <summary>
        /// Gets a property indicating whether the module is restricted
        /// </summary>
        public abstract bool IsRestricted { get; }
    }
    #endregion
}
