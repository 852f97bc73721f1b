/*
 * Extension methods that read and write IElement members so that a null element or a thrown
 * exception becomes a false result with a fallback value instead of an error. The TryGet overloads
 * all end in the four-argument form. The design-parameter helpers build on TryGet and TrySet to
 * read, or grow and write back, the DesignParameters array by index. The remaining methods walk
 * the Owner chain upward or the Members tree downward, keeping only elements of a requested type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.PmlStd.Elements {
	/// <summary>
	/// Elements sometimes throw exceptions for many valid reasons. Using these extension methods it is
	/// possible to gracefully get and set various element properties and methods.
	/// </summary>
	public static class ElementExtensions {
		public static TResult TryGet<T, TResult>(this T element, Func<T, TResult> selector) where T : IElement {
			TResult result;
			// The bool result is discarded, so a null element or a selector that throws looks the
			// same as a selector that really returned default(TResult).
			TryGet(element, selector, out result);
			return result;
		}

		public static bool TryGet<T, TResult>(this T element, Func<T, TResult> selector, out TResult result) where T : IElement {
			return TryGet(element, selector, out result, default(TResult));
		}

		public static bool TryGet<T, TResult>(this T element, Func<T, TResult> selector, out TResult result, TResult defaultValue) where T : IElement {
			if (selector == null) {
				throw new ArgumentNullException("selector");
			}
			if (element == null) {
				result = defaultValue;
				return false;
			}
			try {
				result = selector(element);
				return true;
			} catch (Exception) {
				result = defaultValue;
				return false;
			}
		}

		public static bool TrySet<T>(this T element, Action<T> action) where T : IElement {
			if (action == null) {
				throw new ArgumentNullException("action");
			}
			if (element == null) {
				return false;
			}
			try {
				action(element);
				return true;
			} catch (Exception) {
				return false;
			}
		}

		public static bool TryGetDesignParameter(this IElement element, int index, out double result) {
			result = 0;
			if (element == null) {
				return false;
			}
			if (index < 0) {
				return false;
			}
			// Because the read goes through TryGet, a DesignParameters getter that throws gives
			// null here, and the method then returns false just as it does for an out-of-range
			// index.
			double[] parameters = element.TryGet(e => e.DesignParameters);
			if (parameters == null || index >= parameters.Length) {
				return false;
			}
			result = parameters[index];
			return true;
		}

		public static bool TrySetDesignParameter(this IElement element, int index, double value) {
			if (element == null) {
				return false;
			}
			if (index < 0) {
				return false;
			}
			double[] parameters = element.TryGet(e => e.DesignParameters);
			if (parameters == null) {
				// Example: with no array and index 3, a new array {0,0,0,value} is made; with a
				// length-2 array, Array.Resize gives length 4, keeping the two old entries and
				// leaving slot 2 at zero. The whole array is then assigned back, and the return
				// value reports only whether that assignment succeeded.
				parameters = new double[index + 1];
			} else if (parameters.Length <= index) {
				Array.Resize(ref parameters, index + 1);
			}
			parameters[index] = value;
			return element.TrySet(e => e.DesignParameters = parameters);
		}

		public static T GetOwnerWithType<T>(this IElement element, bool includingSelf = true) where T : IElement {
			// With includingSelf false the search starts at the owner, so the element itself is
			// never returned even when it is a T.
			if (element != null && !includingSelf) {
				element = element.Owner;
			}
			while (element != null) {
				if (element is T) {
					return (T)element;
				}
				element = element.Owner;
			}
			return default(T);
		}

		public static IEnumerable<T> GetDirectMembersWithType<T>(this IElement element) where T : IElement {
			if (element != null) {
				// The query is deferred: Members is read and filtered only when the result is
				// enumerated, and only direct members are looked at, not deeper descendants.
				return from e in element.Members
				       where e is T
				       select (T)e;
			} else {
				return new List<T>();
			}
		}

		public static IEnumerable<T> GetAllMembersWithType<T>(this IElement element) where T : IElement {
			if (element != null) {
				// Filled at once, depth-first with each element before its members, so the
				// starting element is included when it is a T.
				List<T> members = new List<T>();
				members.AddAllMembersOf(element);
				return members;
			} else {
				return new List<T>();
			}
		}

		private static void AddAllMembersOf<T>(this ICollection<T> collection, IElement root) where T : IElement {
			if (collection == null) {
				throw new ArgumentNullException("collection");
			}
			if (root == null) {
				throw new ArgumentNullException("root");
			}
			if (root is T) {
				collection.Add((T)root);
			}
			foreach (IElement member in root.Members) {
				collection.AddAllMembersOf(member);
			}
		}
	}
}
