using System;
using System.Collections.Generic;
using Melnovo.Core.Utilities.Messaging;

namespace Melnovo.Core.Utilities.CommandLine
{
    #region Command Class
    /// <summary>
    /// Command manager for .NET code.
    /// 
    /// To execute a PML command string from within your .NET code, use the static Command.CreateCommand method to create a new command
    /// for the command string that you want to execute, then call the command's Run method.
    /// 
    /// For example:
    ///     Command c = Command.CreateCommand( "QUERY 1+FRMMACCSLVE1 in pml variable" );
    ///     bool success = c.Run();
    ///     if ( success )
    ///     {
    ///         string result = c.Result;
    ///     }
    ///     
    /// For certain MDB commands you will need to call the Command.Update method, otherwise the user interface will not be
    /// updated. E.g.
    ///     Command c = Command.CreateCommand( "NEW PIPE" );
    ///     c.Run();
    ///     Command.Update();
    ///     
    /// Run returns:
    ///     true on success
    ///     false on failure - in which case inspect the Error property.
    ///     
    /// </summary>
    public abstract class Command
    {
        /// <summary>
        /// This is the one shared implementation behind every static call here. Until something
        /// assigns it, CreateCommand, Update and FormRefresh throw NullReferenceException.
        /// </summary>
        protected static Command internalCommand;

        /// <summary>
        /// Create a new command based upon the command string passed in.
        /// </summary>
        /// <param name="commandString"></param>
        /// <returns></returns>
        public static Command CreateCommand(String commandString)
        {
            // A new command is made through the shared instance rather than by a constructor. This
            // lets the concrete type stay out of this assembly.
            return internalCommand.internalCreateCommand(commandString);
        }

        /// <summary>
        /// Implementations return the Command that CreateCommand hands back to the caller.
        /// </summary>
        protected abstract Command internalCreateCommand(String commandString);

        /// <summary>
        /// Rebuilds PDMS back-end lookups used in derived queries etc
        /// and then calls the corresponding DH Extensions control's UpdateCurrentElement(s) method.
        /// </summary>
        public static void Update()
        {
            // This needs the same shared instance as CreateCommand, so it cannot run before one is
            // in place.
            internalCommand.internalUpdate();
        }

        /// <summary>
        /// Call the corresponding DH Extensions control's UpdateCurrentElement method.
        /// </summary>
        /// <remarks>There is no need to call this method if you call the Command.Update() method.</remarks>
        public static void FormRefresh()
        {
            // This goes through the same shared instance, so it fails in the same way when none is
            // set.
            internalCommand.internalFormRefresh();
        }

        /// <summary>
        /// Turns the user interface updates on or off, for example while .NET handlers run.
        /// </summary>
        /// <param name="on">True to turn updates on, false to turn them off.</param>
        public static void UpdateOn(bool on)
        {
            internalCommand.internalUpdateOn(on);
        }

        /// <summary>
        /// These statics forward to these instance methods, which makes each implementation the
        /// owner of the update behaviour.
        /// </summary>
        protected abstract void internalUpdate();
        protected abstract void internalFormRefresh();
        protected abstract void internalUpdateOn(bool on);

        /// <summary>
        /// Retrieve the value of a PML variable as a bool.
        /// </summary>
        /// <param name="name">PML Variable Name.</param>
        /// <returns>value of variable.</returns>
        public abstract bool GetPMLVariableBoolean(String name);

        /// <summary>
        /// Retrieve the value of a PML variable as a double .
        /// </summary>
        /// <param name="name">PML Variable Name.</param>
        /// <returns>value of variable.</returns>
        public abstract double GetPMLVariableReal(String name);

        /// <summary>
        /// Retrieve the value of a PML variable as a string.
        /// </summary>
        /// <param name="name">PML Variable Name.</param>
        /// <returns>value of variable.</returns>
        public abstract String GetPMLVariableString(String name);

        /// <summary>
        /// Execute a command and capture the results.
        /// </summary>
        /// <returns>True if command executed successfully, false otherwise.</returns>
        public abstract bool Run();

        /// <summary>
        /// Execute command through Pdms.
        /// </summary>
        /// <returns>True if command executed successfully, false otherwise.</returns>
        public abstract bool RunInPdms();

        /// <summary>
        /// Queue command for execution on control's OnQueuedCommands Event
        /// <br>
        /// The queue is cleared at the start of each command sent to PDMS.
        /// </br>
        /// <br>
        /// If you need to send a command then call Queue() just before it,
        /// otherwise command is cleared before it gets the chance to be sent.
        /// </br>
        /// </summary>
        public abstract void Queue();

        /// <summary>
        /// Execute command in current scope
        /// </summary>
        /// <returns>True if command executed successfully, false otherwise.</returns>
        public abstract bool RunInCurrentScope();

        /// <summary>
        /// Execute command in current scope through Pdms
        /// </summary>
        /// <returns>True if command executed successfully, false otherwise.</returns>
        public abstract bool RunInCurrentScopeInPdms();

        /// <summary>
        /// Retrieve or specify the command string to execute.
        /// </summary>
        public abstract String CommandString { get; set; }
        
        /// <summary>
        /// Retrieve the success status of the command and the associated error message if any occurred.
        /// </summary>
        public abstract PdmsMessage Error { get; }

        /// <summary>
        /// The results, if any, of the command and this is accessible via this Result string property.
        /// </summary>
        public abstract String Result { get; }
    }

    #endregion
}
