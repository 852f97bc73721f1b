using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Resources;

namespace Melnovo.Core.Database.Xml
{
    /// <summary>
    /// Reads the texts, icons and images of a resource set. A set is the table "&lt;set&gt;.resources"
    /// embedded in the assembly of the same name, e.g. Melnovo.Core.Database.Filters.
    /// </summary>
    public static class BaseResources
    {
        private static readonly Dictionary<string, ResourceManager> managers = new Dictionary<string, ResourceManager>();

        /// <summary>
        /// The text of resourceID in the set, formatted with args when there are any; null when the
        /// set has no such text.
        /// </summary>
        public static string GetStringFromResourceSet(string resourceSet, string resourceID, params object[] args)
        {
            string text = Manager(resourceSet).GetString(resourceID);
            return args.Length == 0 ? text : string.Format(text, args);
        }

        /// <summary>
        /// The icon resourceID in the set; null when the set has no such resource.
        /// </summary>
        public static Icon GetIconFromResourceSet(string resourceSet, string resourceID)
        {
            return (Icon)Manager(resourceSet).GetObject(resourceID);
        }

        /// <summary>
        /// The image resourceID in the set; null when the set has no such resource.
        /// </summary>
        public static Image GetImageFromResourceSet(string resourceSet, string resourceID)
        {
            return (Image)Manager(resourceSet).GetObject(resourceID);
        }

        private static ResourceManager Manager(string resourceSet)
        {
            ResourceManager manager;
            lock (managers)
            {
                if (!managers.TryGetValue(resourceSet, out manager))
                {
                    Assembly assembly = AppDomain.CurrentDomain.GetAssemblies().First(a => a.GetName().Name == resourceSet);
                    manager = new ResourceManager(resourceSet, assembly);
                    managers.Add(resourceSet, manager);
                }
            }
            return manager;
        }
    }
}
