/*
 * Base for all stored records. Save and Delete wrap the derived OnSave and OnDelete in a database
 * transaction, and ID and LongID expose the primary key that decides whether a record is saved.
 * The Reject and Test helpers throw EvolutionException when a value breaks a rule, so OnSave
 * implementations can state each check in one line. RejectDuplicate compares against the record's
 * own ID, so an update that finds itself is not a duplicate.
 */
namespace SyreTra
{
    using System;
    using System.Collections;

    public abstract class RecordBase
    {
        protected internal SyreTra.Internal.RecordWrapperBase wrapper ;

        public void Save()
        {
            try
            {
                // BeginTran returns true only when this call opened the transaction, so a save
                // nested inside another operation leaves the commit to the outer caller.
                bool localTran = DatabaseContext.BeginTran();                
                OnSave();
                if (localTran)
                    DatabaseContext.CommitTran();
            }
            catch( Exception ex )
            {
                // On any failure the transaction is rolled back and the exception rethrown, so a
                // partly written record is not committed.
                DatabaseContext.RollbackTran();
                throw ex;
            }
        }

        public void Delete()
        {
            try
            {
                // Same transaction pattern as Save; an OnDelete that throws NotSupportedException
                // ends here and is rolled back.
                bool localTran = DatabaseContext.BeginTran();
                OnDelete();
                if (localTran)
                    DatabaseContext.CommitTran();
            }
            catch (Exception ex)
            {
                DatabaseContext.RollbackTran();
                throw ex;
            }
        }

        /// <summary>
        /// This method must only acquire and/or perform the commit locally and then throw exceptions where appropriate.
        /// </summary>
        protected internal abstract void OnSave();

        /// <summary>
        /// This method must only acquire and/or perform the commit locally and then throw exceptions where appropriate.
        /// </summary>
        protected internal abstract void OnDelete();

        /// <summary>
        /// This ID of the record, i.e. the primry key of the underlying table.
        /// </summary>
        public abstract int ID { get; }
        public abstract long LongID { get; }
		/// <summary>
		/// A record counts as saved once its key is positive; new records have 0.
		/// </summary>
		internal virtual bool IsSaved { get { return LongID > 0; } }

        #region Static methods - test rejection

        /// <summary>
        /// This makes it easy to perform a standard expression-based uniques ccheck.
        /// </summary>
        internal void TestDuplicate(int foundID, string message, object arg0)
        {
            RejectDuplicate(foundID, new EvolutionException( message, arg0 ));
        }

        /// <summary>
        /// This makes it easy to perform a standard expression-based uniques ccheck.
        /// </summary>
        internal void TestDuplicate(int foundID, string message, object arg0, object arg1)
        {
            RejectDuplicate(foundID, new EvolutionException( message, arg0, arg1 ));
        }

        /// <summary>
        /// This makes it easy to perform a standard expression-based uniques ccheck.
        /// </summary>
        internal void TestDuplicate(int foundID, string message, object arg0, object arg1, object arg2)
        {
            RejectDuplicate(foundID, new EvolutionException(message, arg0, arg1, arg2));
        }

        /// <summary>
        /// This makes it easy to perform a standard expression-based uniques ccheck without any paremters in the message.
        /// </summary>
        internal void TestDuplicate(int foundID, string message)
        {
            RejectDuplicate(foundID, new EvolutionException( message ));
        }

        internal void RejectDuplicate(int foundID, EvolutionException ex)
        {
            // -1 means the lookup found nothing. A new record (ID 0) fails on any match; a saved
            // record fails only when the match is another row, e.g. ID 7 finding 7 passes, finding
            // 9 throws.
            if (foundID != -1)
                if (ID == 0 || (ID != 0 && foundID != ID))
                    throw ex;
        }

        internal void RejectDuplicate(int foundID, string message)
        {
            RejectDuplicate(foundID, new EvolutionException(message));
        }

        internal void RejectDuplicate(int foundID, string message, object arg0)
        {
            RejectDuplicate(foundID, new EvolutionException(message, arg0));
        }

        /// <summary>
        /// This makes it easy to perform a standard expression-based uniques ccheck where no paremters in the message are desired.
        /// </summary>
        internal void TestDuplicate(int foundID, string recordName, string fieldName)
        {
            // The field value is the second format argument, e.g. "The Customer 'ABC' already
            // exists".
            RejectDuplicate(foundID, new EvolutionException( "The {0} '{1}' already exists", recordName, fieldName ));
        }

        internal static void RejectZero(int val, string message)
        {
            // The rejected value is the only format argument, so the message may use {0}.
            if (val == 0)
                throw new EvolutionException(message, val);
        }

        internal static void RejectZero(int val, string message, object arg0)
        {
            if (val == 0)
                throw new EvolutionException(message, arg0);
        }

        internal static void RejectNegative(double val, string message)
        {
            // Zero passes; only values below 0 throw.
            if (val < 0)
                throw new EvolutionException(message, val);
        }

        internal static void RejectNegative(double val, string message, object arg0)
        {
            if (val < 0)
                throw new EvolutionException(message, arg0);
        }

        internal static void RejectNull(object val, string message)
        {
            // Throws EvolutionNullReferenceException, unlike the other checks here, which throw
            // EvolutionException.
            if (val == null)
                throw new EvolutionNullReferenceException(message);
        }

        internal static void RejectNull(object val, System.Type type)
        {
            if (val == null)
                throw new EvolutionException("A null '{0}' reference cannot be used in this context.", type.Name);
        }

        internal static void RejectNull(object val, string message, params object[] args)
        {
            // The message is formatted on every call, before the null test.
            RejectNull( val, string.Format( message, args ) );
        }

        internal static void RejectEmpty(string str, string message)
        {
            // Null and empty strings are rejected; whitespace passes.
            if (string.IsNullOrEmpty(str))
                throw new EvolutionException(message);
        }

        internal static void RejectEmpty(System.Collections.CollectionBase collection, string message)
        {
            // Only the item count is tested.
            if (collection.Count == 0)
                throw new EvolutionException(message);
        }

        internal static void RejectFalse(bool value, string message)
        {
            if (value == false)
                throw new EvolutionException(message);
        }

        internal static void RejectTrue(bool value, string message)
        {
            // Inverts the value, so RejectFalse throws when value is true.
            RejectFalse(!value, message);
        }

        internal static void TestEmpty(string str, string recordName, string fieldName)
        {
            RejectEmpty(str, string.Format("A {0} record requires a value for the {1} property", recordName, fieldName));
        }

        internal static void TestEmpty(int i, string message)
        {
            // Any value below 1 counts as empty, so 0 and negatives are rejected.
            if (i < 1)
                throw new EvolutionException(message);
        }

        internal static void TestType(System.Type type, object value)
        {
            // The message is built from value.GetType(), so value must not be null.
            TestType(type, value, string.Format("Expected object of type '{0}' but found object of type '{1}' instead.", type.Name, value.GetType().Name));
        }

        internal static void TestType(System.Type type, object value, string message)
        {
            // Requires an exact type match; an instance of a derived type fails.
            if (!type.Equals(value.GetType()))
                throw new EvolutionException(message);
        }

        protected static void TestRange(double value, double minValue, double maxValue, string valueDescription)
        {
            // Both bounds are inclusive, e.g. 0 to 100 accepts 0 and 100 and rejects 100.5.
            if (value < minValue || value > maxValue)
                throw new EvolutionException("'{0}' is outside the acceptable range for {1}, which accepts values: {2} - {3}.", value, valueDescription, minValue, maxValue);
        }

        #endregion

        #region Static methods - comparison

        internal static bool AreEqual(RecordBase record1, RecordBase record2)
        {
            // Two nulls are equal and one null is not; otherwise records match on runtime type and
            // ID, so two unsaved records of one type (both ID 0) compare equal.
            if (record1 == null && record2 == null)
                return true;
            else if (record1 == null ^ record2 == null)
                return false;
            else
                return record1.GetType() == record2.GetType() && record2.ID == record1.ID;
        }

        public bool Equals(RecordBase obj)
        {
            return AreEqual(this, obj);
        }

        #endregion

        internal static void RejectUnsaved(RecordBase record, string message)
        {
            // A null record passes; only an existing unsaved record is rejected.
            if (record == null)
                return;

            if (!record.IsSaved)
            {
                // Without a custom message the default names the record's type.
                if (String.IsNullOrEmpty(message))
                    throw new EvolutionException("An unsaved '{0}' record cannot be used in this context.", record.GetType());
                else
                    throw new EvolutionException(message);
            }
        }

        internal static void RejectUnsaved(RecordBase record)
        {
            RejectUnsaved(record, null);
        }
    }
}
