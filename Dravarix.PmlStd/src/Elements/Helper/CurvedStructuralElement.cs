/*
 * Wraps a database element whose path is given by a SPINE member, and derives its end position,
 * orientation and straight-line form from that spine. StartPosition is stored in POS. EndPosition
 * and the Y axis of Orientation come from the spine that SpinePath finds, so the SPINE must exist
 * before Orientation is read. CreateOnlySpine adds the spine as the first member and
 * CreateJustificationLineDatum adds the datum as the last member, which keeps that member order.
 * Joints, GTYP and the catalogue-driven type are stored as attributes on the element itself.
 */
using System;
using System.Text;
using Dravarix.PmlStd.Elements;
using Dravarix.PmlStd.Elements.Catalogue;
using Dravarix.PmlStd.Elements.Design;
using Dravarix.PmlStd.Geometry;

namespace Dravarix.PmlStd.Elements.Helper
{
    #region using_directives

    #endregion

    internal abstract class CurvedStructuralElement : CatalogueDefinedElement, ICurvedStructuralElement
    {
        /// <summary>
        /// Initialisation constructor
        /// </summary>
        /// <param name="dbElement">Underlying DbElement</param>
        public CurvedStructuralElement(global::Melnovo.Core.Database.DbElement dbElement, global::Melnovo.Core.Database.DbElementType expectedType)
            : base(dbElement, expectedType)
        {
        }

        public ISpine SpinePath
        {
            get
            {
                // The SPINE member is looked up again on every read and nothing is cached, so a
                // spine created later is seen at once.
                var dbSpine = DbElement.FirstMember(Melnovo.Core.Database.DbElementTypeInstance.SPINE);
                // An element without a SPINE gives null, and the null-conditional callers below
                // turn that into fallbacks.
                if (dbSpine.IsValid == false) return null;
                return (ISpine)ElementFactory.Create(dbSpine);
            }
        }

        public bool IsSingleStraightLine
        {
            // False both when there is no spine and when the spine is not a single straight line.
            get { return SpinePath?.IsSingleStraightLine ?? false; }
        }

        /// <summary>
        /// Creates only a SPINE for this GenSec
        /// </summary>
        /// <remarks>If the MLDATU and the SPINE should be created, use
        /// <see cref="CreateJustificationLineDatum()"/> with the return value of this method.</remarks>
        /// <exception cref="InvalidOperationException">The GenSec already has a Spine member</exception>
        /// <returns>The created Spine</returns>
        public ISpine CreateOnlySpine()
        {
            // Refuses a second SPINE, because SpinePath only ever reads the first one.
            if (DbElement.FirstMember(Melnovo.Core.Database.DbElementTypeInstance.SPINE).IsValid)
                throw new System.InvalidOperationException("The GENSEC already has a SPINE member");

            return (ISpine)ElementFactory.Create(DbElement.CreateFirst(Melnovo.Core.Database.DbElementTypeInstance.SPINE));
        }

        public IJustificationLineDatum CreateJustificationLineDatum()
        {
            return (IJustificationLineDatum)ElementFactory.Create(DbElement
                                                // MLDATU must be the last member
                                                .CreateLast(Melnovo.Core.Database.DbElementTypeInstance.JLDATUM));
        }

        /// <summary>
        /// Orientation of the element in the world
        /// </summary>
        public override IOrientation Orientation
        {
            get {
                // The X axis runs from POS straight to the spine end, so for a curved spine it
                // follows the chord and not the tangent at either end; the spine's Y direction
                // then fixes the rotation about that axis.
                var avgDirection = new Direction(StartPosition, EndPosition);
                return OrientationFactory.CreateWithYZ(avgDirection, SpinePath.YDirection);
                }
            set { throw new NotSupportedException(); }
        }

        public IPosition StartPosition
        {
            get { return DbElement.GetWorldPosition(Melnovo.Core.Database.DbAttributeInstance.POS); }
            set { DbElement.SetWorldPosition(Melnovo.Core.Database.DbAttributeInstance.POS, value); }
        }

        public IPosition EndPosition
        {
            // Falls back to Position when there is no spine or the spine has no end.
            get { return SpinePath?.End?.Position ?? Position; }
            set { SpinePath.End.Position = value; }
        }

        public IBoundedLine ToBoundedLine()
        {
            // Without a spine, a degenerate line from Position to itself is built, and only the
            // fallback direction set below gives it a direction.
            var straightLine = SpinePath?.AsStraightLine
                ?? Position.AsBoundedLineTo(Position);

            // Set on both branches so that a zero-length line still reports a direction, taken
            // from the Z axis of Orientation.
            straightLine.FallbackDirection = Orientation.Z;
            return straightLine;
        }

        protected override void OnSpecificationComponentSet(ISpecificationComponentLike value)
        {
            // Keeps GTYP in step with the catalogue: a null component, or one without a CatRef,
            // writes an empty string and so clears the type.
            GenericType = value?.CatRef?.GenericType ?? "";
        }

        public string GenericType
        {
            get { return DbElement.GetString(Melnovo.Core.Database.DbAttributeInstance.GTYP); }
            private set { DbElement.SetAttribute(Melnovo.Core.Database.DbAttributeInstance.GTYP, value); }
        }

        public IPLines PLines
        {
            get { throw new NotImplementedException("PLines for Curved Sections not available, since a proper implementation of orientations is required"); }
        }

        public IJointLike JointStart
        {
            get { return DbElement.GetElement<IJointLike>(Melnovo.Core.Database.DbAttributeInstance.JOIS); }
            set { DbElement.SetAttribute(Melnovo.Core.Database.DbAttributeInstance.JOIS, value); }
        }

        public IJointLike JointEnd
        {
            get { return DbElement.GetElement<IJointLike>(Melnovo.Core.Database.DbAttributeInstance.JOIE); }
            set { DbElement.SetAttribute(Melnovo.Core.Database.DbAttributeInstance.JOIE, value); }
        }
    }
}
