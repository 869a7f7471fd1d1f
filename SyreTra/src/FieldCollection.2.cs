using System;
using System.Collections;
using System.Collections.Generic;

using SyreTra.Internal.Database;


    namespace SyreTra
    {
	    /// <summary>
	    /// A shadow to a record that allows access to the fields of a record independently of the record's underlying 
	    /// physical structure. This class, depending on the corresponding TransactionCode's fields, fetches and stores 
	    /// its own data for access by the host object.
	    /// </summary>
	    /// <remarks>
	    /// The records accessed by this class are the fields that are associated with the 
	    /// transaction code of the host record. If the transaction on the host record does not have 
	    /// an associated <see cref="TransactionCode"/>, the field collection will be unavailable
	    /// until the matching transaction is assigned to it.
	    /// Before each save, the data is read for each field in turn and the value is saved as the
	    /// field's data type to the shadow object. Externally the field's value is dynamically typed
	    /// because it depends on its configuration.
	    /// </remarks>
	    public class FieldCollection : ICollection, ICloneable
	    {
		    private bool isLocked;
            private FieldCollectionManager manager;
            private FieldCollectionManager.FieldType fieldType = FieldCollectionManager.FieldType.Raw;

            internal FieldCollection(FieldCollectionManager manager, FieldCollectionManager.FieldType fieldType)
            {
                this.manager = manager;
                this.fieldType = fieldType;
            }

            public bool IsLocked
            {
                get { return isLocked; }
                internal set { isLocked = value; }
            }

            public List<string> FieldNames
            {
                get { return manager.GetFieldNames(fieldType); }
            }

            /// <summary>
            /// Set and get the value of a particular field in the collection. If the field is locked,
            /// <see cref="EvolutionException"/> is thrown for set operations.
            /// Get operations return the value of the field as its native type, and return a non-formatted string for strings.
            /// </summary>
            public object this[string fieldName]
            {
                get { return manager[fieldName, fieldType]; }
                set
                {
                    // Locking blocks writes through this collection only; reads still work.
                    if (isLocked)
                        throw new EvolutionException("Field '{0}' cannot be changed directly since it is locked.", fieldName);
                    manager[fieldName, fieldType] = value;   
                }
            }

            #region ICollection Members

            /// <summary>
            /// Enumeration, copying, synchronisation and cloning are not provided; use FieldNames
            /// with the indexer instead.
            /// </summary>
            public void CopyTo(Array array, int index)
            {
                throw new NotImplementedException();
            }

            public int Count
            {
                get { return manager.GetFieldCount(fieldType); }
            }

            public bool IsSynchronized
            {
                get { throw new NotImplementedException(); }
            }

            public object SyncRoot
            {
                get { throw new NotImplementedException(); }
            }

            #endregion

            #region IEnumerable Members

            public IEnumerator GetEnumerator()
            {
                throw new NotImplementedException();
            }

            #endregion

            #region ICloneable Members

            public object Clone()
            {
                throw new NotImplementedException();
            }

            #endregion
        }
    }
