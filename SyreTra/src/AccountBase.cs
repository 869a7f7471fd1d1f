/*
 * Abstract base for ledger accounts that exposes the module, code, description and active flag,
 * and runs save and delete inside a database transaction. The transaction is committed only when
 * this call opened it and rolled back on any exception, which is then rethrown.
 */
using System;
using System.ComponentModel;
using System.Data.SqlTypes;

namespace SyreTra
{
	public abstract class AccountBase : BranchedRecordBase
	{
		public abstract Module Module
		{
			get;
		}

		public abstract string Code
		{
			get;
			set;
		}

		public abstract string Description
		{
			get;
			set;
		}

		public abstract bool Active
		{
			get;
			set;
		}

		protected internal override void OnSave()
		{
			try
			{
				// BeginTran reports whether this call opened the transaction, and the commit below
				// runs only in that case, so an enclosing transaction is left for its owner to
				// commit.
				bool beganTran = DatabaseContext.BeginTran();
				base.OnSave();

				if (beganTran)
					DatabaseContext.CommitTran();
			}
			catch (Exception ex)
			{
				DatabaseContext.RollbackTran();
				throw ex;
			}
		}

		protected internal override void OnDelete()
		{
			try
			{
				bool beganTran = DatabaseContext.BeginTran();
				base.OnDelete();

				if (beganTran)
					DatabaseContext.CommitTran();
			}
			catch (Exception ex)
			{
				DatabaseContext.RollbackTran();
				throw ex;
			}
		}

		public override string ToString()
		{
			// Example: Code "1000" on a subclass named X gives "X: 1000", and a null or empty Code
			// gives "X: (Unknown)".
			return $"{GetType().Name}: {(string.IsNullOrEmpty(Code) ? "(Unknown)" : Code)}";
		}

		internal static bool IsNullOrZero(SqlInt32 value)
		{
			// A database NULL and zero both count, and Value is read only when the value is not
			// null because the || short-circuits.
			return value.IsNull || (value.Value == 0);
		}
	}
}
