/*
 * Holds the general-ledger split lines of one batch detail line and keeps them in step with the
 * database. Lines arrive either from the constructor, which loads the rows that match the batch ID
 * and the detail's permanent line ID, or from the public Add overloads, which check the codes,
 * turn the amount into an exclusive value using the detail's tax mode and rate, and pass the new
 * line through SetDefaults. Every addition and removal raises CollectionChanged after the inner
 * list has changed. Removed lines that already have an ID wait in deletedItems until Save, which
 * first saves the remaining lines and then deletes the removed ones.
 */
using System;
using System.Data;

using SyreTra.Internal.Database;

namespace SyreTra
{
	/// <summary>
	/// AutoDual exposes a class interface to COM clients, so the public members here form part of
	/// that interface.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class BatchContraSplitCollection : System.Collections.CollectionBase
	{
		private BatchBase batchOwner;
		private BatchDetail detailOwner;
		/// <summary>
		/// Holds removed lines that have an ID above zero until Save or Delete deletes them for
		/// good.
		/// </summary>
		private System.Collections.ArrayList deletedItems = new System.Collections.ArrayList();

		public delegate void BatchContraSplitChangedEventHandler(System.Object sender, BatchContraSplitCollectionChangedEventArgs e);

		public event BatchContraSplitChangedEventHandler CollectionChanged;

		/// <summary>
		/// Raises the event only when a handler is attached; callers run it after InnerList has
		/// changed, so handlers see the updated collection.
		/// </summary>
		public void OnCollectionChanged(BatchContraSplitCollectionChangedEventArgs e)
		{
			if (CollectionChanged != null)
				CollectionChanged(this, e);
		}

		internal BatchContraSplitCollection()
		{
		}

		internal BatchContraSplitCollection(BatchDetail batchDetail)
		{
			detailOwner = batchDetail;
			// The batch owner always comes from the detail, so the two owner fields stay in step.
			batchOwner = batchDetail.ReturnOwner();

			// A detail with ID 0 has never been stored, so it starts with no split lines and
			// nothing is loaded.
			if (detailOwner.ID != 0)
			{
				loadContraSplit();
			}
		}

		public class BatchContraSplitCollectionChangedEventArgs : System.EventArgs
		{
			public BatchContraSplit ContraSplitRecord;
			public BatchContraSplitChangeAction Action;

			public BatchContraSplitCollectionChangedEventArgs(BatchContraSplit contraSplitRecord, BatchContraSplitChangeAction action)
			{
				this.ContraSplitRecord = contraSplitRecord;
				this.Action = action;
			}
		}

		public enum BatchContraSplitChangeAction
		{
			Added,
			Deleted
		}

		/// <summary>
		/// The setter validates and owns the new line like Add, queues a replaced saved line for
		/// deletion like Remove, and raises CollectionChanged for both.
		/// </summary>
		public BatchContraSplit this[int index]
		{
			get
			{
				return (BatchContraSplit)InnerList[index];
			}
			set
			{
				RecordBase.RejectNull(value, "Null contra split reference passed to batch contra split collection indexer.");
				Validate(value);
				BatchContraSplit oldRecord = (BatchContraSplit)InnerList[index];
				InnerList[index] = value;
				if (oldRecord.ID > 0 && oldRecord != value)
					deletedItems.Add(oldRecord);
				OnCollectionChanged(new BatchContraSplitCollectionChangedEventArgs(oldRecord, BatchContraSplitChangeAction.Deleted));
				OnCollectionChanged(new BatchContraSplitCollectionChangedEventArgs(value, BatchContraSplitChangeAction.Added));
			}
		}

		/// <summary>
		/// Adds up AmountExclusive over every line, so an empty collection gives 0; the totals
		/// below use the same loop for their own field.
		/// </summary>
		public double TotalAmountExclusive
		{
			get
			{
				double ret = 0;

				foreach (BatchContraSplit batchContraSplit in this)
				{
					ret += batchContraSplit.AmountExclusive;
				}

				return ret;
			}
		}

		public double TotalAmountExclusiveForeign
		{
			get
			{
				double ret = 0;

				foreach (BatchContraSplit batchContraSplit in this)
				{
					ret += batchContraSplit.AmountExclusiveForeign;
				}

				return ret;
			}
		}

		public double TotalAmountInclusive
		{
			get
			{
				double ret = 0;

				foreach (BatchContraSplit batchContraSplit in this)
				{
					ret += batchContraSplit.AmountInclusive;
				}

				return ret;
			}
		}
		public double TotalAmountInclusiveForeign
		{
			get
			{
				double ret = 0;

				foreach (BatchContraSplit batchContraSplit in this)
				{
					ret += batchContraSplit.AmountInclusiveForeign;
				}

				return ret;
			}
		}
		public double TotalAmountTax
		{
			get
			{
				double ret = 0;

				foreach (BatchContraSplit batchContraSplit in this)
				{
					ret += batchContraSplit.TaxAmount;
				}

				return ret;
			}
		}

		public double TotalAmountTaxForeign
		{
			get
			{
				double ret = 0;

				foreach (BatchContraSplit batchContraSplit in this)
				{
					ret += batchContraSplit.TaxAmountForeign;
				}

				return ret;
			}
		}

		private void loadContraSplit()
		{
			try
			{
				InnerList.Clear();

				// Builds the filter from the batch ID and the detail's permanent line ID, so it
				// picks only the splits that belong to this one detail line.
				DataTable dataTable = DBARAPBatchContraSplit.List(string.Empty, string.Format("{0} = {1} and {2} = {3}", "iBatchID", this.batchOwner.ID, "iLinePermID", this.detailOwner.PermanentLineID), "idARAPBatchContraSplit");
				for (int i = 0; i < dataTable.Rows.Count; i++)
				{
					// The key column is unboxed straight to int, so the column must hold an int.
					int batchContraSplitKey =  (int)dataTable.Rows[i]["idARAPBatchContraSplit"];
					BatchContraSplit batchContraSplit = new BatchContraSplit(batchContraSplitKey);
					batchContraSplit.IsLoading = true;
					// The argument is a BatchContraSplit, so this calls the private Add, which
					// sets the owner, checks AllowGLContraSplit and raises Added while IsLoading
					// is true.
					this.Add(batchContraSplit);
					batchContraSplit.IsLoading = false;
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
			}
		}

		/// <summary>
		/// Repoints both owner fields and every held line at the new detail, so later Add, tax and
		/// load calls use that detail.
		/// </summary>
		internal void updateOwner(BatchDetail newOwner)
		{
			detailOwner = newOwner;
			batchOwner = newOwner.ReturnOwner();

			foreach (BatchContraSplit bcs in InnerList)
			{
				bcs.SetOwner(newOwner);
			}
		}

		/// <summary>
		/// Adds an existing record after a null check; SetDefaults does the owner assignment,
		/// validation and insertion.
		/// </summary>
		private void Add(BatchContraSplit contraSplitRecord)
		{
			RecordBase.RejectNull(contraSplitRecord, "Null contra split reference passed to batch contra split collection Add method.");
			SetDefaults(contraSplitRecord);
			
		}

		/// <summary>
		/// Empty strings for tax type and project mean no tax rate and no project.
		/// </summary>
		public void Add(string glAccount, string description, double amount)
		{
            Add(glAccount, description, amount, string.Empty, string.Empty);
        }

        public void Add(string glAccount, string description, double amount, string taxType)
        {
            Add(glAccount, description, amount, taxType, string.Empty);
        }

        /// <summary>
        /// Stops the add when the detail is unsaved and has no tax mode yet, because CalcExclAmount
        /// depends on that mode.
        /// </summary>
        public void Add(string glAccount, string description, double amount, string taxType, string project)
        {
			// You are not allowed to request a tax rate on a contra line unless you have loaded the amount exlusive or inclusive amount first.
			if (!detailOwner.IsSaved && !detailOwner.IsTaxModeSet)
                throw new EvolutionException("Batch detail amount (Excl or Incl) has to be specified before adding a contra split line.");
				
			// The flag only ever goes from false to true: it becomes true when a tax type is given
			// and never resets here.
			detailOwner.IsTaxOnContraSplit = detailOwner.IsTaxOnContraSplit == false ? !string.IsNullOrEmpty(taxType) : detailOwner.IsTaxOnContraSplit;

			// Do extra validations for payment split request.
            ValidateArgs(glAccount, description, taxType, project);

			// Create a new contra split item
            BatchContraSplit newBatchContraSplit = new BatchContraSplit
            {
                GLAccount = new GLAccount(glAccount),
                Description = description,
                AmountExclusive = CalcExclAmount(amount, taxType),
                TaxType = !string.IsNullOrEmpty(taxType) ? new TaxRate(taxType) : null,

                Project = !string.IsNullOrEmpty(project) ? new Project(project) : null
            };

			// When any split carries tax, the detail's line amounts are recalculated after the new
			// line has been added.
			SetDefaults(newBatchContraSplit);

            // The tax change on a contra split, changes tax on all detail lines, so update details
            if (detailOwner.IsTaxOnContraSplit)
                detailOwner.RecalculateLineAmounts();
        }

		/// <summary>
		/// A line with an ID of zero or less was never stored, so it is dropped outright; stored
		/// lines are kept for DeleteFinal on the next Save.
		/// </summary>
		public void Remove(BatchContraSplit contraSplitRecord)
		{
			RecordBase.RejectNull(contraSplitRecord, "Null contra split reference passed to batch contra split collection Remove method.");
			InnerList.Remove(contraSplitRecord);
			if (contraSplitRecord.ID > 0)
				deletedItems.Add(contraSplitRecord);
			
			OnCollectionChanged(new BatchContraSplitCollectionChangedEventArgs(contraSplitRecord, BatchContraSplitChangeAction.Deleted));
		}

		public void RemoveAt(int index)
		{
			this.Remove(this[index]);
		}

		/// <summary>
		/// Lines still held are saved before the removed ones are deleted; clearing deletedItems
		/// afterwards means a second Save does not delete them again.
		/// </summary>
		internal void Save()
		{
			foreach (BatchContraSplit bcs in InnerList)
			{
				bcs.Save();
			}

			foreach (BatchContraSplit bcs in deletedItems)
			{
				bcs.DeleteFinal();
			}
			
			deletedItems.Clear();
		}

		/// <summary>
		/// Calls Delete on every line still held and DeleteFinal on every removed line waiting in
		/// deletedItems, then empties both lists.
		/// </summary>
		internal void Delete()
		{
			foreach (BatchContraSplit bcs in InnerList)
			{
				bcs.Delete();
			}
			foreach (BatchContraSplit bcs in deletedItems)
			{
				bcs.DeleteFinal();
			}
			InnerList.Clear();
			deletedItems.Clear();
		}

        /// <summary>
        /// Validates the passed GL Account, Tax Rate and Project code. If any parameters are not found, then an exception is thrown.
        /// </summary>
        /// <param name="glAccount">GL Account code.</param>
        /// <param name="taxRate">Tax type code.</param>
        /// <param name="project">Project code.</param>
		private static void ValidateArgs(string glAccount, string description, string taxRate, string project)
		{
			// Validate GL Account
			if (!ObjectTypeExists(glAccount, typeof(GLAccount)) && !string.IsNullOrEmpty(glAccount))
				throw new EvolutionException(string.Format("GL Account '{0}' not found", glAccount));

			// Validate Tax Rate
			if (!ObjectTypeExists(taxRate, typeof(TaxRate)) && !string.IsNullOrEmpty(taxRate))
				throw new EvolutionException(string.Format("Tax Rate '{0}' not found", taxRate));

			// Validate Project
			if (!ObjectTypeExists(project, typeof(Project)) && !string.IsNullOrEmpty(project))
				throw new EvolutionException(string.Format("Project '{0}' not found", project));

			// Validate GL Account
			if (string.IsNullOrEmpty(glAccount))
				throw new EvolutionException(string.Format("No GL Account code specified", glAccount));

			// Validate description
			if (string.IsNullOrEmpty(description))
				throw new EvolutionException(string.Format("No line description specified", glAccount));
		}

		/// <summary>
		/// Validate runs first, so a rejected record throws before it enters InnerList or raises
		/// Added.
		/// </summary>
		private void SetDefaults(BatchContraSplit contraSplitRecord)
		{
			Validate(contraSplitRecord);
			
			InnerList.Add(contraSplitRecord);
			OnCollectionChanged(new BatchContraSplitCollectionChangedEventArgs(contraSplitRecord, BatchContraSplitChangeAction.Added));
		}

		/// <summary>
		/// The owner is set before the batch check, so a record that gets rejected still points at
		/// this detail; with no batch owner, the check is skipped.
		/// </summary>
		private void Validate(BatchContraSplit contraSplitRecord)
		{
			contraSplitRecord.SetOwner(this.detailOwner);

			BatchBase obatchOwner = this.detailOwner.ReturnOwner();
			if (obatchOwner != null)
			{
				// we do not want a GL contra split in the batch
				if (obatchOwner.AllowGLContraSplit == false)
					throw new EvolutionException(string.Format("Adding a GL contra split to this batch is not permitted. Batch properties : AllowGLContraSplit = '{0}'.", obatchOwner.AllowGLContraSplit));
			}
		}
		
		/// <summary>
		/// Returns the exclusive amount of a decimal amount.
		/// </summary>
		/// <param name="amount">The inclusive amount</param>
		/// <param name="taxRate">The tax type (i.e. S)</param>
		/// <returns></returns>
		private double CalcExclAmount(double amount, string taxRate)
		{
            // With no tax type given, the detail's own tax code is used when it has one.
            string _taxRate;
            if (string.IsNullOrEmpty(taxRate) && detailOwner.TaxType != null)
                _taxRate = detailOwner.TaxType.Code;
            else
                _taxRate = taxRate;

			// A code that FindByCode cannot find gives no TaxRate, so the rate is 0 and an
			// inclusive amount stays unchanged.
			TaxRate oTaxRate = TaxRate.FindByCode(_taxRate) != -1 ? new TaxRate(_taxRate) : null;
			double nRate = oTaxRate != null ? oTaxRate.Rate : 0;

			// Exclusive mode returns the amount as it is. In inclusive mode, 115 at a rate of 15
			// gives 115 / 1.15 = 100, and a rate of exactly 100 returns 0. Any other mode returns
			// 0.
			if (detailOwner.TaxMode == TaxMode.Exclusive)
				return amount;

            else if (detailOwner.TaxMode == TaxMode.Inclusive)
				return nRate == 100 ? 0 : amount / (1 + (nRate / 100));

			else
				return 0;
		}

		/// <summary>
		/// Returns the tax amount of a decimal amount.
		/// </summary>
		/// <param name="amount">The exclusive amount</param>
		/// <param name="taxRate">The tax type (i.e. S)</param>
		/// <returns></returns>
		private double CalcTaxAmount(double amount, string taxRate)
		{
			// Exclusive mode, 100 at 15 gives 15; inclusive mode, 115 at 15 gives 115 - 100 = 15;
			// a rate of 100 in inclusive mode returns the whole amount.
			TaxRate oTaxRate = TaxRate.FindByCode(taxRate) != -1 ? new TaxRate(taxRate) : null;
			double nRate = oTaxRate != null ? oTaxRate.Rate : 0;

			if (detailOwner.TaxMode == TaxMode.Exclusive)
				return amount * (nRate/100);
			
			else if (detailOwner.TaxMode == TaxMode.Inclusive)
				return nRate == 100 ? amount : amount - (amount / (1 + (nRate / 100)));
			
			else 
				return 0;
		}

        /// <summary>
        /// Checks if an object by type and code exists. Returns false when object is not found.
        /// </summary>
        /// <param name="code">The objects code.</param>
        /// <param name="type">The type of object to check. Must be one of <see cref="SyreTra.GLAccount"/>, <see cref="SyreTra.TaxRate"/>, <see cref="SyreTra.Project"/></param>
        /// <returns><b>True</b> if exists, otherwise <b>False</b>.</returns>
        private static bool ObjectTypeExists(string code, Type type)
        {
            // Each FindByCode returns -1 for a missing code; any type other than the three listed
            // returns false.
            if (type == typeof(GLAccount))
                return GLAccount.FindByCode(code) != -1;

            else if (type == typeof(TaxRate))
                return TaxRate.FindByCode(code) != -1;

            else if (type == typeof(Project))
                return Project.FindByCode(code) != -1;

            else 
                return false;
        }

		/// <summary>
		/// The copy uses the parameterless constructor, so it has no owners and no deleted items;
		/// the cloned lines go straight into InnerList, without validation or events.
		/// </summary>
		public object Clone()
		{
			BatchContraSplitCollection ret = new BatchContraSplitCollection();
			foreach (BatchContraSplit bcs in this)
			{
				ret.InnerList.Add(bcs.Clone());
			}
			return ret;
		}
	}
}
