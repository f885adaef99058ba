namespace ValtaVo.ValtaVo
{
    /// <summary>
    /// Collection whose items are reached by a zero based index
    /// </summary>
    public interface IIndexableCollection<T>
    {
        /// <summary>
        /// number of items
        /// </summary>
        uint Count
        {
            // The count is unsigned, so an empty collection returns 0 and a loop counting down
            // must not go below 0.
            get;
        }

        /// <summary>
        /// item at the given zero based index
        /// </summary>
        T ItemAt(uint uiIndex0);
    }

    /// <summary>
    /// Read only collection whose items are reached by an unsigned numeric key
    /// </summary>
    public interface INumericKeyCollectionR<T>
    {
        /// <summary>
        /// Read-only access. Call Contains before indexing if the key may be missing.
        /// </summary>
        T this[uint uiKey]
        {
            get;
        }

        /// <summary>
        /// Lets a caller check for a key without indexing.
        /// </summary>
        bool Contains(uint uiKey);
    }

    /// <summary>
    /// Read only collection whose items are reached by a signed numeric key
    /// </summary>
    public interface ISignedNumericKeyCollectionR<T>
    {
        /// <summary>
        /// The key is signed, so negative keys are valid here.
        /// </summary>
        T this[int iKey]
        {
            get;
        }

        bool Contains(int iKey);
    }

    /// <summary>
    /// Read only collection whose items are reached by a string key
    /// </summary>
    public interface IStringKeyCollectionR<T>
    {
        /// <summary>
        /// Read-only access. Call Contains first when the key may be missing.
        /// </summary>
        T this[string strKey]
        {
            get;
        }

        bool Contains(string strKey);
    }
}
