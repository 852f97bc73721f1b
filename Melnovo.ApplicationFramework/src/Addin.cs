/*
 * Abstract description of a plug-in: its name, description and source assembly, a start/stop
 * lifecycle with a started flag, and an object exposing its interface. The converter lets property
 * grids expand an add-in's properties.
 */
using System.Drawing.Design;
using System.ComponentModel;
using System.Reflection;
using System.ComponentModel.Design.Serialization;

namespace Melnovo.ApplicationFramework
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public abstract class Addin
    {
        public abstract string Name { get; }
        public abstract string Description { get; }

        /// <summary>
        /// Lets a property grid show the assembly's own properties as expandable children.
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public abstract System.Reflection.Assembly Assembly { get; }

        public abstract void Start();
        public abstract void Stop();

        /// <summary>
        /// Addin started attribute
        /// </summary>
        public abstract bool IsStarted { get;}

        public abstract object IAddinInterfaceObject { get; }
    }
}
