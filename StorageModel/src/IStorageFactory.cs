/*
 * Creates a sequence of T; because T is covariant, a factory of derived items can stand for a base
 * type.
 */
using System.Collections.Generic;

namespace StorageModel
{
    public interface IStorageFactory<out T>
    {
        IEnumerable<T> Create();
    }
}
