// Stand-in for the maker's common library (Fenlalio.CommonLibrary), which can't be had here:
// only the members this project calls.
namespace Fenlalio.CommonLibrary.Collections
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Extension methods on sequences and lists.
    /// </summary>
    public static class CollectionExtensions
    {
        /// <summary>
        /// Determines whether the sequence is null or holds no items.
        /// </summary>
        /// <typeparam name="T">The item type.</typeparam>
        /// <param name="source">The sequence, which may be null.</param>
        /// <returns>True when the sequence is null or empty.</returns>
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> source)
        {
            return source == null || !source.Any();
        }

        /// <summary>
        /// Adds the item only when the list does not hold it yet.
        /// </summary>
        /// <typeparam name="T">The item type.</typeparam>
        /// <param name="list">The list.</param>
        /// <param name="item">The item.</param>
        public static void AddIfNew<T>(this IList<T> list, T item)
        {
            if (!list.Contains(item))
            {
                list.Add(item);
            }
        }
    }
}
