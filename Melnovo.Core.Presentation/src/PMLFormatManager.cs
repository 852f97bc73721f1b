/*
 * Exposes format and current-units settings to PML scripts. Each callable method reads the ENUM
 * member of its PML dimension or unit arguments, turns that number into a DbDoubleDimension or
 * DbDoubleUnits, and forwards to the matching static DbFormat add, get or remove call. Formats
 * cross the boundary through the two private CreateFormat overloads: one builds a DbFormat from a
 * PML FORMAT structure, the other builds a temporary FORMAT from a DbFormat. The class holds no
 * fields, so instances share nothing and Assign has nothing to copy; the state that lasts lives
 * behind DbFormat.
 */
using System;
using Melnovo.Core.Database;
using Melnovo.Core.PMLNet;

// PMLNetEngine.LoadAssembly loads only assemblies that carry this mark.
[assembly: PMLNetCallable]

namespace Melnovo.Core.Presentation
{
    /// <summary>
    /// Defines a class for managing formats and units via PML.
    /// </summary>
    [PMLNetCallable]
    public class PMLFormatManager
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        [PMLNetCallable]
        public PMLFormatManager()
        {
        }

        /// <summary>
        /// PML assignment function.
        /// </summary>
        /// <param name="that">The object to assign from.</param>
        [PMLNetCallable]
        public void Assign(PMLFormatManager that)
        {
        }

        /// <summary>
        /// Adds format for dimension and units.
        /// </summary>
        /// <param name="pmlDimension">The dimension.</param>
        /// <param name="pmlUnits">The units.</param>
        /// <param name="pmlFormat">The format.</param>
        [PMLNetCallable]
        public void AddUnitFormat(PMLNetAny pmlDimension, PMLNetAny pmlUnits, PMLNetAny pmlFormat)
        {
            DbDoubleUnits units = null;
            DbDoubleDimension dimension = null;
            DbFormat format = null;
            {
                object val = null;
                object[] args = null;
                // invokeMethod is called with no arguments and writes the ENUM result into val.
                // The same val and args are reused for the dimension call below, so each result is
                // converted before the next call overwrites val.
                pmlUnits.invokeMethod("ENUM", args, 0, ref val, true, false);
                // The cast requires ENUM to come back as a boxed double; any other boxed type
                // throws InvalidCastException. Convert.ToInt32 rounds to the nearest integer with
                // ties to even, so 3.0 gives 3, 2.5 gives 2 and 3.5 gives 4.
                int value = Convert.ToInt32((double)val);
                pmlDimension.invokeMethod("ENUM", args, 0, ref val, true, false);
                int value1 = Convert.ToInt32((double)val);
                int nextFormatDepth = 0;
                // Depth starts at 0, so the NEXTFORMAT chain gets the full depth budget in
                // CreateFormat. A null or non-FORMAT argument still yields a default DbFormat
                // rather than an exception.
                format = this.CreateFormat(pmlFormat, nextFormatDepth);
                units = DbDoubleUnits.GetUnits(value);
                dimension = DbDoubleDimension.GetDimension(value1);
                // The format is stored through the static DbFormat calls, not through
                // FormatManager.Instance.
                DbFormat.AddFormat(dimension, units, format);;
            }
        }

        /// <summary>
        /// Adds format for dimension.
        /// </summary>
        /// <param name="pmlDimension">The dimension.</param>
        /// <param name="pmlFormat">The format.</param>
        [PMLNetCallable]
        public void AddDimensionFormat(PMLNetAny pmlDimension, PMLNetAny pmlFormat)
        {
            DbDoubleDimension dimension = null;
            DbFormat format = null;
            {
                object val = null;
                object[] args = null;
                // The ENUM read works as in AddUnitFormat, but only the dimension is needed, so
                // the format is stored against the dimension alone.
                pmlDimension.invokeMethod("ENUM", args, 0, ref val, true, false);
                int value = Convert.ToInt32((double)val);
                int nextFormatDepth = 0;
                format = this.CreateFormat(pmlFormat, nextFormatDepth);
                dimension = DbDoubleDimension.GetDimension(value);
                DbFormat.AddFormat(dimension, format);
            }
        }

        /// <summary>
        /// Removes format for dimension and units.
        /// </summary>
        /// <param name="pmlDimension">The dimension.</param>
        /// <param name="pmlUnits">The units.</param>
        [PMLNetCallable]
        public void RemoveUnitFormat(PMLNetAny pmlDimension, PMLNetAny pmlUnits)
        {
            DbDoubleUnits units = null;
            DbDoubleDimension dimension = null;
            {
                object val = null;
                object[] args = null;
                // Units are resolved before the dimension is read. The order matters here only
                // because val is shared between the two calls.
                pmlUnits.invokeMethod("ENUM", args, 0, ref val, true, false);
                int value = Convert.ToInt32((double)val);
                units = DbDoubleUnits.GetUnits(value);
                pmlDimension.invokeMethod("ENUM", args, 0, ref val, true, false);
                int value1 = Convert.ToInt32((double)val);
                dimension = DbDoubleDimension.GetDimension(value1);
                DbFormat.RemoveFormat(dimension, units);;
            }
        }

        /// <summary>
        /// Removes format for dimension.
        /// </summary>
        /// <param name="pmlDimension">The dimension.</param>
        [PMLNetCallable]
        public void RemoveDimensionFormat(PMLNetAny pmlDimension)
        {
            DbDoubleDimension dimension = null;
            {
                object val = null;
                object[] args = null;
                // The ENUM value is read and rounded the same way as in AddUnitFormat.
                pmlDimension.invokeMethod("ENUM", args, 0, ref val, true, false);
                int value = Convert.ToInt32((double)val);
                dimension = DbDoubleDimension.GetDimension(value);
                DbFormat.RemoveFormat(dimension);
            }
        }

        /// <summary>
        /// Gets format for dimension and units.
        /// </summary>
        /// <param name="pmlDimension">The dimension.</param>
        /// <param name="pmlUnits">The units.</param>
        /// <returns>The format.</returns>
        [PMLNetCallable]
        public PMLNetAny GetUnitFormat(PMLNetAny pmlDimension, PMLNetAny pmlUnits)
        {
            DbDoubleUnits units = null;
            DbDoubleDimension dimension = null;
            DbFormat format = null;
            {
                object val = null;
                object[] args = null;
                pmlUnits.invokeMethod("ENUM", args, 0, ref val, true, false);
                int value = Convert.ToInt32((double)val);
                units = DbDoubleUnits.GetUnits(value);
                pmlDimension.invokeMethod("ENUM", args, 0, ref val, true, false);
                int value1 = Convert.ToInt32((double)val);
                dimension = DbDoubleDimension.GetDimension(value1);
                // The lookup result may be null. The DbFormat-to-PML overload then returns an
                // empty FORMAT temporary instead of failing, so PML still receives a FORMAT
                // object.
                format = DbFormat.GetFormat(dimension, units);
                return this.CreateFormat(format);
            }
        }

        /// <summary>
        /// Gets format for dimension.
        /// </summary>
        /// <param name="pmlDimension">The dimension.</param>
        /// <returns>The format.</returns>
        [PMLNetCallable]
        public PMLNetAny GetDimensionFormat(PMLNetAny pmlDimension)
        {
            DbDoubleDimension dimension = null;
            DbFormat format = null;
            {
                object val = null;
                object[] args = null;
                pmlDimension.invokeMethod("ENUM", args, 0, ref val, true, false);
                int value = Convert.ToInt32((double)val);
                dimension = DbDoubleDimension.GetDimension(value);
                // A missing format is handled as in GetUnitFormat and comes back as an empty
                // FORMAT.
                format = DbFormat.GetFormat(dimension);
                return this.CreateFormat(format);
            }
        }

        /// <summary>
        /// Adds current units for dimension.
        /// </summary>
        /// <param name="pmlDimension">The dimension.</param>
        /// <param name="pmlUnits">The units.</param>
        [PMLNetCallable]
        public void AddCurrentUnits(PMLNetAny pmlDimension, PMLNetAny pmlUnits)
        {
            {
                object val = null;
                object[] args = null;
                // Here the dimension is read before the units, the reverse of the other
                // two-argument methods. Each value is still converted before val is reused.
                pmlDimension.invokeMethod("ENUM", args, 0, ref val, true, false);
                int value = Convert.ToInt32((double)val);
                DbDoubleDimension dimension = DbDoubleDimension.GetDimension(value);
                pmlUnits.invokeMethod("ENUM", args, 0, ref val, true, false);
                int value1 = Convert.ToInt32((double)val);
                DbDoubleUnits units = DbDoubleUnits.GetUnits(value1);
                DbFormat.AddCurrentUnits(dimension, units);
            }
        }

        /// <summary>
        /// Removes format and current units for dimension.
        /// </summary>
        /// <param name="pmlDimension">The dimension.</param>
        [PMLNetCallable]
        public void RemoveCurrentUnits(PMLNetAny pmlDimension)
        {
            {
                object val = null;
                object[] args = null;
                pmlDimension.invokeMethod("ENUM", args, 0, ref val, true, false);
                int value = Convert.ToInt32((double)val);
                DbDoubleDimension dimension = DbDoubleDimension.GetDimension(value);
                DbFormat.RemoveCurrentUnits(dimension);
            }
        }

        /// <summary>
        /// Gets current units for dimension.
        /// </summary>
        /// <param name="pmlDimension">The dimension.</param>
        /// <returns>The units.</returns>
        [PMLNetCallable]
        public PMLNetAny GetCurrentUnits(PMLNetAny pmlDimension)
        {
            {
                object val = null;
                object[] args = null;
                pmlDimension.invokeMethod("ENUM", args, 0, ref val, true, false);
                int value = Convert.ToInt32((double)val);
                DbDoubleDimension dimension = DbDoubleDimension.GetDimension(value);
                DbDoubleUnits units = DbFormat.GetCurrentUnits(dimension);
                // The UNIT temporary is created before the lookup result is checked. A dimension
                // without current units therefore yields a UNIT object with its ENUM member left
                // unset, not a null.
                PMLNetAny returnVal = PMLNetAny.newTemporary("UNIT", null, 0);
                {
                    if (units != null)
                    {
                        // ENUM is filled from units.GetHashCode() cast to double, the same double
                        // form that the ENUM reads above cast from.
                        returnVal.setMemberValue("ENUM", (double)units.GetHashCode());
                    }
                    return returnVal;
                }
            }
        }
        #region Private Member Functions

        /// <summary>
        /// Builds a DbFormat from a PML FORMAT structure. nextFormatDepth counts how many
        /// NEXTFORMAT links have been followed so far and limits the recursion.
        /// </summary>
        private DbFormat CreateFormat(PMLNetAny pmlFormat, int nextFormatDepth)
        {
            object val = null;
            // Starts from the defaults of DbFormat.Create(), so any member absent from the PML
            // structure keeps its default value.
            DbFormat format = DbFormat.Create();
            // A null argument, or one whose PML type is not FORMAT, skips every member and returns
            // the plain default format.
            if (pmlFormat != null && pmlFormat.type() == "FORMAT")
            {
                // Each member is applied only when getStructureMember returns true. val is shared
                // by all members, so each one is cast straight after it is read; a member of an
                // unexpected type makes the cast throw.
                if (pmlFormat.getStructureMember("COMPSEPARATOR", ref val))
                {
                    format.ComponentSeparator = (string)val;
                }
                if (pmlFormat.getStructureMember("DENOMINATOR", ref val))
                {
                    // Numeric members arrive as doubles and are rounded by Convert.ToInt32, so a
                    // DENOMINATOR of 16.0 gives 16 and 8.5 gives 8.
                    format.Denominator = Convert.ToInt32((double)val);
                }
                if (pmlFormat.getStructureMember("DIMENSION", ref val))
                {
                    // DIMENSION and UNITS are read as names and resolved with the string overloads
                    // of GetDimension and GetUnits. The public methods use the numeric ENUM
                    // lookups instead.
                    format.Dimension = DbDoubleDimension.GetDimension((string)val);
                }
                if (pmlFormat.getStructureMember("DP", ref val))
                {
                    format.DecimalPoints = Convert.ToInt32((double)val);
                }
                if (pmlFormat.getStructureMember("ENU", ref val))
                {
                    format.ENU = (Boolean)val;
                }
                if (pmlFormat.getStructureMember("FRACTION", ref val))
                {
                    format.Fraction = (Boolean)val;
                }
                if (pmlFormat.getStructureMember("FTLABEL", ref val))
                {
                    format.FeetLabel = (string)val;
                }
                if (pmlFormat.getStructureMember("INCHSEPARATOR", ref val))
                {
                    format.InchSeparator = (string)val;
                }
                if (pmlFormat.getStructureMember("LABEL", ref val))
                {
                    format.Label = (string)val;
                }
                if (pmlFormat.getStructureMember("ORIGINEXP", ref val))
                {
                    format.OriginExpression = (string)val;
                }
                if (pmlFormat.getStructureMember("PADFRACTIONS", ref val))
                {
                    format.PadFractions = (Boolean)val;
                }
                if (pmlFormat.getStructureMember("UNITS", ref val))
                {
                    format.Units = DbDoubleUnits.GetUnits((string)val);
                }
                if (pmlFormat.getStructureMember("ZEROS", ref val))
                {
                    format.Zeros = (Boolean)val;
                }
                if (pmlFormat.getStructureMember("TRAILZEROS", ref val))
                {
                    format.TrailZeros = (Boolean)val;
                }
                if (pmlFormat.getStructureMember("NEXTFORMAT", ref val))
                {
                    // NEXTFORMAT holds the name of a PML global variable, not a nested structure.
                    // The variable is looked up by that name and followed only if it exists and
                    // has the type FORMAT.
                    PMLNetAny nextFormat = PMLNetAny.getGlobalVariable((string)val);
                    // The top call runs at depth 0 and each link passes the depth plus one. The
                    // call at depth 10 no longer follows NEXTFORMAT, so at most 11 formats are
                    // built. A format whose NEXTFORMAT names itself therefore stops after 11
                    // levels instead of recursing without end.
                    if (nextFormatDepth < 10)
                    {
                        if (nextFormat != null && nextFormat.type() == "FORMAT")
                        {
                            format.NextFormat = this.CreateFormat(nextFormat, ++nextFormatDepth);
                        }
                    }
                }
            }
            return format;
        }

        /// <summary>
        /// Builds a temporary PML FORMAT from a DbFormat, for the Get methods to return.
        /// </summary>
        private PMLNetAny CreateFormat(DbFormat format)
        {
            PMLNetAny pmlFormat = PMLNetAny.newTemporary("FORMAT", null, 0);
            // For a null format, the temporary is returned with no members set.
            if (format != null)
            {
                pmlFormat.setStructureMember("COMPSEPARATOR", format.ComponentSeparator);
                // Integer properties are written as doubles, the same form the reading overload
                // casts from.
                pmlFormat.setStructureMember("DENOMINATOR", (double)format.Denominator);
                // Dimension and units go out as names via ToString, matching the string lookups
                // used when reading a FORMAT.
                pmlFormat.setStructureMember("DIMENSION", format.Dimension.ToString());
                pmlFormat.setStructureMember("DP", (double)format.DecimalPoints);
                pmlFormat.setStructureMember("ENU", format.ENU);
                pmlFormat.setStructureMember("FRACTION", format.Fraction);
                pmlFormat.setStructureMember("FTLABEL", format.FeetLabel);
                pmlFormat.setStructureMember("INCHSEPARATOR", format.InchSeparator);
                pmlFormat.setStructureMember("LABEL", format.Label);
                pmlFormat.setStructureMember("PADFRACTIONS", format.PadFractions);
                // Standard units are written as the name of their StandardUnits value; other units
                // are written by their own ToString. ORIGINEXP and NEXTFORMAT are read by the
                // other overload but are not written here.
                if (format.Units.IsStandard)
                {
                    pmlFormat.setStructureMember("UNITS", format.Units.StandardUnits.ToString());
                }
                else
                {
                    pmlFormat.setStructureMember("UNITS", format.Units.ToString());
                }

                pmlFormat.setStructureMember("ZEROS", format.Zeros);
                pmlFormat.setStructureMember("TRAILZEROS", format.TrailZeros);
            }
            return pmlFormat;
        }

        #endregion
    }
}
