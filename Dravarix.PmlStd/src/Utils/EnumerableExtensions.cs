/*
 * Bridges sequences and 1-indexed Hashtables keyed by doubles, and picks the element with the
 * smallest or largest key; the four public selectors share one scan that differs only in a sign
 * and in what happens on empty input.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.PmlStd.Utils
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Converts a enumerable into a Hashtable resembling a 1-indexed array.
        /// </summary>
        public static Hashtable ToPmlArray<T>(this IEnumerable<T> elements)
        {
            if (elements == null)
            {
                throw new ArgumentNullException(nameof(elements));
            }

            int index = 1;
            var hashtable = new Hashtable();
            foreach (T element in elements)
            {
                // Keys are boxed doubles so that the (double) cast in ToEnumerable can unbox them;
                // three elements give keys 1.0, 2.0 and 3.0, and an empty sequence gives an empty
                // table.
                hashtable[(double)index] = element;

                ++index;
            }

            return hashtable;
        }

        /// <summary>
        /// Converts a 1-indexed array Hashtable into its values as an ordered enumerable.
        /// </summary>
        public static IEnumerable<T> ToEnumerable<T>(this Hashtable array)
        {
            if (array == null)
            {
                throw new ArgumentNullException(nameof(array));
            }

            // Order comes from the numeric keys, not from the table's own order; a key that is not
            // a boxed double, or a value not of type T, throws only when the lazy result is
            // enumerated.
            return array.Cast<DictionaryEntry>().OrderBy(entry => (double)entry.Key).Select(entry => (T)entry.Value);
        }

        public static T MinimumBy<T, R>(this IEnumerable<T> elements, Func<T, R> func) where R : IComparable<R>
        {
            // Direction -1 makes a smaller key win; empty input throws.
            return MinimumOrMaximumBy(elements, func, -1, () =>
            {
                throw new InvalidOperationException("enumeration is empty");
            });
        }

        public static TSource MinimumBy<TSource, TKey>(this IEnumerable<TSource> elements, Func<TSource, TKey> func, TSource defaultValue) where TKey : IComparable<TKey>
        {
            return MinimumOrMaximumBy(elements, func, -1, () => { return defaultValue; });
        }

        public static TSource MaximumBy<TSource, TKey>(this IEnumerable<TSource> elements, Func<TSource, TKey> func) where TKey : IComparable<TKey>
        {
            return MinimumOrMaximumBy(elements, func, 1, () =>
            {
                throw new InvalidOperationException("enumeration is empty");
            });
        }

        public static TSource MaximumBy<TSource, TKey>(this IEnumerable<TSource> elements, Func<TSource, TKey> func, TSource defaultValue) where TKey : IComparable<TKey>
        {
            return MinimumOrMaximumBy(elements, func, 1, () => { return defaultValue; });
        }

        private static TSource MinimumOrMaximumBy<TSource, TKey>(this IEnumerable<TSource> elements, Func<TSource, TKey> func, int direction, Func<TSource> defaultValueProvider) where TKey : IComparable<TKey>
        {
            // The smallest (or biggest depends on the direction) element found so far.
            TSource smallestElement = default(TSource);

            // The smallest (or biggest depends on the direction) key found so far associated with that element.
            TKey smallestKey = default(TKey);

            bool first = true;
            foreach (TSource element in elements)
            {
                TKey key = func(element);

                // The first element seeds the result, so no default key is ever compared.
                if (first)
                {
                    first = false;
                    smallestElement = element;
                    smallestKey = key;
                }
                else if (Math.Sign(Comparer<TKey>.Default.Compare(key, smallestKey)) * direction > 0)
                {
                    // Replaced only on a strict improvement, where Sign(Compare) times direction
                    // is positive: for a minimum, key 2 against 5 gives -1 * -1 = 1, while equal
                    // keys keep the earlier element.
                    smallestElement = element;
                    smallestKey = key;
                }
            }

            // An empty sequence defers to the provider, which either throws or returns the
            // caller's default.
            return first ? defaultValueProvider() : smallestElement;
        }
    }
}
