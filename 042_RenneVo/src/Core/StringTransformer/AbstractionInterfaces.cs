using System;

namespace RenneVo.Core.StringTransformer
{
    /// <summary>
    /// Indicates how new lines are indicated.
    /// </summary>
    public enum NewLineMarkers
    {
        /// <summary>
        /// (Windows-Style) New lines are indicated with both a <![CDATA[<CR>]]>-<![CDATA[<LF>]]> pair.
        /// <para>
        /// <u>Python:</u> <i>"<![CDATA[\r\n]]>"</i>
        /// </para>
        /// </summary>
        CrLf,

        /// <summary>
        /// (Macintosh-Style) New lines are indicated with a <![CDATA[<CR>]]>.
        /// <para>
        /// <u>Python:</u> <i>"<![CDATA[\r]]>"</i>
        /// </para>
        /// </summary>
        Cr,

        /// <summary>
        /// (Unix/Linux-Style) New lines are indicated with an <![CDATA[<LF>]]>.
        /// <para>
        /// <u>Python:</u> <i>"<![CDATA[\n]]>"</i>
        /// </para>
        /// </summary>
        Lf
    }

    /// <summary>
    /// The available components of any standard mailing address.
    /// </summary>
    public enum AddressComponents
	{
        /// <summary>
        /// Line 1 of the street address, such as: <i>1234 Main Street</i>.
        /// </summary>
        Line1,


        /// <summary>
        /// Line 2 of the street address, such as: <i>Suite 45</i>.
        /// </summary>
        Line2,


        /// <summary>
        /// The city portion of the address, such as: <i>Chicago</i>.
        /// </summary>
        City,

        /// <summary>
        /// The state of the address, such as: <i>Illinois</i> or <i>IL</i>.
        /// </summary>
        State,

        /// <summary>
        /// The zip-code, such as: <i>12345-6789</i>.
        /// </summary>
        Zip,

        /// <summary>
        /// The country of the address, such as: <i>United States</i> or <i>US</i>.
        /// </summary>
        Country
	}

    /// <summary>
    /// Dictionary Item Collection.
    /// </summary>
    public interface IDictionaryItemCollection
    {
        /// <summary>
        /// Number of elements in the collection.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Is the collection synchronized (thread-safe).
        /// </summary>
        bool IsSynchronized { get; }

        /// <summary>
        /// Object used to synchronize access to the collection.
        /// </summary>
        object SyncRoot { get; }

        /// <summary>
        /// Copy the collection to an array.
        /// </summary>
        void CopyTo(DictionaryItem[] array, int arrayIndex);

        /// <summary>
        /// Return an enumerator over the collection.
        /// </summary>
        IDictionaryItemEnumerator GetEnumerator();
    }

    /// <summary>
    /// Dictionary Item Enumerator.
    /// </summary>
    public interface IDictionaryItemEnumerator
    {
        /// <summary>
        /// Current item in the enumeration.
        /// </summary>
        DictionaryItem Current { get; }

        /// <summary>
        /// Move to the next item in the enumeration.
        /// </summary>
        bool MoveNext();

        /// <summary>
        /// Reset the enumerator.
        /// </summary>
        void Reset();
    }

    /// <summary>
    /// Dictionary Item List.
    /// </summary>
    public interface IDictionaryItemList : IDictionaryItemCollection
    {
        /// <summary>
        /// Get or set the element at the specified index.
        /// </summary>
        DictionaryItem this[int index] { get; set; }

        /// <summary>
        /// Add an new element to the collection.
        /// </summary>
        int Add(DictionaryItem value);

        /// <summary>
        /// Delete all elements and empty the collection.
        /// </summary>
        void Clear();

        /// <summary>
        /// Does the collection contains the specified element.
        /// </summary>
        bool Contains(DictionaryItem value);

        /// <summary>
        /// Return the index of the element.
        /// </summary>
        int IndexOf(DictionaryItem value);

        /// <summary>
        /// Insert a new element at the specified index.
        /// </summary>
        void Insert(int index, DictionaryItem value);

        /// <summary>
        /// Remove the specified element.
        /// </summary>
        void Remove(DictionaryItem value);

        /// <summary>
        /// Remove the element at the specified index.
        /// </summary>
        void RemoveAt(int index);

        /// <summary>
        /// Is the collection of a fixed size.
        /// </summary>
        bool IsFixedSize { get; }

        /// <summary>
        /// Is the collection in read-only mode.
        /// </summary>
        bool IsReadOnly { get; }
    }
}
