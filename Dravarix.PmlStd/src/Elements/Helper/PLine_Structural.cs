/*
 * Exposes the named PLINEs of a structural section as objects that read start, end and orientation
 * from the section's attributes, each qualified by the line name. PLines takes the list of names
 * from PLNA and builds a fresh line object on every indexer call. SctnPLines and GenSecPLines
 * differ only in which line type they build. SctnPLine reads its orientation from PLOR, while
 * GenSecPLine derives it from the section's own orientation and a fixed table of line names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Dravarix.PmlStd.Elements.Design;
using Dravarix.PmlStd.Geometry;

namespace Dravarix.PmlStd.Elements.Helper
{
    #region using_directives

    #endregion

    internal class SctnPLines : PLines
    {
        public SctnPLines(Melnovo.Core.Database.DbElement section)
            : base(section)
        {
        }

        public override IPLine this[string name]
        {
            // A new object is built for any name, even one that is not in PLNA; the database is
            // only touched when its attributes are read.
            get { return new SctnPLine(Section, name); }
        }
    }

    internal class GenSecPLines : PLines
    {
        /// <summary>
        /// Kept because GenSecPLine needs the section's orientation, and its names for error
        /// messages, which the raw element does not give.
        /// </summary>
        private ISectionLike DravarixSection { get; }

        public GenSecPLines(Melnovo.Core.Database.DbElement section, ISectionLike dravarixSection)
            : base(section)
        {
            DravarixSection = dravarixSection;
        }

        public override IPLine this[string name]
        {
            get { return new GenSecPLine(Section, DravarixSection, name); }
        }
    }

    internal abstract class PLines : IPLines
    {
        protected readonly Melnovo.Core.Database.DbElement Section;

        public PLines(Melnovo.Core.Database.DbElement section)
        {
            Section = section;
        }

        public int Count
        {
            // PLNA is read again on every call, so the count follows the section's current data.
            get { return Names.Length; }
        }

        public bool Exists(string name)
        {
            // Exact, case-sensitive match against the names in PLNA.
            return Names.Contains(name);
        }

        public IPLine NA
        {
            // Goes through the indexer without checking Exists.
            get { return this["NA"]; }
        }

        public IEnumerator<IPLine> GetEnumerator()
        {
            // Lines are built lazily as the enumeration advances, in PLNA order.
            return Names.Select(name => this[name]).GetEnumerator();
        }

        private string[] Names
        {
            get { return Section.GetAsStringArray(Melnovo.Core.Database.DbAttributeInstance.PLNA); }
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public abstract IPLine this[string name] { get; }

        public override string ToString()
        {
            return "Count = " + Count;
        }
    }

    internal class SctnPLine : PLine
    {
        public SctnPLine(Melnovo.Core.Database.DbElement section, string name)
            : base(section, name)
        {
        }

        public override IOrientation Orientation
        {
            // The qualifier carries the line name, so PLOR is read for this PLINE only.
            get { return Section.GetWorldOrientation(Melnovo.Core.Database.DbAttributeInstance.PLOR, DefaultQualifier); }
        }
    }

    internal class GenSecPLine : PLine
    {
        private ISectionLike DravarixSection { get; }

        public GenSecPLine(Melnovo.Core.Database.DbElement pdmsSection, ISectionLike dravarixSection, string name)
            : base(pdmsSection, name)
        {
            DravarixSection = dravarixSection;
        }

        public override IOrientation Orientation
        {
            get
            {
                /* 
                 * The nominal orientation swaps the y and z axes of the section orientation.
                 * 
                 * simple case: the nominal orientation is used
                 * - NA, TOS, NAT, TNA, CTOP, TOC
                 *
                 * case 2: the left lines use the nominal x axis as z axis
                 * - NAL, NALO, LNA, LMID, LEFT, FOC
                 * 
                 * complex case: the bottom lines flip the nominal z axis
                 * - BOS, NAB, BNA, CBOT, BOC
                 * 
                 * case 2, flipped: the right lines use the opposite nominal x axis as z axis
                 * - NAR, NARO, RNA, RMID, RIGH, IOC, ROC, IMID
                 */
                var sectionOrientation = DravarixSection.Orientation;
                // Example: a section whose orientation has Y up and Z east gives a nominal frame
                // with Y east and Z up, and X completes that frame.
                var nominal = OrientationFactory.CreateWithYZ(sectionOrientation.Z, sectionOrientation.Y);

                // Names are matched exactly; a name that is in none of the four sets reaches the
                // exception below.
                if (topLines.Contains(Name)) // simple case
                    return nominal;
                if (nalLines.Contains(Name)) // case 2
                    return OrientationFactory.CreateWithYZ(nominal.Y, nominal.X);
                if (botLines.Contains(Name)) // complex case
                    return OrientationFactory.CreateWithYZ(nominal.Y, nominal.Z.Opposite());
                if (narLines.Contains(Name)) // case 2, flipped
                    return OrientationFactory.CreateWithYZ(nominal.Y, nominal.X.Opposite());

                // Only names listed in the four sets are handled, so a catalogue PLINE outside
                // them makes this getter throw.
                throw new Exception(
                    string.Format("Unhandled PLineName `{0}` in section `{1}` with specification `{2}`",
                        Name, DravarixSection.FullName, DravarixSection.SpecificationComponent.FullName));
            }
        }

        /// <summary>
        /// The sets are static and shared by every instance; they are tested in top, left, bottom,
        /// right order and the first match wins.
        /// </summary>
        private static HashSet<string> topLines = new HashSet<string>
        {
            "NA", "TOS", "NAT", "TNA", "CTOP", "TOC"
        };
        private static HashSet<string> botLines = new HashSet<string>
        {
            "BOS", "NAB", "BNA", "CBOT", "BOC"
        };
        private static HashSet<string> nalLines = new HashSet<string>
        {
            "NAL", "NALO", "LNA", "LMID", "LEFT", "FOC"
        };
        private static HashSet<string> narLines = new HashSet<string>
        {
            "NAR", "NARO", "RNA", "RMID", "RIGH", "IOC", "ROC", "IMID"
        };
    }

    internal abstract class PLine : IPLine
    {
        protected readonly Melnovo.Core.Database.DbElement Section;
        protected readonly Melnovo.Core.Database.DbQualifier DefaultQualifier;

        public string Name { get; private set; }

        public PLine(Melnovo.Core.Database.DbElement section, string name)
        {
            Section = section;
            Name = name;
            // Built once per line, the qualifier limits every PLST, PLEN and PLOR read to this
            // name.
            DefaultQualifier = new global::Melnovo.Core.Database.DbQualifier();
            DefaultQualifier.Add(Name);
        }

        public IPosition Start
        {
            get
            {
                // The stored PLST is converted through OwnerToWorld with the section as reference,
                // so callers always get a world position.
                return WorldTransformations.OwnerToWorld(
                    Section.GetPosition(Melnovo.Core.Database.DbAttributeInstance.PLST, DefaultQualifier).ToIPosition(),
                    Section);
            }
        }

        public IPosition End
        {
            get
            {
                return WorldTransformations.OwnerToWorld(
                    Section.GetPosition(Melnovo.Core.Database.DbAttributeInstance.PLEN, DefaultQualifier).ToIPosition(),
                    Section);
            }
        }

        public abstract IOrientation Orientation { get; }

        public override string ToString()
        {
            return string.Format("{0} of {1}", Name, Section);
        }
    }
}
