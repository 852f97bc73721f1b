/*
 * Forwards string, icon and image lookups to BaseResources. Each overload either takes a resource
 * set name or uses this assembly's fixed set name, and the args overloads pass their formatting
 * arguments through unchanged.
 */
using System.Drawing;
using Melnovo.Core.Database.Xml;

namespace Melnovo.Core.Presentation
{
    /// <summary>
    /// Resource helpers for this assembly; the overloads without a set name always read from the
    /// Melnovo.Core.Presentation set.
    /// </summary>
    internal class Res
    {

        /// <summary>
        /// The default set name, read by ResourceSet and by every overload that takes no set name.
        /// </summary>
        static private string m_resourceSet = "Melnovo.Core.Presentation";
        static public string ResourceSet
        {
            get { return Res.m_resourceSet; }
        }

        static public string GetString(string resourceID)
        {
            return BaseResources.GetStringFromResourceSet(m_resourceSet, resourceID);
        }

        static public string GetStringFromResourceSet(string resourceSet, string resourceID)
        {
            return BaseResources.GetStringFromResourceSet(resourceSet, resourceID);
        }

        /// <summary>
        /// A call with extra arguments reaches this overload. A call with only resourceID binds to
        /// the non-params overload above, which C# prefers when both apply.
        /// </summary>
        static public string GetString(string resourceID, params object[] args)
        {
            return BaseResources.GetStringFromResourceSet(m_resourceSet, resourceID, args);
        }

        static public string GetStringFromResourceSet(string resourceSet, string resourceID, params object[] args)
        {
            return BaseResources.GetStringFromResourceSet(resourceSet, resourceID, args);
        }

        /// <summary>
        /// Icons and images follow the same pattern: the short form fixes the set, and the
        /// FromResourceSet form takes it as an argument.
        /// </summary>
        static public Icon GetIcon(string resourceID)
        {
            return BaseResources.GetIconFromResourceSet(m_resourceSet, resourceID);
        }

        static public Icon GetIconFromResourceSet(string resourceSet, string resourceID)
        {
            return BaseResources.GetIconFromResourceSet(resourceSet, resourceID);
        }

        static public Image GetImage(string resourceID)
        {
            return BaseResources.GetImageFromResourceSet(m_resourceSet, resourceID);
        }

        static public Image GetImageFromResourceSet(string resourceSet, string resourceID)
        {
            return BaseResources.GetImageFromResourceSet(resourceSet, resourceID);
        }
    }
}
