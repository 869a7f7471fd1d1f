/*
 * Represents one allocation of an amount against a debit or credit transaction, holding either the
 * transaction object or only its ID, plus an optional balancing transaction. When only IDs are
 * known, the Transaction and BalancingTransaction getters resolve the object lazily, first from
 * sibling entries in the owning AllocationCollection, then from that collection's removed entries,
 * then by loading from the database according to the owner's module, and cache the result. The
 * collection must therefore be attached through setCollection before those getters are used.
 * AllocateOrder allocates a transaction against others on the same account and order number.
 */
using System;
using System.Data;
using System.Collections.Generic;
using SyreTra.Internal.Database;

namespace SyreTra
{
  public class AllocationEntry
  {
    /// <summary>
    /// Cached transaction objects; when set, their IDs take precedence over the stored ID fields
    /// below.
    /// </summary>
    DrCrTransaction transaction;
    DrCrTransaction balancingTransaction;
    double amount = 0;
    double foreignAmount = 0;
    long transactionID;
    long balancingTransactionID;
    DateTime date;
		string balancingReference;
		string balancingDescription;
		/// <summary>
		/// The owning collection, searched by the lazy getters and used for its owner's module when
		/// loading from the database.
		/// </summary>
		internal AllocationCollection collection = null;
    bool permitRemove = true;

    public AllocationEntry()
    {
    }

    /// <summary>
    /// Only posted transactions (non-zero ID) with a positive amount can be allocated; zero and
    /// negative amounts are refused.
    /// </summary>
    internal AllocationEntry(DrCrTransaction transaction, double amount)
    {
      //check that the transaction ID is not 0:
      if (transaction.ID == 0)
        throw new EvolutionException("An unposted transaction cannot be allocated.");
      
      this.transaction = transaction;

      //check if the Amount is 0 or less
      if (amount <= 0.00)
        throw new EvolutionException("Allocation values must be positive.");

      //get the foreign amount
      if (transaction.IsForeignTransaction)
      {
        ForeignAmount = amount;
        Amount = transaction.ExchangeRate * amount;  
      }
      else
      {
        Amount = amount;
      }

      // The ID is copied into the field as well, since sibling lookups compare the transactionID
      // field rather than the property.
      transactionID = transaction.ID;
      date = transaction.Date;
    }

    /// <summary>
    /// Builds an entry from an ID alone; the transaction object is resolved later by the
    /// Transaction getter.
    /// </summary>
    internal AllocationEntry(long transactionID, double amount, DateTime date)
    {
      this.transactionID = transactionID;
      this.Amount = amount;
      this.date = date;
    }

		internal AllocationEntry(long transactionID, double amount, double foreignAmount, DateTime date)
		{
			this.transactionID = transactionID;
			this.Amount = amount;
			this.ForeignAmount = foreignAmount;
			this.date = date;
		}

		internal AllocationEntry(long transactionID, double amount, DateTime date, double foreignAmount, int balancingTransactionID)
		{
			this.transactionID = transactionID;
			this.Amount = amount;
			this.date = date;
			// Here the foreign amount is written to the field, so it is stored as given without
			// the rounding the ForeignAmount setter applies.
			this.foreignAmount = foreignAmount;
			this.balancingTransactionID = balancingTransactionID;
		}

    internal void setCollection(AllocationCollection collection)
    {
      this.collection = collection;
    }

    public long TransactionID
    {
      get
      {
        // A held transaction object wins over the stored ID.
        if (this.transaction != null)
        {
          return this.transaction.ID;
        }
        else
        {
          return this.transactionID;
        }
      }
			internal set
			{
				transactionID = value;
			}
    }

    public long BalancingTransactionID
    {
      get
      {
 				if (this.balancingTransaction != null)
					return this.balancingTransaction.ID;
        else
          return this.balancingTransactionID;
      }
			internal set
      {
        balancingTransactionID = value;
      }
    }

    public DrCrTransaction Transaction
    {
      get
      {
        if (transaction == null)
        {
          // With no object and no positive ID there is nothing to resolve, so access throws.
          if (transactionID < 1)
            throw new EvolutionException("Allocation record's transaction cannot be accessed since it is null and the transaction ID is not set.");
          //when we dont have it, we will try to retrieve it from our collection.
          foreach (AllocationEntry entry in this.collection)
          {
						// The entry skips itself and stops at the first sibling with the same ID,
						// even if that sibling holds no object, in which case the search moves on
						// to the removed entries.
						if (!object.ReferenceEquals(entry, this) && (entry.transactionID == transactionID))
						{
							if (entry.transaction == null)
								break;
							transaction = entry.transaction;
							break;
						}
					}

          if (transaction == null)
          {
            //loop through our removed allocations:
            foreach (AllocationEntry removedEntry in this.collection.removedAllocs)
            {
              if (!object.ReferenceEquals(removedEntry, this) && (removedEntry.transactionID == transactionID))
              {
                if (removedEntry.transaction == null)
                  break;
                transaction = removedEntry.transaction;
                break;
              }
            }
          }

          //if we STILL DONT find it, then we retrieve it from the database (only applies for existing allocations)
          if (transaction == null)
          {
            // Only AR and AP are loaded from the database; for any other module the transaction
            // stays null and null is returned.
            switch (collection.owner.Module)
            {
              case Module.AR:
                transaction = new CustomerTransaction(this.transactionID);
                break;
              case Module.AP:
                transaction = new SupplierTransaction(this.transactionID);
                break;
            }
          }
        }

        return transaction;
      }
			internal set
			{
				transaction = value;
			}
    }

    public DrCrTransaction BalancingTransaction
    {
      get
      {
        // Resolution runs only when a positive balancing ID is set; otherwise the getter simply
        // returns whatever object is held, possibly null.
        if (this.balancingTransaction == null && this.balancingTransactionID > 0)
        {
          //when we dont have it, we will try to retrieve it from our collection.
          foreach (AllocationEntry entry in this.collection)
          {
						// The balancing transaction is looked for as the primary transaction of
						// another entry, by matching that entry's transactionID with this entry's
						// balancing ID.
						if (!object.ReferenceEquals(entry, this) && (entry.transactionID == balancingTransactionID))
						{
							if (entry.transaction == null)
								break;
							balancingTransaction = entry.transaction;
							break;
						}
					}

          if (this.balancingTransaction == null)
          {
            //loop through our removed allocations:
            foreach (AllocationEntry removedEntry in this.collection.removedAllocs)
            {
              if (!object.ReferenceEquals(removedEntry, this) && (removedEntry.transactionID == balancingTransactionID))
              {
                if (removedEntry.transaction == null)
                  break;
                balancingTransaction = removedEntry.transaction;
                break;
              }
            }
          }

          //if we STILL DONT find it, then we retrieve it from the database (only applies for existing allocations)
          if (balancingTransaction == null)
          {
            switch (this.collection.owner.Module)
            {
              case Module.AR:
                this.balancingTransaction = new CustomerTransaction(this.balancingTransactionID);
                break;
              case Module.AP:
                this.balancingTransaction = new SupplierTransaction(this.balancingTransactionID);
                break;
            }
          }
        }

        return balancingTransaction;
      }
			internal set
			{
				balancingTransaction = value;
			}
    }

    public double Amount
    {
      get { return amount; }
			internal set
			{
				// Both amounts are currency-rounded on assignment, so the stored values may differ
				// slightly from what was passed in.
				amount = Utils.CurrencyRound(value);
			}
		}

    public double ForeignAmount
    {
      get { return foreignAmount; }
			internal set
			{
				foreignAmount = Utils.CurrencyRound(value);
			}
    }

    public DateTime Date
    {
      get { return date; }
      internal set { date = value; }
    }

    public bool AllowRemove
    {
      get
      {
        // Defaults to true; only internal code can clear it.
        return this.permitRemove;
      }
	  internal set
	  {
        this.permitRemove = value;
      }
    }

    public string BalancingReference
    {
      get 
      {
        // Reading this can trigger the lazy lookup, including a database load; once a balancing
        // transaction resolves, its reference replaces the locally stored one.
        if (BalancingTransaction != null)
          return this.BalancingTransaction.Reference;
        return this.balancingReference;  
      }
      set
      {
        // The local reference can only be set while no balancing transaction resolves; after that
        // the value comes from the transaction and changes are refused.
        if (BalancingTransaction != null)
          throw new EvolutionException("The balancing transaction reference of an existing allocation cannot be altered.");
        this.balancingReference = value;
      }
    }

    public string BalancingDescription
    {
      get 
      {
        // Follows the same rule as BalancingReference: the resolved transaction's description
        // wins, and setting it is then refused.
        if (BalancingTransaction != null)
          return this.BalancingTransaction.Description;
        return this.balancingDescription;
      }
      set
      {
        if (BalancingTransaction != null)
          throw new EvolutionException("The balancing transaction description of an existing allocation cannot be altered.");
        this.balancingDescription = value;
      }
    }

    static string EscapeSql(string value)
    {
      return value == null ? null : value.Replace("'", "''");
    }

    public static void AllocateOrder(DrCrTransaction transaction)
    {
      DrCrTransaction order = null;
      Module mod = transaction.Module;
      string criteria = String.Format("Order_No = '{0}'", EscapeSql(transaction.OrderNo));
      // Nothing is allocated when the transaction has no outstanding amount; with a positive
      // balance only rows with a non-zero outstanding amount are listed, while a negative balance
      // lists every row with the order number.
      if (transaction.Outstanding == 0)
        return;
      else if (transaction.Outstanding > 0)
        criteria = criteria + " and Outstanding " + " <> 0";

      // Only AR lists customer transactions; every other module lists supplier transactions on the
      // same account.
      DataTable dt = mod == Module.AR ? CustomerTransaction.List(transaction.Account, criteria) : SupplierTransaction.List(transaction.Account, criteria);

      if (dt.Rows.Count > 0)
      {
        foreach (DataRow dr in dt.Rows)
        {
			// Allocation stops early once the transaction's outstanding amount reads 0.
			if (transaction.Outstanding == 0)
			{
				break;
			}

          // Skips the transaction's own row; the Autoidx column must come back as a 64-bit integer
          // for this unboxing cast.
          if ((long)dr["Autoidx"] == transaction.ID)
            continue;

          switch (mod)
          {
						case Module.AR:
							order = new CustomerTransaction((long)dr["Autoidx"]);
							break;
						case Module.AP:
							order = new SupplierTransaction((long)dr["Autoidx"]);
							break;
          }
        
          if (order != null)
            transaction.Allocations.Add(order);
        }
        // The allocations are saved once, after the loop, and only when the query returned rows.
        transaction.Allocations.Save();
      }
    }
  }
}
