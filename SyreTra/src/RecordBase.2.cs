using System;
using System.Collections;
using SyreTra.Internal;

namespace SyreTra
{
    /// <summary>
    /// Represents a base implementation of an Evolution record and provides utility functions for accessing such records.
    /// </summary>
    public abstract class RecordBase
    {
        /// <summary>
        /// Represents a pointer to an underlying RecordWrapper object.
        /// </summary>
        protected internal RecordWrapperBase wrapper;

        /// <summary>
        /// Saves the changes or new record to the database.
        /// </summary>
        protected internal virtual void OnSave()
        {
            // Record types that save nothing through the SDK keep this.
            throw new NotSupportedException(GetType().Name + " records cannot be saved through the SDK.");
        }
        /// <summary>
        /// Deletes the existing record from the database.
        /// </summary>
        protected internal virtual void OnDelete()
        {
            // Record types that delete nothing through the SDK keep this.
            throw new NotSupportedException(GetType().Name + " records cannot be deleted through the SDK.");
        }
        
        /// <summary>
        /// Gets the record ID, which defaults to zero if this is a new object that has not been saved to disk.
        /// </summary>
        /// <value> The record ID. </value>
        public abstract int ID { get; }

        /// <summary>
        /// Gets the record ID as a long, which defaults to zero if this is a new object that has not been saved to disk.
        /// </summary>
        /// <value> The record ID. </value>
        public abstract long LongID { get; }

        #region Utility methods

        /// <summary>
        /// Wraps the process of saving an Evolution Object in a transaction, to ensure
        /// that the rollback is executed if something disastrous happens.
        /// </summary>
        public void Save()
        {
            // BeginTran returns whether this call opened the transaction; only then does Save
            // commit it.
            bool inTran = false;

            try
            {
                inTran = DatabaseContext.BeginTran();
                this.OnSave();

                if (inTran)
                    DatabaseContext.CommitTran();
            }
            catch (Exception ex)
            {
                // Rollback always runs on failure, including inside an outer transaction; "throw
                // ex" resets the stack trace.
                DatabaseContext.RollbackTran();
                throw ex;
            }
        }

        /// <summary>
        /// Wraps the process of deleting an Evolution Object in a transaction, to ensure
        /// that the rollback is executed if something disastrous happens.
        /// </summary>
        public void Delete()
        {
            bool inTran = false;

            try
            {
                // Same transaction ownership rule as Save.
                inTran = DatabaseContext.BeginTran();
                this.OnDelete();

                if (inTran)
                    DatabaseContext.CommitTran();
            }
            catch (Exception ex)
            {
                DatabaseContext.RollbackTran();
                throw ex;
            }
        }

        #endregion
        #region Validation Methods

        internal virtual bool IsSaved
        {
            // Records of zero or less count as unsaved.
            get { return LongID > 0; }
        }

        /// <summary>
        /// Ensures the specified <see cref="RecordBase"/> object has a record ID greater than zero,
        /// raising an ex if this is not the case.
        /// </summary>
        /// <param name="record">The unsaved record being tested.</param>
        /// <param name="message">Message for ex if test fails.</param>
        /// <exception cref="EvolutionException"></exception>
        internal static void RejectUnsaved(RecordBase record, string message)
        {
            // Null is passed through; use RejectNull to reject it.
            if (record == null)
                return;

            if (!record.IsSaved)
            {
                // With no message, a standard message naming the record type is used.
                if (String.IsNullOrEmpty(message))
                {
                    throw new EvolutionException(
                        "An unsaved '{0}' record cannot be used in this context.",
                        record.GetType());
                }
                else
                {
                    throw new EvolutionException(message);
                }
            }
        }

        /// <summary>
        /// Ensures the specified <see cref="RecordBase"/> object has a record ID greater than zero,
        /// raising an ex if this is not the case.
        /// </summary>
        /// <param name="record">The unsaved record being tested.</param>
        /// <exception cref="EvolutionException"></exception>
        internal static void RejectUnsaved( RecordBase record)
        {
            RejectUnsaved(record, null);
        }

        /// <summary>
        /// Returns a value indicating whether two specified record objects are equal, accounting for nulls.
        /// </summary>
        /// <param name="record1">The first record.</param>
        /// <param name="record2">The second record.</param>
        /// <returns><c>true</c> if both records contain identical values; otherwise, <c>false</c>.</returns>
        internal static bool AreEqual( RecordBase record1,  RecordBase record2)
        {
            // Verify reference equality (this should be tested first for performance).
            if (record1 == null && record2 == null)
                return true;

            // Verify reference equality in the off-chance that only one is null,
            // then we know the records are different.
            if ((record1 == null) ^ (record2 == null))
                return false;

            // Equality (at least in the sense that it is intended)
            // to be applicable here 'devolves' into a type check
            // and ID record comparison.
            // The tests executed most commonly should occur first.
            return (record1.GetType() == record2.GetType() && record2.ID == record1.ID);
        }

        /// <summary>
        /// Equality means the same type and ID, so two unsaved records of one type (ID zero)
        /// compare equal.
        /// </summary>
        public bool Equals(RecordBase obj)
        {
            return AreEqual(this, obj);
        }

        internal void TestDuplicate(int foundID, string message, object arg0)
        {
            RejectDuplicate(foundID, new EvolutionException(message, arg0));
        }

        internal void TestDuplicate(int foundID, string message, object arg0, object arg1)
        {
            RejectDuplicate(foundID, new EvolutionException(message, arg0, arg1));
        }

        internal void TestDuplicate(int foundID, string message, object arg0, object arg1, object arg2)
        {
            RejectDuplicate(foundID, new EvolutionException(message, arg0, arg1, arg2));
        }

        internal void TestDuplicate(int foundID, string message)
        {
            RejectDuplicate(foundID, new EvolutionException(message));
        }

        /// <summary>
        /// A foundID of -1 means no match was found and nothing is rejected.
        /// </summary>
        internal void RejectDuplicate(int foundID, EvolutionException ex)
        {
            // We are searching for the unsaved case
            if (foundID != -1)
            {
                // We don't have an ID, but there exists a duplicate with the same name as this
                if (this.ID == 0)
                {
                    throw ex;
                }

                // This previously unsaved record must be guaranteed not to conflict with the one just found
                if (this.ID != 0 && foundID != this.ID)
                {
                    throw ex;
                }
            }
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
        /// Tests the duplicate.
        /// </summary>
        /// <param name="foundID">The found ID.</param>
        /// <param name="recordName">Name of the record.</param>
        /// <param name="fieldName">Name of the field.</param>
        /// <exception cref="EvolutionException"></exception>
        internal void TestDuplicate(int foundID, string recordName, string fieldName)
        {
            // We are searching for the unsaved case
            if (foundID != -1)
            {
                // We don't have an ID, but there exists a duplicate with the same name as this
                if (this.ID == 0)
                {
                    throw new EvolutionException("The {0} '{1}' already exists", recordName, fieldName);
                }

                // This previously unsaved record must be guaranteed not to conflict with the one just found
                if (this.ID != 0 && foundID != this.ID)
                {
                    throw new EvolutionException("The {0} '{1}' already exists", recordName, fieldName);
                }
            }
        }

        /// <summary>
        /// Tests whether an integer is zero, and raises an ex if it is.
        /// </summary>
        /// <param name="val">The integer.</param>
        /// <param name="message">The message.</param>
        internal static void RejectZero(int val, string message)
        {
            if (val == 0)
            {
                // The value, always zero here, is passed as the message format argument.
                throw new EvolutionException(message, val);
            }
        }

        /// <summary>
        /// Tests whether an integer is zero, and raises an ex if it is.
        /// </summary>
        /// <param name="val">The integer.</param>
        /// <param name="message">The message.</param>
        /// <param name="arg0">Message argument.</param>
        internal static void RejectZero(int val, string message, object arg0)
        {
            if (val == 0)
            {
                throw new EvolutionException(message, arg0);
            }
        }

        /// <summary>
        /// Tests whether an double is negative, and raises an ex if it is.
        /// </summary>
        /// <param name="val">The number.</param>
        /// <param name="message">The message.</param>
        internal static void RejectNegative(double val, string message)
        {
            if (val < 0)
            {
                throw new EvolutionException(message, val);
            }
        }

        /// <summary>
        /// Tests whether a double is negative, and raises an ex if it is.
        /// </summary>
        /// <param name="val">The number</param>
        /// <param name="message">The message.</param>
        /// <param name="arg0">Message argument.</param>
        internal static void RejectNegative(double val, string message, object arg0)
        {
            if (val < 0)
            {
                throw new EvolutionException(message, arg0);
            }
        }

        /// <summary>
        /// Tests whether an object is null, and raises a <see cref="EvolutionNullReferenceException"/> with the specified message if it is.
        /// </summary>
        /// <param name="val">The object under test.</param>
        /// <param name="message">The message.</param>
        internal static void RejectNull(object val, string message)
        {
            if (val == null)
            {
                throw new EvolutionNullReferenceException(message);
            }
        }

        /// <summary>
        /// Tests whether an object is null, and raises a <see cref="EvolutionNullReferenceException"/> with the specified message if it is.
        /// </summary>
        /// <param name="val">The object under test.</param>
        /// <param name="type">The type of object, for use in generating an exception message.</param>
        internal static void RejectNull(object val, System.Type type)
        {
            if (val == null)
            {
                throw new EvolutionException(
                    "A null '{0}' reference cannot be used in this context.", type.Name);
            }
        }

        /// <summary>
        /// Tests whether an object is null, and raises an ex with the specified message if it is.
        /// </summary>
        /// <param name="val">The object under test.</param>
        /// <param name="message">The message.</param>
        /// <param name="args">The args.</param>
        internal static void RejectNull(object val, string message, params object[] args)
        {
            // The message is formatted before the null test, so a bad format throws even for a
            // non-null value.
            RejectNull(val, string.Format(message, args));
        }

        /// <summary>
        /// Tests whether a string is null or empty, and raises an ex if this is the case.
        /// </summary>
        /// <param name="str">The string to test.</param>
        /// <param name="message">The message.</param>
        internal static void RejectEmpty(string str, string message)
        {
            if (string.IsNullOrEmpty(str))
            {
                throw new EvolutionException(message);
            }
        }

        /// <summary>
        /// Tests whether a collection object is empty, and raises an ex if this is the case.
        /// </summary>
        /// <param name="collection">The generic collection.</param>
        /// <param name="message">The message.</param>
        internal static void RejectEmpty(System.Collections.CollectionBase collection, string message)
        {
            // A null collection throws NullReferenceException rather than the given message.
            if (collection.Count == 0)
            {
                throw new EvolutionException(message);
            }
        }

        ///<summary>
        /// Tests whether a bool is false, and raises an ex with the specified message if it is.
        /// </summary>
        /// <param name="value">The boolean value.</param>
        /// <param name="message">The message.</param>
        /// <exception cref="EvolutionException"></exception>
        internal static void RejectFalse(bool value, string message)
        {
            if (!value)
            {
                throw new EvolutionException(message);
            }
        }

        /// <summary>
        /// Tests whether a bool is true, and raises an ex with the specified message if it is.
        /// </summary>
        /// <param name="value">The boolean value.</param>
        /// <param name="message">The message.</param>
        /// <exception cref="EvolutionException"></exception>
        internal static void RejectTrue(bool value, string message)
        {
            RejectFalse(!value, message);
        }

        /// <summary>
        /// Tests whether a string is empty and raises an ex with a standardised message in the event that is is.
        /// </summary>
        /// <param name="str">The string to test.</param>
        /// <param name="recordName">Name of the record.</param>
        /// <param name="fieldName">Name of the field.</param>
        internal static void TestEmpty(string str, string recordName, string fieldName)
        {
            // Null and empty strings both fail.
            RejectEmpty(str, string.Format("A {0} record requires a value for the {1} property", recordName, fieldName));
        }

        /// <summary>
        /// Tests whether an int is less than 1, and raises an ex if it is.
        /// </summary>
        /// <param name="i">The integer to test.</param>
        /// <param name="message">The message.</param>
        internal static void TestEmpty(int i, string message)
        {
            // Zero and negatives both count as empty.
            if (i < 1)
            {
                throw new EvolutionException(message);
            }
        }

        /// <summary>
        /// Tests whether the type of an object not equals another.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="value">The value.</param>
        internal static void TestType(System.Type type, object value)
        {
            // value must not be null, because its type name is read to build the message.
            TestType(type, value, string.Format(
                "Expected object of type '{0}' but found object of type '{1}' instead.",
                type.Name,
                value.GetType().Name));
        }

        /// <summary>
        /// Tests whether the type of an object not equals another.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="value">The value.</param>
        internal static void TestType(System.Type type, object value, string message)
        {
            // Exact type match only; a subclass fails.
            if (!type.Equals(value.GetType()))
            {
                throw new EvolutionException(message);
            }
        }


        /// <summary>
        /// Used to test a value against a value range.
        /// </summary>
        /// <param name="value">The value to test.</param>
        /// <param name="minValue">The minimum acceptible value.</param>
        /// <param name="maxValue">The maximum acceptible value.</param>
        /// <param name="valueDescription">A description for the value to be used if the value fails the test.</param>
        protected static void TestRange(double value, double minValue, double maxValue, string valueDescription)
        {
            // Both bounds are inclusive; e.g. range 0 - 100 accepts 0 and 100.
            if (value < minValue || value > maxValue)
            {
                throw new EvolutionException("'{0}' is outside the acceptable range for {1}, which accepts values: {2} - {3}.",
                    value, valueDescription, minValue, maxValue);
            }
        }

        #endregion
    }
}
