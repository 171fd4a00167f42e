/*
 * Holds sequence helpers: a lazy generator of k-element combinations and an order-insensitive
 * equality test for lists of Boule.
 */
namespace ResultatsLotoApp.Extensions
{
    using System.Collections.Generic;
    using System.Linq;

    using ResultatsLotoApp.Models;

    public static class IEnumerableExtension
    {
        /// <summary>
        /// Combinations keep source order, and each is built from one element and the combinations
        /// of the elements after it, so {1,2,3} with k=2 gives {1,2}, {1,3}, {2,3}.
        /// </summary>
        public static IEnumerable<IEnumerable<T>> Combinations<T>(this IEnumerable<T> elements, int k)
        {
            // Base case: one empty combination, so the last chosen element is emitted alone; if k
            // exceeds the count, nothing comes out.
            if (k == 0)
            {
                return new[] { new T[0] };
            }

            return elements.SelectMany((e, i) =>
                elements.Skip(i + 1).Combinations(k - 1).Select(c => (new[] { e }).Concat(c)));
        }

        /// <summary>
        /// Determines whether the specified lists are equal.
        /// </summary>
        /// <param name="listeA">The list a.</param>
        /// <param name="listeB">The list b.</param>
        /// <returns>
        ///   <c>true</c> if the specified lists are the same; otherwise, <c>false</c>.
        /// </returns>
        public static bool AreEquals(List<Boule> listeA, List<Boule> listeB)
        {
            // A copy, so matched items can be removed without touching the caller's list.
            var listB = listeB.ToList();
            if (listeA.Count() != listB.Count())
            {
                return false;
            }

            foreach (var itemA in listeA)
            {
                // Removing each match makes duplicates count: [1,1,2] against [1,2,2] fails on the
                // second 1.
                var itemB = listB.FirstOrDefault(i => i.Equals(itemA));
                if (itemB != null)
                {
                    listB.Remove(itemB);
                }
                else
                {
                    return false;
                }
            }

            return true;
        }
    }
}
