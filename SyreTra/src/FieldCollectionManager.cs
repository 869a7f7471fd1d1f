/*
 * Holds the values of one record's fields in a single name-keyed table and tracks, in separate
 * name lists, which fields were declared, made read-only or changed since the last reset. A
 * field's category is derived rather than stored: user fields are names in the table that were
 * never declared, and writable fields are those not marked read-only. The record wrapper declares
 * fields with defaults first. Reads and writes then go through the two-key indexer, where the
 * category filters what a read returns and decides whether a write marks the field dirty. While
 * the manager is locked, every write throws.
 */
using System;
using System.Collections.Generic;

namespace SyreTra
{
    public class FieldCollectionManager : ICloneable
    {
        /// <summary>
        /// Each of the six views is built against this manager with its own category, and
        /// initCollections rebuilds them so that a clone's views point at the clone.
        /// </summary>
        private FieldCollection userFieldCollection;
        private FieldCollection modifiedFieldCollection;
        private FieldCollection readOnlyFieldCollection;
        private FieldCollection writableFieldCollection;
        private FieldCollection rawFieldCollection;

        /// <summary>
        /// Names changed through a tracking write since creation or the last Reset; each name
        /// appears at most once.
        /// </summary>
        private List<string> modifiedFields = new List<string>();
        private List<string> readOnlyFields = new List<string>();
        /// <summary>
        /// Names passed to Declare; any name that is in fields but not here counts as a user field.
        /// </summary>
        private List<string> definedFields = new List<string>();        
        private Internal.RecordWrapperBase wrapper = null;
        /// <summary>
        /// Current value for each field name, declared and user fields alike; a name that is not
        /// present reads back as null.
        /// </summary>
        private System.Collections.Hashtable fields = new System.Collections.Hashtable();        
        /// <summary>
        /// When true, the indexer setter throws for every category, ReadOnly and Raw included.
        /// </summary>
        private bool isLocked = false;
        private FieldCollection defaultFieldCollection = null;

        public enum FieldType
        {
            Default = 0,
            Modified = 1,
            ReadOnly = 2,
            Writable = 3,
            User = 4,
            Raw = 5
        }

        /// <summary>
        /// The wrapper is used only to name the table in the error raised when a locked record is
        /// written.
        /// </summary>
        internal FieldCollectionManager(Internal.RecordWrapperBase wrapper)
        {
            this.wrapper = wrapper;
            initCollections();
        }

        private void initCollections()
        {
            userFieldCollection = new FieldCollection(this, FieldType.User);
            modifiedFieldCollection = new FieldCollection(this, FieldType.Modified);
            readOnlyFieldCollection = new FieldCollection(this, FieldType.ReadOnly);
            writableFieldCollection = new FieldCollection(this, FieldType.Writable);
            rawFieldCollection = new FieldCollection(this, FieldType.Raw);
            defaultFieldCollection = new FieldCollection(this, FieldType.Default);
        }

        public bool IsLocked
        {
            get { return isLocked; }
            set { isLocked = value; }
        }

        /// <summary>
        /// Modified and ReadOnly return the live lists rather than copies, so a caller's changes
        /// alter the tracked state; Writable, User and Raw build a fresh list from the table keys,
        /// and Default falls through to an empty list.
        /// </summary>
        public List<string> GetFieldNames(FieldType type)
        {
            List<string> lst = new List<string>();
            switch (type)
            {
                case FieldType.Modified :
                    return modifiedFields;                    
                case FieldType.ReadOnly :
                    return readOnlyFields;
                case FieldType.Writable :
                    foreach (string fieldName in fields.Keys)
                        if (!readOnlyFields.Contains(fieldName)) lst.Add(fieldName);
                    break;
                case FieldType.User :
                    foreach (string fieldName in fields.Keys)
                        if (!definedFields.Contains(fieldName)) lst.Add(fieldName);                    
                    break;
                case FieldType.Raw :
                    foreach (string fieldName in fields.Keys)
                        lst.Add(fieldName);
                    break;
            }
            return lst;
        }
        
        /// <summary>
        /// Counts are found by subtraction rather than by scanning, which holds because Declare
        /// always puts a read-only name into the table too: with 10 declared fields of which 3 are
        /// read-only, Writable gives 7, and after 2 more names are set through the indexer, Raw
        /// gives 12 and User gives 2.
        /// </summary>
        internal int GetFieldCount(FieldType fieldType)
        {
            switch (fieldType)
            {
                case FieldType.Modified :
                    return modifiedFields.Count;
                case FieldType.ReadOnly :
                    return readOnlyFields.Count;
                case FieldType.Writable :
                    return fields.Count - readOnlyFields.Count;
                case FieldType.User :
                    return fields.Count - definedFields.Count;
                case FieldType.Raw :
                    return fields.Count;
                default :
                    return 0;
            }            
        }

        public FieldCollection UserFields
        {
            get { return userFieldCollection; }
        }
        
        public FieldCollection ModifiedFields
        {
            get { return modifiedFieldCollection; }
        }
        
        public FieldCollection ReadOnlyFields
        {
            get { return readOnlyFieldCollection; }
        }

        public FieldCollection WritableFields
        {
            get { return writableFieldCollection; }
        }
        
        public FieldCollection RawFields
        {
            get { return rawFieldCollection; }
        }

        public FieldCollection DefaultFields
        {
            get { return defaultFieldCollection; }
        }
        
        internal void Declare(string fieldName, object defaultValue)
        {
            Declare(fieldName, defaultValue, false);
        }

        /// <summary>
        /// The name is recorded first, then the default is stored without marking the field dirty;
        /// declaring the same name again overwrites the value but adds no duplicate names.
        /// </summary>
        internal void Declare(string fieldName, object defaultValue, bool readOnlyField)
        {
            setFieldDeclared(fieldName);
            fields[fieldName] = defaultValue;
            if (readOnlyField) setFieldReadOnly(fieldName);
        }        
                
        public object this[string fieldName, FieldType fieldType]
        {
            get
            {
                // A read returns null when the field is outside the requested category, so null
                // can mean either an excluded field or a stored null; Default and Raw apply no
                // filter.
                switch (fieldType)
                {
                    case FieldType.Modified :
                        if (!modifiedFields.Contains(fieldName)) return null;
                        break;
                    case FieldType.ReadOnly :
                        if (!readOnlyFields.Contains(fieldName)) return null;
                        break;
                    case FieldType.User :
                        if (definedFields.Contains(fieldName)) return null;
                        break;
                    case FieldType.Writable :
                        if (readOnlyFields.Contains(fieldName)) return null;
                        break;
                    case FieldType.Default :
                        break;
                    case FieldType.Raw :
                        break;
                }
                return fields[fieldName];
            }
            set
            {
                // The lock check comes before any write, so a locked record keeps every value
                // unchanged.
                if (isLocked) throw new Evolution.EvolutionException("Property value could not be set. Record based on table '{0}' is read-only.", wrapper.TableName);
                switch (fieldType)
                {
                    case FieldType.Default :
                    case FieldType.Modified :
                    case FieldType.Writable :
                    case FieldType.User :
                        fields[fieldName] = value;
                        setFieldDirty(fieldName);
                        break;
                    // ReadOnly and Raw writes store the value without adding the name to the
                    // modified list.
                    case FieldType.ReadOnly :
                    case FieldType.Raw :
                        fields[fieldName] = value;
                        break;
                }
            }
        }
        
        private void setFieldDirty(string field)
        {
            if (!modifiedFields.Contains(field))
                modifiedFields.Add(field);
        }

        private void setFieldReadOnly(string field)
        {
            if (!readOnlyFields.Contains(field))
                readOnlyFields.Add(field);
        }

        private void setFieldDeclared(string field)
        {
            if (!definedFields.Contains(field))
                definedFields.Add(field);
        }
                
        #region " ICloneable "        
        
        /// <summary>
        /// MemberwiseClone carries the wrapper reference and the lock state over to the copy
        /// unchanged.
        /// </summary>
        public object Clone()
        {
            FieldCollectionManager fcm = (FieldCollectionManager)MemberwiseClone();
            // replace hashtable with cloned version
            fcm.fields = (System.Collections.Hashtable)fields.Clone();
            fcm.modifiedFields = new List<string>(modifiedFields);
            // rebind field collection to new instance of FieldCollectionManager
            fcm.initCollections();

            return fcm;
        }

        #endregion

        /// <summary>
        /// Only the modified list is emptied; values, declarations and read-only marks stay, so the
        /// current values become the new baseline for change tracking.
        /// </summary>
        internal void Reset()
        {
            modifiedFields.Clear();
        }        
    }
}
