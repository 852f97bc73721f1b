/*
 * Abstract contract for a process-wide add-in manager. A concrete subclass is assigned to
 * Instance, and callers load add-ins from assembly paths, start and stop them, look them up, and
 * subscribe to the load, unload, starting and started events.
 */
namespace Melnovo.ApplicationFramework
{
    public abstract class AddinManager
    {
        /// <summary>
        /// A plain settable static with no default, so it stays null until something assigns a
        /// concrete manager.
        /// </summary>
        public static AddinManager Instance
        {
            get;
            set;
        }

        //methods
        public abstract Addin Load(string assemblyPath);      
        public abstract void Unload(Addin addin);
        public abstract void LoadAddins();
        public abstract void StartAddins();
        public abstract void StopAddins();
        public abstract Addin FindAddinFromAssembly(System.Reflection.Assembly callingAssembly);

        public abstract IAddin GetInterfaceAddin(string name);


        //properties
        public abstract AddinsCollection Addins
        {
            get;
        }

        //event handlers
        public abstract event AddinEventHandler AddinLoaded;

        public abstract event AddinEventHandler AddinUnloaded;

        public abstract event AddinEventHandler AddinStarting;

        public abstract event AddinEventHandler AddinStarted;

     
    }
}
