/*
 * Represents one settlement between a ledger transaction and another transaction on the same
 * account: the other side (held as an object or only as an ID), the home-currency amount, the
 * foreign amount, the date, and an optional balancing transaction that carries an exchange
 * difference. Each entry belongs to an AllocationCollection, which it uses to resolve its
 * transaction objects lazily. It first reuses objects already held by sibling entries or by
 * entries awaiting removal, and only then builds a customer or supplier transaction from the
 * stored ID. AllocateOrder settles a transaction against open items that share its order number,
 * adding them to its collection and saving once.
 */
using System.Data;
using System;
using System.ComponentModel;

namespace SyreTra
{
	public class AllocationEntry
	{
		/// <summary>
		/// Either the object or the ID may be set; the ID getters prefer the object's live ID when
		/// it is present.
		/// </summary>
		private DrCrTransaction transaction;
		private DrCrTransaction balancingTransaction;
		private double amount;
		private double foreignAmount;
		private long transactionID;
		private long balancingTransactionID;
		private DateTime date;
		private string balancingReference;
		private string balancingDescription;
		/// <summary>
		/// Defaults to true, so entries may be removed unless the loader or the save path locks
		/// them.
		/// </summary>
		private bool permitRemove = true;

		/// <summary>
		/// Set by setCollection when the entry is added to a collection; the Transaction and
		/// BalancingTransaction getters need it to search siblings and to read the owner's module.
		/// </summary>
		internal AllocationCollection collection = null;

		public AllocationEntry()
		{
		}

		/// <summary>
		/// Lists the owner's account transactions that carry the same order number and adds each
		/// one through Allocations.Add. Each add settles the smaller of the two outstanding values,
		/// and the loop stops once the owner is fully settled. All the adds are then written in a
		/// single Save.
		/// </summary>
		public static void AllocateOrder(DrCrTransaction transaction)
		{
			DrCrTransaction extran = null;
			Module module = transaction.Module;
			string orderNo = Convert.ToString(transaction.OrderNo) ?? String.Empty;
			// Doubling any single quote keeps an order number such as O'B inside the SQL string
			// literal.
			string crit = String.Format("Order_No = '{0}'", orderNo.Replace("'", "''"));

			// A fully settled transaction has nothing left to allocate, so no query is run.
			if (transaction.Outstanding == 0) return;
			else if (transaction.Outstanding > 0) crit += " and Outstanding < 0";

			DataTable tbl = module == Module.AR 
				? CustomerTransaction.List(transaction.Account, crit)
				: SupplierTransaction.List(transaction.Account, crit);
	
			if (tbl.Rows.Count > 0)
			{
				foreach (DataRow dr in tbl.Rows)
				{
					// Allocations.Add reduces the owner's Outstanding immediately, so this check
					// ends the loop as soon as earlier rows have consumed the whole balance.
					if (transaction.Outstanding == 0)
					{
						break;
					}
					// The transaction's own row can match too; it is skipped.
					if ((long) dr["Autoidx"] == transaction.ID)
						continue;
					// For modules other than AR and AP, extran stays null and the row is skipped.
					switch (module)
					{
						case Module.AR:
							extran = new CustomerTransaction((long) dr["Autoidx"]);
							break;
						case Module.AP:
							extran = new SupplierTransaction((long) dr["Autoidx"]);
							break;
					}
					if (extran != null)
						transaction.Allocations.Add(extran);
				}
				// Runs once after the loop, so all matches are saved inside the one database
				// transaction that Save opens.
				transaction.Allocations.Save();
			}
		}

		/// <summary>
		/// For a foreign transaction the given amount is in the foreign currency, and the home
		/// amount is derived from the transaction's rate: 100 at a rate of 12.5 gives ForeignAmount
		/// 100 and Amount 1250. The transaction must already be posted (non-zero ID) and the amount
		/// must be positive.
		/// </summary>
		internal AllocationEntry(DrCrTransaction transaction, double amount)
		{
			if (transaction.ID == 0)
				throw new EvolutionException("An unposted transaction cannot be allocated.");

			this.transaction = transaction;

			if (amount <= 0)
				throw new EvolutionException("Allocation values must be positive.");

			if (transaction.IsForeignTransaction)
			{
				ForeignAmount = amount;
				Amount = transaction.ExchangeRate * amount;
			}
			else
				Amount = amount;

			transactionID = transaction.ID;
			date = transaction.Date;
		}

		/// <summary>
		/// Used when parsing stored allocation strings: the foreign amount and balancing ID start
		/// at zero and are filled in afterwards if the string has F and L parts.
		/// </summary>
		internal AllocationEntry(long transactionID, double amount, DateTime date): this(transactionID, amount, date, 0, 0)
		{
		}

		internal AllocationEntry(long transactionID, double amount, double foreignAmount, DateTime date)
		{
			this.transactionID = transactionID;
			Amount = amount;
			ForeignAmount = foreignAmount;
			this.date = date;
		}
		/// <summary>
		/// Unlike the other constructors, this one writes foreignAmount directly and so skips the
		/// CurrencyRound applied by the ForeignAmount setter.
		/// </summary>
		internal AllocationEntry(long transactionID, double amount, DateTime date, double foreignAmount, int balancingTransactionID)
		{
			this.transactionID = transactionID;
			Amount = amount;
			this.date = date;
			this.foreignAmount = foreignAmount;
			this.balancingTransactionID = balancingTransactionID;
		}

		internal void setCollection(AllocationCollection collection)
		{
			this.collection = collection;
		}

		public long TransactionID
		{
			get {return transaction != null ? transaction.ID : transactionID;}
			internal set {transactionID = value;}
		}

		public long BalancingTransactionID
		{
			get
			{
				return balancingTransaction != null
					? balancingTransaction.ID
					: balancingTransactionID;
			}
			internal set {balancingTransactionID = value;}
		}

		/// <summary>
		/// Resolves and caches the other transaction. It throws when neither the object nor a
		/// positive ID is available, then looks for a sibling entry (or a removed one) with the
		/// same ID that already holds the object, and finally creates a Customer or Supplier
		/// transaction according to the owner's module.
		/// </summary>
		public DrCrTransaction Transaction
		{
			get
			{
				if (transaction == null)
				{
					if (transactionID < 1)
						throw new EvolutionException("Allocation record's transaction cannot be accessed since it is null and the transaction ID is not set.");
					//  Investigate possibility that the transaction was newly allocated and saved already.
					foreach (AllocationEntry al in collection)
					{
						// The cast to object makes == a reference comparison, so the entry skips
						// itself rather than matching its own ID.
						if ((System.Object) al == this)
						{
						} // == compare ref.
						else if (al.transactionID == transactionID)
						{
							if (al.transaction != null) transaction = al.transaction;
							break;
						}
					}
					if (transaction == null)
						//  allocation removed but collection save not yet performed
						foreach (AllocationEntry al in collection.removedAllocs)
						{
							if ((System.Object) al == this)
							{
							} // == compare ref.
							else if (al.transactionID == transactionID)
							{
								if (al.transaction != null) transaction = al.transaction;
								break;
							}
						}
					if (transaction == null)
					{
						switch (collection.owner.Module)
						{
							case Module.AR:
								transaction = new CustomerTransaction(transactionID);
								break;
							case Module.AP:
								transaction = new SupplierTransaction(transactionID);
								break;
						}
					}
				}
				return transaction;
			}
			internal set {transaction = value;}
		}

		public DrCrTransaction BalancingTransaction
		{
			get
			{
				// Only an ID above zero triggers a lookup; an entry without a balancing link
				// simply returns null.
				if (balancingTransaction == null && balancingTransactionID > 0)
				{
					//  Investigate possibility that the transaction was newly allocated and saved already.
					foreach (AllocationEntry al in collection)
					{
						if ((System.Object) al == this)
						{
						} // == compare ref.
						else if (al.transactionID == balancingTransactionID)
						{
							if (al.transaction != null)
								balancingTransaction = al.transaction;
							break;
						}
					}
					if (balancingTransaction == null)
						//  allocation removed but collection save not yet performed
						foreach (AllocationEntry al in collection.removedAllocs)
						{
							if ((System.Object) al == this)
							{
							} // == compare ref.
							else if (al.transactionID == balancingTransactionID)
							{
								if (al.transaction != null)
									balancingTransaction = al.transaction;
								break;
							}
						}
					if (balancingTransaction == null)
					{
						switch (collection.owner.Module)
						{
							case Module.AR:
								balancingTransaction = new CustomerTransaction(balancingTransactionID);
								break;
							case Module.AP:
								balancingTransaction = new SupplierTransaction(balancingTransactionID);
								break;
						}
					}
				}
				return balancingTransaction;
			}
			internal set {balancingTransaction = value;}
		}
		public double Amount
		{
			get {return amount;}
			// Every stored amount passes through CurrencyRound, so the totals and equality checks
			// elsewhere compare rounded values.
			internal set {amount = Utils.CurrencyRound(value);}
		}

		public double ForeignAmount
		{
			get {return foreignAmount;}
			internal set {foreignAmount = Utils.CurrencyRound(value);}
		}

		public DateTime Date
		{
			get {return date;}
			internal set {date = value;}
		}

		public bool AllowRemove
		{
			get { return permitRemove; }
			internal set { permitRemove = value; }
		}

		/// <summary>
		/// The pending reference is used only until a balancing transaction exists;
		/// createBalancingTran copies it onto the new exchange transaction, and after that the
		/// value is fixed.
		/// </summary>
		public string BalancingReference
		{
			get { return BalancingTransaction != null ? BalancingTransaction.Reference : balancingReference; }
			set
			{
				if (BalancingTransaction != null)
					throw new EvolutionException("The balancing transaction reference of an existing allocation cannot be altered.");
				balancingReference = value;
			}
		}

		public string BalancingDescription
		{
			get { return BalancingTransaction != null ? BalancingTransaction.Description : balancingDescription; }
			set
			{
				if (BalancingTransaction != null)
					throw new EvolutionException("The balancing transaction description of an existing allocation cannot be altered.");
				balancingDescription = value;
			}
		}
	}
}
