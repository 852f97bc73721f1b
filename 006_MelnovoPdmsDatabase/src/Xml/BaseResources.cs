using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Resources;

namespace Melnovo.Core.Database.Xml
{
    /// <summary>
    /// Reads the texts of a resource set. A set is the string table "&lt;set&gt;.resources" embedded in
    /// the assembly of the same name, e.g. Melnovo.Core.Database.Filters.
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
            string text = manager.GetString(resourceID);
            return args.Length == 0 ? text : string.Format(text, args);
        }
    }
}
