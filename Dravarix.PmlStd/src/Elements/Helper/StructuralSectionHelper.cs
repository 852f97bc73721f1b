/*
 * Reads depth, width and flange thickness of a structural section from its RPRO properties, trying
 * several property names in turn. For sections whose SPRE starts with a given prefix, depth and
 * width are read from each other's names.
 */
using System;

#region using_directives

#endregion

namespace Dravarix.PmlStd.Elements.Helper
{
    using global::Melnovo.Core.Utilities.Messaging;

    

    #region using_directives

    #endregion

    internal static class StructuralSectionHelper
    {
        internal static double GetDepthFor(Melnovo.Core.Database.DbElement section)
        {
            if (IsCanadianSteel(section))
            {
                // For these sections the depth and width name lists are swapped compared with the
                // default branch.
                return TryGetPropertyValue(section, "WIDT", "WIDA");
            }

            return TryGetPropertyValue(section, "DEPT", "ODEP", "DPTH");
        }

        internal static double GetWidthFor(Melnovo.Core.Database.DbElement section)
        {
            if (IsCanadianSteel(section))
            {
                return TryGetPropertyValue(section, "DEPT", "ODEP", "DPTH");
            }

            return TryGetPropertyValue(section, "WIDT", "WIDA");
        }

        internal static double GetFlangeThicknessFor(Melnovo.Core.Database.DbElement section)
        {
            return TryGetPropertyValue(section, "FLG", "FTHK", "FTKA");
        }

        private static double TryGetPropertyValue(Melnovo.Core.Database.DbElement section, params string[] properties)
        {
            // Names are tried in the order given, and the first one that reads without a
            // PdmsException wins; for example, a section with no DEPT but with ODEP returns ODEP.
            foreach (var property in properties)
            {
                var qualifier = new global::Melnovo.Core.Database.DbQualifier();
                qualifier.Add(property);

                try
                {
                    return section.GetDouble(Melnovo.Core.Database.DbAttributeInstance.RPRO, qualifier);
                }
                catch (PdmsException)
                {
                    // try next one
                }
            }

            // Returns 0.0 when none of the names can be read, so callers cannot tell a missing
            // value from a zero.
            return 0.0;
        }

        private static bool IsCanadianSteel(Melnovo.Core.Database.DbElement section)
        {
            // A null or invalid section is treated as the default kind.
            if (section == null || !section.IsValid) return false;

            return section.GetAsString(Melnovo.Core.Database.DbAttributeInstance.SPRE).StartsWith("/CISC-SPEC/WT", StringComparison.Ordinal);
        }
    }
}
