using System;
using System.Collections;
using System.IO;

/// <summary>AssemblyVersion class
/// holds the constants for use with the AssemblyInfo.cs file.</summary>
class AssemblyVersion
{
    
    /// <summary>
    /// These constants feed the assembly attributes, so a change here changes the metadata of the
    /// built file.
    /// </summary>
    public const string kCopyright = "Copyright 1974 to current year.  MELNOVO Solutions Limited and its subsidiaries. All rights reserved.";

    public const string kProductName = "Melnovo.Pdms";

    public const string kDescription = "PDMS entry .NET Interface";

    public const string kCompanyName = "MELNOVO Solutions Limited";

    public const string kFileVersion = "12.1.2.0";

    public const string kAssemblyVersion = "12.1.0.0";

}

namespace Melnovo.Core
{
    /// <summary>Provides session management and entry points into Plant.</summary>
    public abstract class PdmsApplication
    {
        #region Abstract Methods
        /// <summary>
        /// Every static entry point forwards to internalPdmsApplication. A subclass must assign
        /// that field before any public member is called, or the call throws
        /// NullReferenceException.
        /// </summary>
        protected abstract void internalStart(bool isGraphics, int moduleNumber, string moduleName, bool isBatch, bool isNoConsole, string logfile);

        protected abstract void internalStartViaCommsFile(bool isGraphics, int moduleNumber, string moduleName);

        protected abstract void internalStartEventLoop();

        protected abstract bool internalLicFeatureExists(string feature, int checkSum);

        protected abstract int internalLicFeatureCheckOut(string feature, int checkSum);

        protected abstract int internalLicFeatureCheckOut(string feature, int checkSum,
                           string productVersion, int productVerChecksum);

        protected abstract bool internalLicFeatureCheckIn(string feature, int checkSum);

        protected abstract string internalLicGetError();

        protected abstract string internalLicDecryptString(string encrypted, int checksum);

        protected abstract void internalFinish();

        protected abstract void internalExit(string message);

        protected abstract bool internalGraphicsMode { get; }

        protected abstract string[] internalGetPdmsEnvironmentVariables(string env);

        protected abstract string internalExpandPdmsEnvironmentVariables(string env);

        protected abstract void internalSetPdmsEnvironmentVariable(string name, string value);
        #endregion

        #region Static Protected
        /// <summary>The PdmsApplication instance</summary>
        protected static PdmsApplication internalPdmsApplication;
        #endregion

        // Prevent creation of instances
        /// <summary>A constructor.</summary>
        protected PdmsApplication() { }


        #region Public static methods

        /// <summary>Returns a hash table of the current project environments where the key is the project id name
        /// and value in the data item is the project environment.</summary>
        /// <returns>A hash table of project environments and its id name.</returns>
        public static Hashtable ProjectList()
        {
            Hashtable envNames = new Hashtable();
            // Every process environment variable is scanned; a name ending in "000" marks a
            // candidate project. A name of exactly "000" would give an empty project name.
            foreach (string envVar in System.Environment.GetEnvironmentVariables().Keys)
            {
                // See if the environment variable represents a project
                if (envVar.EndsWith("000"))
                {
                    // Only the first path of the expanded variable is used as the project
                    // directory. If the expansion returns nothing, dir stays empty and
                    // Directory.Exists fails, so the entry is skipped.
                    string[] pdmsEnv = GetPdmsEnvironmentVariables(envVar);
                    string dir = "";

                    if (pdmsEnv.Length > 0)
                    {
                        dir = pdmsEnv[0];
                    }

                    // Projects whose directory is missing are left out of the list, so an
                    // unmounted or deleted project area does not show.
                    if (Directory.Exists(dir))
                    {
                        // remove trailing 3 chars, which should be "000"
                        string projectName = envVar.Substring(0, envVar.Length - 3);
                        // If empty, fill with the project name
                        string projectIdName = "";

                        try
                        {
                            // The id comes from a companion variable named after the project
                            // variable plus "ID", e.g. ABC000 gives ABC000ID. Any failure while
                            // reading it is ignored and treated like an absent value.
                            projectIdName = System.Environment.GetEnvironmentVariable(envVar + "ID");
                        }
                        catch
                        {
                        }

                        // A missing or empty id falls back to the project name, so ABC000 with no
                        // ABC000ID is listed under the key "ABC".
                        if (projectIdName == null || projectIdName == "")
                            projectIdName = projectName;

                        // Hashtable.Add throws ArgumentException on a duplicate key. Two projects
                        // sharing one id, or one project's id equal to another's fallback name,
                        // will abort the whole listing.
                        envNames.Add(projectIdName, projectName);

                    }

                }

            }

            // The keys are project id names and the values are project names without the "000"
            // suffix. An empty table means no project variable pointed at an existing directory.
            return envNames;
        }

        /// <summary>
        /// Start the PDMS application Running
        /// </summary>
        /// <param name="isGraphics">true if to run with the GUI, false to be command line</param>
        /// <param name="moduleNumber">The first Module to run e.g. Dabacon, Global, Powerhouse</param>
        /// <param name="isBatch">Runs the Module in batch mode</param>
        /// <param name="isNoConsole">Gets rid of the console window</param>
        /// <param name="logfile">Spoofs the solofile name</param>
        public static void Start(bool isGraphics,
                                int moduleNumber,
                                bool isBatch,
                                bool isNoConsole,
                                string logfile)
        {
            // This overload passes an empty module name, so only the module number selects what
            // starts.
            internalPdmsApplication.internalStart(isGraphics, moduleNumber, "", isBatch, isNoConsole, logfile);
        }

        /// <summary>
        /// Start the PDMS application Running
        /// </summary>
        /// <param name="isGraphics">true if to run with the GUI, false to be command line</param>
        /// <param name="moduleNumber">The first Module to run e.g. Dabacon, Global, Powerhouse</param>
        /// <param name="moduleName">The Name of the macro to run e.g. Utility</param>
        /// <param name="isBatch">Runs the Module in batch mode</param>
        /// <param name="isNoConsole">Gets rid of the console window</param>
        /// <param name="logfile">Spoofs the solofile name</param>
        public static void Start(bool isGraphics,
                                int moduleNumber,
                                string moduleName,
                                bool isBatch,
                                bool isNoConsole,
                                string logfile)
        {
            // The module number and name are passed through unchanged; any check of their range or
            // validity is left to the implementation.
            internalPdmsApplication.internalStart(isGraphics, moduleNumber, moduleName, isBatch, isNoConsole, logfile);
        }

        /// <summary>
        /// Start the PDMS application Running
        /// </summary>
        /// <param name="isGraphics">true if to run with the GUI, false to be command line</param>
        /// <param name="moduleNumber">The first Module to run e.g. Dabacon, Global, Powerhouse</param>
        /// <param name="moduleName">The Name of the macro to run e.g. Utility</param>
        public static void StartViaCommsFile(bool isGraphics,
                                int moduleNumber,
                                string moduleName)
        {
            // Unlike Start, this route has no batch, console or logfile options; only graphics
            // mode, module number and name are passed.
            internalPdmsApplication.internalStartViaCommsFile(isGraphics, moduleNumber, moduleName);
        }

        /// <summary>Starts the PDMS event loop. Use this if its a .NET event handler launched by a console application.</summary>
        public static void StartEventLoop()
        {
            // Intended for a console application that hosts .NET event handlers and has to run the
            // PDMS loop itself.
            internalPdmsApplication.internalStartEventLoop();
        }

        /// <summary>Checks if a license feature exists.</summary>
        /// <param name="feature">The feature name to check out.</param>
        /// <param name="checkSum">The unique product checksum.</param>
        /// <returns>True if feature exists, false otherwise.</returns>
        public static bool licFeatureExists(string feature, int checkSum)
        {
            return internalPdmsApplication.internalLicFeatureExists(feature, checkSum);
        }

        /// <summary>Checks out a license feature.</summary>
        /// <param name="feature">The feature name to check out.</param>
        /// <param name="checkSum">The unique product checksum.</param>
        /// <returns>Positive value indicates the number of tokens still left in the license feature, negative
        /// indicates an error.</returns>
        public static int licFeatureCheckOut(string feature, int checkSum)
        {
            // The result is a token count when positive and an error when negative. licGetError
            // gives the text for the last failure.
            return internalPdmsApplication.internalLicFeatureCheckOut(feature, checkSum);
        }

        /// <summary>Checks out a license feature based on the product version.</summary>
        /// <param name="feature">The feature name to check out.</param>
        /// <param name="checkSum">The unique product checksum.</param>
        /// <param name="productVersion">The license feature can be modified using a version.</param>
        /// <param name="productVerChecksum">The unique version checksum.</param>
        /// <returns>Positive value indicates the number of tokens still left in the license feature, negative
        /// indicates an error.</returns>
        public static int licFeatureCheckOut(string feature, int checkSum, string productVersion,
                                     int productVerChecksum)
        {
            // This overload also checks the product version against its own checksum, so both
            // checksum pairs must match what the license expects.
            return internalPdmsApplication.internalLicFeatureCheckOut(feature, checkSum, productVersion, productVerChecksum);
        }

        /// <summary>Checks in a license feature.</summary>
        /// <param name="feature">The feature name to check in.</param>
        /// <param name="checkSum">The unique product checksum.</param>
        /// <returns>True on success, false on failure.</returns>
        public static bool licFeatureCheckIn(string feature, int checkSum)
        {
            // Each successful check-out should be matched by a check-in with the same feature and
            // checksum.
            return internalPdmsApplication.internalLicFeatureCheckIn(feature, checkSum);
        }

        /// <summary>Returns a string equivalent of the license error code.</summary>
        /// <returns>A string equivalent of the license error code.</returns>
        public static string licGetError()
        {
            return internalPdmsApplication.internalLicGetError();
        }

        /// <summary>Decrypts an encrypted license string.</summary>
        /// <param name="encrypted">Unique encrypted string.</param>
        /// <param name="checksum">The unique product checksum.</param>
        /// <returns>Returns the decrypted string.</returns>
        public static string licDecryptString(string encrypted, int checksum)
        {
            return internalPdmsApplication.internalLicDecryptString(encrypted, checksum);
        }

        /// <summary>Exits the PDMS application. Only use this if the application was started in batch mode, otherwise
        /// there is no need to kill the application.</summary>
        public static void Finish()
        {
            // Per the contract above, this is meant for batch sessions; interactive sessions end
            // on their own.
            internalPdmsApplication.internalFinish();
        }

        /// <summary>Exits the PDMS application.</summary>
        /// <param name="message">Optional exit message.</param>
        public static void Exit(string message)
        {
            internalPdmsApplication.internalExit(message);
        }


        /// <summary>Use this to check if the a session has a graphical interface loaded.</summary>
        public static bool GraphicsMode
        {
            get
            {
                return internalPdmsApplication.internalGraphicsMode;
            }
        }

        /// <summary>Sets a PDMS environment variable, added to any existing ones.</summary>
        /// <param name="name">Name of the PDMS environment variable to add to.</param>
        /// <param name="value">Value of the PDMS environment variable, use $, to separate.</param>
        public static void SetPdmsEnvironmentVariable(string name, string value)
        {
            // The value is added to any existing entries for the name rather than replacing them.
            // Multiple entries in one value are separated by "$,".
            internalPdmsApplication.internalSetPdmsEnvironmentVariable(name, value);
        }

        /// <summary>Generates a PDMS environment variable path, the $! and $data path is automatically resolved.</summary>
        /// <param name="expression">The PDMS environment variable name.</param>
        /// <returns>An array of paths.</returns>
        public static string[] GetPdmsEnvironmentVariables(string expression)
        {
            // One expression can resolve to several paths, so callers such as ProjectList must
            // handle an empty array.
            return internalPdmsApplication.internalGetPdmsEnvironmentVariables(expression);
        }

        /// <summary>Expands a PDMS environment variable, resolves environment variable strings.</summary>
        /// <param name="expression">The PDMS expression i.e. $PDMSLOG.</param>
        /// <returns>A fully expanded string, i.e. c:/ANTs/data/pdms9_3/logs.</returns>
        public static string ExpandPdmsEnvironmentVariables(string expression)
        {
            return internalPdmsApplication.internalExpandPdmsEnvironmentVariables(expression);
        }

        #endregion

        #region Public Events
        /// <summary>This event handler will be called prior to quitting the application.</summary>
        public static event BeforeFinishEventHandler BeforeFinished;


        /// <summary>This event handler will be called prior to quitting the application.</summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Event parameters.</param>
        public static void RaiseBeforeFinished(object sender, EventArgs e)
        {
            // The null test avoids calling an event with no subscribers. A handler that throws
            // stops the remaining handlers and reaches the caller of RaiseBeforeFinished.
            if (BeforeFinished != null)
                BeforeFinished(sender, e);
        }
 
        /// <summary>This event handler will be called just before quitting the application.</summary>
        public static event FinishEventHandler Finished;

        /// <summary>This event handler will be called just before quitting the application.</summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Event parameters.</param>
        public static void RaiseFinished(object sender, EventArgs e) 
        {
            // Same pattern as RaiseBeforeFinished. These methods are public, so any code can raise
            // the event, and nothing here enforces the before-then-after order; the caller has to
            // raise BeforeFinished first.
            if (Finished != null)
                Finished(sender, e);
        }
        #endregion
    }

    /// <summary>Provides version information about the current executable.</summary>
    public abstract class PdmsVersion
    {
        #region Abstract Methods
        /// <summary>
        /// Like PdmsApplication, every public static member forwards to internalPdmsVersion. A
        /// subclass must set that field before first use.
        /// </summary>
        protected abstract string internalGetModuleName(ModuleType module);

        protected abstract string internalGetModuleVersion(ModuleType module);

        protected abstract string internalGetCopyright();

        protected abstract string internalGetStatus();

        protected abstract string internalGetName();

        protected abstract string internalGetShortBanner();

        protected abstract string internalGetCompanyName();

        protected abstract string internalGetVersion();
        #endregion

        #region Static Protected
        /// <summary>A PdmsVersion object</summary>
        protected static PdmsVersion internalPdmsVersion;
        #endregion

        // Prevent creation of instances
        /// <summary>A constructor</summary>
        protected PdmsVersion() { }

        #region Public methods

        /// <summary>Gets the name of a module</summary>
        /// <param name="module">The type of module you are interested in. E.g. CommandProcessor, Dabacon</param>
        /// <returns>The external module name.</returns>
        public static string GetModuleName(ModuleType module)
        {
            return internalPdmsVersion.internalGetModuleName(module);
        }


        /// <summary>Gets the version number of a module</summary>
        /// <param name="module">The type of module you are interested in. E.g. CommandProcessor, Dabacon</param>
        /// <returns>The internal DESBRN build number of the product.</returns>
        public static string GetModuleVersion(ModuleType module)
        {
            // The result is a build number string from the implementation, not a System.Version.
            // Compare it as text or parse it as the implementation defines.
            return internalPdmsVersion.internalGetModuleVersion(module);
        }

        /// <summary>Gets the copyright message for the current executable.</summary>
        /// <returns>Returns the current copyright string message.</returns>
        public static string GetCopyright()
        {
            return internalPdmsVersion.internalGetCopyright();
        }

        /// <summary>Gets the status of this release of the current executable.</summary>
        /// <returns>Returns the product status.</returns>
        public static string GetStatus()
        {
            return internalPdmsVersion.internalGetStatus();
        }

        /// <summary>Gets the product name for the current executable.</summary>
        /// <returns>Returns the product name.</returns>
        public static string GetName()
        {
            return internalPdmsVersion.internalGetName();
        }

        /// <summary>Gets the product short banner name.</summary>
        /// <returns>A short banner description.</returns>
        public static string GetShortBanner()
        {
            return internalPdmsVersion.internalGetShortBanner();
        }

        /// <summary>Gets the product company name for the current executable.</summary>
        /// <returns>Returns the company name.</returns>
        public static string GetCompanyName()
        {
            return internalPdmsVersion.internalGetCompanyName();
        }

        /// <summary>Gets the product full version for the current executable.</summary>
        /// <returns>Returns the full version string</returns>
        public static string GetVersion()
        {
            return internalPdmsVersion.internalGetVersion();
        }
        #endregion
    }
}
