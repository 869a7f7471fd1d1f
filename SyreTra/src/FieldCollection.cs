/*
 * Exposes the fields of one type held by a FieldCollectionManager as a collection indexed by name.
 * Reads, field names and the count are all delegated to the manager for this collection's field
 * type, so several collections can share one manager while each sees only its own type. Writes go
 * through the same manager but are refused while the collection is locked.
 */
using System;
using System.Collections.Generic;

namespace SyreTra
{
    public class FieldCollection : System.Collections.ICollection, System.ICloneable
    {
        private bool isLocked = false;
        private FieldCollectionManager manager = null;
        private FieldCollectionManager.FieldType fieldType = FieldCollectionManager.FieldType.Raw;

        internal FieldCollection(FieldCollectionManager manager, FieldCollectionManager.FieldType fieldType)
        {
            this.manager = manager;
            this.fieldType = fieldType;
        }

        public bool IsLocked
        {
            get { return isLocked; }
            // Only library code can lock or unlock the collection; while it is locked, the indexer
            // setter throws.
            internal set { isLocked = value; }
        }

        public List<String> FieldNames
        {
            get
            {
                return manager.GetFieldNames(fieldType);
            }
        }
        
        public object this[string fieldName]
        {
            get { return manager[fieldName, fieldType]; }
            set 
            { 
                if (isLocked)
                    throw new EvolutionException("Field '{0}' cannot be changed directly since it is locked.", fieldName);

                // The value is handed to the manager under this collection's field type; the
                // manager holds the data, not this object.
                manager[fieldName, fieldType] = value; 
            }
        }

        #region ICollection Members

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

        public System.Collections.IEnumerator GetEnumerator()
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
