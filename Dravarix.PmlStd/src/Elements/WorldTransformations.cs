/*
 * Converts positions, directions and orientations between world coordinates and the frame of a
 * database element or of its owner. Element-to-world uses the transform built from the element's
 * WTRANS attribute, and owner-to-world uses the owner's, or identity when there is no owner. The
 * world-to-local methods invert those same transforms. Orientations are converted axis by axis
 * through the direction methods. Every call rebuilds its transform from the database, and nothing
 * is cached between calls.
 */
using System;
using Melnovo.Core.Database;
using Melnovo.Core.Maths.Geometry;
using Dravarix.PmlStd.Geometry;

namespace Dravarix.PmlStd.Elements {
	internal static class WorldTransformations {
		public static D3Transform OwnerToWorldTransform(this DbElement element) {
			if (element == null) {
				// can't transform standalone virtual element
				throw new ArgumentNullException("element");
			}
			DbElement owner = element.Owner;
			if (owner == null) {
				// owner to world transform is the identity transform
				return D3Transform.Create();
			} else {
				return owner.ElementToWorldTransform();
			}
		}

		public static D3Transform ElementToWorldTransform(this DbElement element) {
			if (element == null) {
				// can't transform standalone virtual element
				throw new ArgumentNullException("element");
			}
			return D3Transform.Create(element.GetDoubleArray(DbAttributeInstance.WTRANS));
		}

		public static IPosition OwnerToWorld(this IPosition localPosition, DbElement element) {
			// Positions go through ToD3Point and directions through ToD3Vector, so the transform
			// handles them as different kinds of value and the two overload groups are kept apart.
			return OwnerToWorldTransform(element).Multiply(localPosition.ToD3Point()).ToIPosition();
		}
		public static IPosition ElementToWorld(this IPosition localPosition, DbElement element) {
			return ElementToWorldTransform(element).Multiply(localPosition.ToD3Point()).ToIPosition();
		}

		public static IDirection OwnerToWorld(this IDirection localDirection, DbElement element) {
			return OwnerToWorldTransform(element).Multiply(localDirection.ToD3Vector()).ToIDirection();
		}
		public static IDirection ElementToWorld(this IDirection localDirection, DbElement element) {
			return ElementToWorldTransform(element).Multiply(localDirection.ToD3Vector()).ToIDirection();
		}

		public static IOrientation OwnerToWorld(this IOrientation localOrientation, DbElement element) {
			// Each of the three axes is transformed on its own as a direction and passed straight
			// to Orientation, with no normalising or re-orthogonalising done here.
			return new Orientation(localOrientation.X.OwnerToWorld(element),
			                       localOrientation.Y.OwnerToWorld(element),
			                       localOrientation.Z.OwnerToWorld(element));
		}
		public static IOrientation ElementToWorld(this IOrientation localOrientation, DbElement element) {
			return new Orientation(localOrientation.X.ElementToWorld(element),
			                       localOrientation.Y.ElementToWorld(element),
			                       localOrientation.Z.ElementToWorld(element));
		}
		/// <summary>
		/// Same as the owner-to-world version, except that each axis goes through the inverted
		/// owner transform.
		/// </summary>
		public static IOrientation WorldToOwner(this IOrientation worldOrientation, DbElement element) {
			return new Orientation(worldOrientation.X.WorldToOwner(element),
			                       worldOrientation.Y.WorldToOwner(element),
			                       worldOrientation.Z.WorldToOwner(element));
		}

		public static D3Transform WorldToOwnerTransform(this DbElement element) {
			if (element == null) {
				// can't transform standalone virtual element
				throw new ArgumentNullException("element");
			}

			// For an element with no owner this inverts the identity, so world and owner
			// coordinates coincide. Each call reads WTRANS again and inverts it again.
			return OwnerToWorldTransform(element).Inverse();
		}
		public static D3Transform WorldToElementTransform(this DbElement element) {
			if (element == null) {
				// can't transform standalone virtual element
				throw new ArgumentNullException("element");
			}

			// Example: if the element's world transform is a translation by (100,0,0), the world
			// point (100,0,0) maps to the element's local origin.
			return ElementToWorldTransform(element).Inverse();
		}


		public static IDirection WorldToOwner(this IDirection worldDirection, DbElement element) {
			// Calling this for many directions against one element repeats the transform lookup
			// and inversion each time. Calling WorldToOwnerTransform once and reusing the
			// transform avoids that.
			return WorldToOwnerTransform(element).Multiply(worldDirection.ToD3Vector()).ToIDirection();
		}
		public static IDirection WorldToElement(this IDirection worldDirection, DbElement element) {
			return WorldToElementTransform(element).Multiply(worldDirection.ToD3Vector()).ToIDirection();
		}

		public static IPosition WorldToOwner(this IPosition worldPosition, DbElement element) {
			return WorldToOwnerTransform(element).Multiply(worldPosition.ToD3Point()).ToIPosition();
		}
		public static IPosition WorldToElement(this IPosition worldPosition, DbElement element) {
			return WorldToElementTransform(element).Multiply(worldPosition.ToD3Point()).ToIPosition();
		}
	}
}
