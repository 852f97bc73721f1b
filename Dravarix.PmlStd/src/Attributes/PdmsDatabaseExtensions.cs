/*
 * Adds a null-tolerant validity check to DbAttribute that returns false for a null reference
 * instead of throwing.
 */
namespace Dravarix.PmlStd.Attributes
{
    using Melnovo.Core.Database;
    
    internal static class PdmsDatabaseExtensions
    {
        public static bool IsValid(this DbAttribute attribute)
        {
            return attribute != null && attribute.IsValid;
        }
    }
}
