using System;

using Melnovo.Core.Database;

using Dravarix.PmlStd.Elements.Catalogue;
using Dravarix.PmlStd.Elements.Design;
using Dravarix.PmlStd.Elements.Helper;

namespace Dravarix.PmlStd.Elements {
	/// <summary>
	/// Factory for the creation of various element conveniences.
	/// </summary>
	public static class ElementFactory {
		/// <summary>
		/// Determines if an <see cref="Element"/> of the specified name exists.
		/// </summary>
		/// <param name="name">The element's name.</param>
		/// <returns>True, if an element matching the name found; otherwise false.</returns>
		public static bool Exists(string name) {
			// Null or empty names count as not found rather than being passed to the database
			// lookup.
			if (string.IsNullOrEmpty(name)) {
				return false;
			}
			// The database lookup yields an element whose IsValid tells whether the name resolved.
			return DbElement.GetElement(name).IsValid;
		}

		/// <summary>
		/// Attempts to create a element of the specified type by using its name.
		/// </summary>
		/// <typeparam name="T">The type of the element to create.</typeparam>
		/// <param name="name">The name of the element.</param>
		/// <returns>A new element of the specified type.</returns>
		public static T CreateFromString<T>(string name) where T : IElement {
			// The cast throws InvalidCastException when the element found is of a different
			// wrapper type; a missing element casts to null only when T is a reference type.
			return (T)CreateFromString(name);
		}

		/// <summary>
		/// Attempts to create an element of an appropriate type by using its name.
		/// </summary>
		/// <param name="name">The name of the element.</param>
		/// <returns>A new element matching the required type.</returns>
		public static IElement CreateFromString(string name) {
			if (string.IsNullOrEmpty(name)) {
				return null;
			}
			// A name that does not resolve gives an invalid element, which Create turns into null.
			return Create(DbElement.GetElement(name));
		}
		/// <summary>
		/// Attempts to create an element of the specified type using its <see cref="DbElement"/>.
		/// </summary>
		/// <typeparam name="T">The type of the element to create.</typeparam>
		/// <param name="dbElement">The database element describing the element of interest.</param>
		/// <returns>A new element of the required type.</returns>
		public static T Create<T>(DbElement dbElement) where T : IElement {
			// Same cast rule as CreateFromString: a wrong kind throws, an invalid element yields
			// null.
			return (T)Create(dbElement);
		}
		/// <summary>
		/// Attemtpts to create an element of an appropriate type using a <see cref="DbElement"/>.
		/// </summary>
		/// <param name="dbElement">The element describing the element of interest.</param>
		/// <returns>A new element of an appropriate type.</returns>
		public static IElement Create(DbElement dbElement) {
			// Returns null for null or invalid elements, so callers must check the result.
			if (dbElement == null || !dbElement.IsValid) {
				return null;
			}
			DbElementType type = dbElement.GetElementType();
			// Catalogue components are tested first, so any type they accept never reaches the
			// specific checks below.
			if (CatalogueComponent.IsCatalogueComponentType(type)) {
				return new CatalogueComponent(dbElement);
			}
			if (type.Equals(DbElementTypeInstance.SPECIFICATION)) {
				return new CatalogueSpecification(dbElement);
			}
			if (type.Equals(DbElementTypeInstance.SDTEXT)) {
				return new DetailText(dbElement);
			}
			if (type.Equals(DbElementTypeInstance.SPCOMPONENT)) {
				return new SpecificationComponent(dbElement);
			}
			if (type.Equals(DbElementTypeInstance.STCATEGORY)) {
				return new StructuralCategory(dbElement);
			}
			if (type.Equals(DbElementTypeInstance.PTSSET)) {
				return new StructuralPointset(dbElement);
			}
			if (type.Equals(DbElementTypeInstance.ATTACHMENT)) {
				return new AttachmentPoint(dbElement);
			}
			if (type.Equals(DbElementTypeInstance.BOX)) {
				return new Box(dbElement);
			}
			if (type.Equals(DbElementTypeInstance.BRANCH)) {
				return new Branch(dbElement);
			}
			if (type.Equals(DbElementTypeInstance.CYLINDER)) {
				return new Cylinder(dbElement);
			}
			if (type.Equals(DbElementTypeInstance.EXTRUSION)) {
				return new Extrusion(dbElement);
			}
			if (type.Equals(DbElementTypeInstance.FITTING)) {
				return new Fitting(dbElement);
			}
			if (type.Equals(DbElementTypeInstance.FLANGE)) {
				return new Flange(dbElement);
			}
			if (type.Equals(DbElementTypeInstance.FLOOR)) {
				return new Floor(dbElement);
			}
			if (type.Equals(DbElementTypeInstance.FRMWORK)) {
				return new Framework(dbElement);
			}
			if (type.Equals(DbElementTypeInstance.GENSEC)) {
				return new StraightStructuralGenericSection(dbElement);
			}
			if (type.Equals(DbElementTypeInstance.GWALL)) {
				return new GeneralWall(dbElement);
			}
			if (type.Equals(DbElementTypeInstance.HANGER)) {
				return new Hanger(dbElement);
			}
			if (type.Equals(DbElementTypeInstance.JLDATUM)) {
				return new JustificationLineDatum(dbElement);
			}
			if (type.Equals(DbElementTypeInstance.PANEL)) {
				return new Panel(dbElement);
			}
			if (type.Equals(DbElementTypeInstance.PIPE)) {
				return new Pipe(dbElement);
			}
			if (type.Equals(DbElementTypeInstance.POINSP)) {
				return new PointOnSpine(dbElement);
			}
			if (type.Equals(DbElementTypeInstance.PJOINT)) {
				return new PrimaryJoint(dbElement);
			}
			if (type.Equals(DbElementTypeInstance.PLDATUM)) {
				return new PositioningLineDatum(dbElement);
			}
			if (type.Equals(DbElementTypeInstance.PLOOP)) {
				return new PanelLoop(dbElement);
			}
			if (type.Equals(DbElementTypeInstance.PNODE)) {
				return new PrimaryNode(dbElement);
			}
			if (type.Equals(DbElementTypeInstance.PYRAMID)) {
				return new Pyramid(dbElement);
			}
			if (type.Equals(DbElementTypeInstance.RESTRAINT)) {
				return new Restraint(dbElement);
			}
			if (type.Equals(DbElementTypeInstance.SBFRAMEWORK)) {
				return new SubFramework(dbElement);
			}
			if (type.Equals(DbElementTypeInstance.SCREED)) {
				return new Screed(dbElement);
			}
			if (type.Equals(DbElementTypeInstance.SCTN)) {
				return new StructuralSection(dbElement);
			}
			if (type.Equals(DbElementTypeInstance.SITE)) {
				return new Site(dbElement);
			}
			if (type.Equals(DbElementTypeInstance.SJOINT)) {
				return new SecondaryJoint(dbElement);
			}
			if (type.Equals(DbElementTypeInstance.SNODE)) {
				return new SecondaryNode(dbElement);
			}
			if (type.Equals(DbElementTypeInstance.SPINE)) {
				return new Spine(dbElement);
			}
			if (type.Equals(DbElementTypeInstance.STRUCTURE)) {
				return new Structure(dbElement);
			}
			if (type.Equals(DbElementTypeInstance.STWALL)) {
				return new StructuralWall(dbElement);
			}
			if (type.Equals(DbElementTypeInstance.TUBING)) {
				return new Tubing(dbElement);
			}
			if (type.Equals(DbElementTypeInstance.WALL)) {
				return new WallElement(dbElement);
			}
			if (type.Equals(DbElementTypeInstance.ZONE)) {
				return new Zone(dbElement);
			}
			if (type.Equals(DbElementTypeInstance.ENDATUM)) {
				return new EnDatum(dbElement);
			}
			if (type.Equals(DbElementTypeInstance.FIXING)) {
				// A fixing's wrapper depends on its owner's type, and under a positioning line
				// datum also on GTYP; any other fixing falls through to the owner checks and may
				// end up as an unknown element.
				if (dbElement.Owner.GetElementType() == DbElementTypeInstance.ENDATUM) {
					return new EnDatumFixingJoint(dbElement);
				}
				if (dbElement.Owner.GetElementType() == DbElementTypeInstance.PLDATUM) {
					string gtyp = dbElement.GetString(DbAttributeInstance.GTYP);
					// GTYP is compared ignoring case.
					if (gtyp.Equals("JOIN", StringComparison.InvariantCultureIgnoreCase)) {
						// A CREF equal to the empty element, meaning no connection reference,
						// gives a cross joint; any other reference gives a secondary joint.
						if (dbElement.GetElement(DbAttributeInstance.CREF) == DbElement.GetElement()) {
							return new JlPlDatumFixingCrossJoint(dbElement);
						} else {
							return new JlPlDatumFixingSecondaryJoint(dbElement);
						}
					} else if (gtyp.Equals("FITT", StringComparison.InvariantCultureIgnoreCase)) {
						return new FixingFitting(dbElement);
					}
				}
			}
			if (type.Equals(DbElementTypeInstance.WORLD)) {
				// Design and master worlds get a design wrapper; worlds of every other database
				// type get a generic one.
				switch (dbElement.DbType) {
					case DbType.DESIGN:
					case DbType.MASTER:
						return new DesignWorld(dbElement);

					default:
						return new UnknownWorld(dbElement);
				}
			}
			// Unlisted types are classified by owner: branch and hanger members get their own
			// wrappers.
			if (dbElement.Owner != null && dbElement.Owner.IsValid) {
				DbElementType typeOwner = dbElement.Owner.GetElementType();
				if (typeOwner.Equals(DbElementTypeInstance.BRANCH)) {
					return new UnknownBranchMember(dbElement);
				}
				if (typeOwner.Equals(DbElementTypeInstance.HANGER)) {
					return new HangerMember(dbElement);
				}
			}

			// Fallback, so a valid element always yields a non-null wrapper.
			return new UnknownElement(dbElement);
		}
	}
}
