// Stand-in for the maker's common library (Fenlalio.CommonLibrary), which can't be had here:
// only the members this project calls.
namespace Fenlalio.CommonLibrary.Entities
{
    using System.Collections.Generic;

    /// <summary>
    /// A list of entities.
    /// </summary>
    /// <typeparam name="T">The entity type.</typeparam>
    public class EntityList<T> : List<T>
    {
    }
}
