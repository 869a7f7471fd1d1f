using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Linq;

using System.Runtime.InteropServices;
using SyreTra.Importing;
using SyreTra.Internal.Database;

namespace SyreTra
{	
	/// <summary>
	/// Inventory database transaction.
	/// </summary>
	/// <example><para>
	/// To add a stock item to the database, simply set any values and call the Save method.
	/// </para>
	/// <para>
	/// <code>
	/// InventoryTransaction tran = new InventoryTransaction();
	/// tran.Date = DateTime.Now;
	/// tran.TransactionCode = new TransactionCode("SIN");
	/// tran.InventoryItem = new InventoryItem("STOCKITEM");
	/// tran.Quantity = 10;
	/// tran.UnitCost = Utils.StockItemUnitCostRounder(42.975);
	/// tran.Warehouse = new Warehouse("WAREHOUSE1");
	/// tran.Post();
	/// </code>
	/// </para></example>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class InventoryTransaction : TransactionBase, ICloneable
	{
		internal PostStTrans		tran;
		internal UserDefinedFieldCollection userFields;
		private Branch				branch;
		private InventoryItem		stockItem;
		private Warehouse			warehouse;
		private WarehouseContext	warehouseContext;
		private TaxRate				taxType;
		private Project				project;
		private InventoryBin		binLocation;
		private JobCard				jobCard;

		private InventoryOperation qtyOp = InventoryOperation.Increase;

		private double				unitCost;
		private double				unitSellingPrice;

		private double				debit;
		private double				credit;
		private double				foreignDebit;
		private double				foreignCredit;

		private double stockValue;

		private bool				postToGL = true;
		private TransactionCodeBase tranCode;
		private GLAccount			ovrDebitAccount;
		private GLAccount			ovrCreditAccount;

		private Lot					lot;

		private double				trueTax;
		private double				trueForeignTax;

		private SalesRepresentative	salesRep;

		private SerialNumberCollection serialNumbers = new SerialNumberCollection();
		private GLTransaction glTran;

		private LotTransaction.MovementParameters lotMovementParams;

		private Unit unit;

		private Currency currency;

		private AttributeTxQuantityGroupCollection attributeTxQuantityGroup;
		private AttributeGroup attributeGroup;
		internal System.Data.SqlTypes.SqlXml xattribute;

		private bool setAttributeQty;

		#region Events
		public event GLPostingEventHandler GLCostVarianceDebitPosting;
		public event GLPostingEventHandler GLCostVarianceCreditPosting;
		#endregion

		// ===================================================================
		//  Class constructors
		// -------------------------------------------------------------------
		/// <summary>
		/// Initializes a new instance of the <see cref="InventoryTransaction"/> class.
		/// </summary>
		public InventoryTransaction()
		{
			this.tran				= new PostStTrans();
			this.userFields			= new UserDefinedFieldCollection();

			tran.UserName			= DatabaseContext.CurrentAgentName;
			tran.UpdateStock		= true;
			tran.UpdateLatestCost	= true;

			tran.ExtOrderNum		=
			tran.Reference2			=
			tran.Order_No			= string.Empty;
			tran.Credit				=
			tran.Tax_Amount			=
			tran.Debit				=
			tran.ForeignCredit		=
			tran.ForeignTax			=
			tran.ForeignDebit		= 0.0;
			tran.ExchangeRate		= 1.0;
			tran.Project			= 0;

			this.ModID				= ModuleID.SADJ;
			this.Date				= DateTime.Today;

			glTran = new GLTransaction();

			lotMovementParams		= new LotTransaction.MovementParameters();

			attributeTxQuantityGroup	= new AttributeTxQuantityGroupCollection(this);
			attributeTxQuantityGroup.Clear();
			setAttributeQty = false;
		}
		
		/// <summary>
		/// Occurs before the SaveOnly process is committed
		/// </summary>
		public event EventHandler BeforePost;


		// ===================================================================
		//  Class methods
		// -------------------------------------------------------------------
		/// <summary>
		/// Validates that the database transaction has been initialized correctly.
		/// </summary>
		/// <returns><see langword="true"/> if the transaction is correctly initialized, otherwise <see langword="false"/>.</returns>
		/// <exception cref="EvolutionException">Transaction is not initialized correctly.</exception>
		public override bool Validate() {
			base.Validate();
			// Compulsory attributes
			if (this.tran.TrCodeID.IsNull) {
				throw new EvolutionException(
					"No transaction code was specified"
				);
			}
		
			if (this.tran.Id.IsNull) {
				throw new EvolutionException(
					"No module ID was specified"
				);
			}
		
			if (this.tran.TxDate.IsNull) {
				throw new EvolutionException(
					"No date was specified"
				);
			}
		
			return true;
		}

		protected void beforePost() {
			if( BeforePost != null ) {
				BeforePost( this, new EventArgs() );
			}
		}

		internal UserDefinedFieldCollection UserFields {
			get { return userFields; }
		}

		protected override bool OnPost() {
			this.Validate();

			TransactionCode transactionCode = (TransactionCode)this.TransactionCode;
			isDebitTrans = transactionCode.IsDebitTrans;

			WarehouseContext warehouseContext;
			if (this.InventoryItem.IsWarehouseTracked)
			{
				// When a cost adjustment runs across all warehouses, the context is looked up by
				// the current WarehouseID and the ID is then re-read from that context. No
				// warehouse is required here, because PostCostAjustmentIteration later visits
				// every other warehouse of the item.
				if (IsCostAdjustmentIteration)
				{
					warehouseContext = stockItem.WarehouseContexts[WarehouseID];
					WarehouseID = warehouseContext.Warehouse.ID;
				}
				else
				{
					RecordBase.RejectNull(
													  this.Warehouse,
													  "No warehouse was specified for inventory item '{0}'",
													  this.InventoryItem.Code);

					// The item indexer is used here, while the iteration branch uses
					// WarehouseContexts directly. Both are keyed by WarehouseID, so Warehouse must
					// already be set.
					warehouseContext = stockItem[WarehouseID];
				}
			}
			else warehouseContext = null;

			tran.cLineUserFields = this.UserFields.ConcatUDFCollection;

			tran.AuditNumber = Defaults.Audit;

			tran.TxBranchID = DatabaseContext._ContextBranch.ID;
			tran.UpdateStCost		= 
			tran.UpdateLatestCost	= true;

			// Inventory Increase = trans in a (costing update?)
			// Inventory Decrease = trans out (takes current latest cost, no update required)
			// Inventory base cost adjustment
			if( qtyOp != InventoryOperation.CostAdjustment) {
				// A negative quantity is stored as its absolute value and the operation is
				// flipped, so -5 on an Increase posts as a Decrease of 5. Everything after this
				// point assumes tran.Quantity is zero or positive.
				if( tran.Quantity < 0 ) {
					tran.Quantity = Math.Abs( tran.Quantity.Value );
					// The flip is symmetric only between Increase and Decrease; CostAdjustment
					// never reaches this branch.
					qtyOp = (qtyOp == InventoryOperation.Decrease) ? 
						InventoryOperation.Increase : InventoryOperation.Decrease;
				}

				// Outgoing stock takes the current cost and leaves the item's standard and latest
				// cost untouched, except for the Rts module, which still updates both.
				if( qtyOp == InventoryOperation.Decrease ) {
					if( ModID == ModuleID.Rts ) {
						tran.UpdateStCost = tran.UpdateLatestCost = true;
					} else {
						tran.UpdateStCost = tran.UpdateLatestCost = false;
					}
				} else if (ModID == ModuleID.Crn) {
					tran.UpdateLatestCost = false;
				}
			} else {
				// A cost adjustment revalues stock already on hand, so it must not move any
				// quantity.
				Quantity = 0;
			}

			// Stock that is not warehouse-tracked is always stored with warehouse 0, whatever the
			// caller assigned.
			if ( !Account.IsWarehouseTracked && WarehouseID != 0) {
				// Clear the warehouse id if this item ain't tracked
				WarehouseID = 0;
			}
					
			// RejectUnsaved runs before the null check. A warehouse with no database ID is
			// rejected with its own message, and a null warehouse falls through to the explicit
			// exception below.
			if (((InventoryItem) Account).IsWarehouseTracked
					&& !IsCostAdjustmentIteration)	{
				RecordBase.RejectUnsaved(Warehouse, 
				                         "Inventory item is warehouse-tracked but the assigned warehouse has not been saved to the database.");
				if (Warehouse == null) {
					throw new EvolutionException("Inventory item '{0}' is warehouse-tracked but a warehouse was not specified.", Account.Code);
				}
			}

			if( this.InventoryItem.IsWarehouseTracked
					&& !IsCostAdjustmentIteration)	{

				RecordBase.RejectNull(
									  Warehouse, 
									  "No warehouse was specified for inventory item '{0}'",
									  this.InventoryItem.Code);
				// Service items never need a bin, even in a warehouse that allows multiple bins.
				if( !InventoryItem.IsServiceItem
						&& Warehouse.AllowMultipleBins) {
					RecordBase.RejectNull(
										  BinLocation, 
										  "Warehouse allow multiple bins, but no bin location was specified for inventory item '{0}'", 
										  this.InventoryItem.Code);
				}
			}

			//  Validation for serial number quantities that do not match this transaction
			if( this.SerialNumbers.Count > 0 && !this.stockItem.IsSerialTracked) {
				throw new EvolutionException(
					string.Format(
						"{1} serial numbers were specified for non-serial-numbered item code '{0}'",
						this.InventoryItem.Code,
						this.SerialNumbers.Count
						)
					);
			} else if( this.stockItem.IsSerialTracked && qtyOp != InventoryOperation.CostAdjustment 
          && this.SerialNumbers.Count > this.Quantity+Math.Abs(this.QuantityWIP)) {
				throw new EvolutionException(
			          "{1} serial numbers were specified for item code '{0}' while the required quantity is {2}",
			          this.InventoryItem.Code,
			          this.SerialNumbers.Count,
			          this.Quantity
			          );     
      } else if(this.stockItem.IsSerialTracked && (qtyOp != InventoryOperation.CostAdjustment) &&
                stockItem.IsStrictSerialTracked && this.Quantity+Math.Abs(this.QuantityWIP) > this.SerialNumbers.Count) {
				if( this.SerialNumbers.Count == 0) {
					throw new EvolutionException(
						"No serial numbers were specified for item code '{0}'",
						this.InventoryItem.Code
					);
				}else{
					throw new EvolutionException(
						"Only {1} of the required {2} serial numbers were specified for item code '{0}'",
						this.InventoryItem.Code,
						this.SerialNumbers.Count,
						this.Quantity
					);
				}
			}

			// For stock adjustments the serial movement direction follows the operation. A
			// decrease also resets the serial state for that operation before the move is made.
			if (this.ModID == ModuleID.SADJ) {
				if (this.Operation == InventoryOperation.Increase) {
					this.SerialNumbers.MovementParameters.Movement = SerialNumberTransaction.SerialNumberMovement.Gained;	
				} else {
					this.SerialNumbers.MovementParameters.Movement = SerialNumberTransaction.SerialNumberMovement.Lost;
					this.SerialNumbers.ResetSerial(this.Operation);
				}
			}

			// The serial collection needs a back-reference to this transaction before Move is
			// called.
			SerialNumbers.MovementParameters.Transaction = this;

			// Serial numbers move before the lot and GL postings. If a later step throws, the
			// serial movement has already been attempted.
			this.SerialNumbers.Move();

			// Lot rules for the item are checked even when Lot is null.
			InventoryItem.ValidateLot(this.Lot);
			
			// The lot transaction is posted first so that the lot ID it produces can be written
			// onto the stock row.
			if (Lot != null) {
				PostLotTran();
				tran.LotID = Lot.ID;
			}

			switch (qtyOp) {
				case InventoryOperation.Decrease:
					if (ModID == ModuleID.SADJ || ModID == ModuleID.WTrf || ModID == ModuleID.WIBTI || ModID == ModuleID.WIBTR) {
						// Adjustments and warehouse transfers value outgoing stock at the item's
						// current unit cost for that warehouse and ignore any cost the caller set.
						// Example: 4 units at a cost of 12.50 give a credit of 50.00.
						unitCost = InventoryItem.GetItemUnitCost(Warehouse);
						credit = TotalStockingUnitQuantity * unitCost;
					} else {
						// Other modules value stock at the selling price times the total quantity,
						// including WIP, plus the additional cost. Example: 2 × 30 + 5 = 65.
						credit = (TotalQuantity * unitSellingPrice) +
							AdditionalCost;
					}

					foreignCredit = Utils.ToCurrency(credit, ExchangeRate);
					// The stored amount is rounded to currency and never drops below 1.23e-09,
					// even when the computed value is zero or negative.
					tran.Credit = Math.Max(Utils.CurrencyRound(credit), 1.23e-09);
					tran.ForeignCredit = Math.Max(Utils.CurrencyRound(foreignCredit), 1.23e-09);

					tran.Debit = (debit = (double) (foreignDebit = 0.0));
					tran.ForeignDebit = tran.Debit;
					break;

				case InventoryOperation.Increase:
					if (ModID == ModuleID.SADJ || ModID == ModuleID.WTrf || ModID == ModuleID.WIBTI || ModID == ModuleID.WIBTR) {
						// On an increase only SADJ replaces the unit cost with the item's current
						// cost. Transfers keep the unit cost the caller supplied.
						if (ModID == ModuleID.SADJ)
							unitCost = InventoryItem.GetItemUnitCost(Warehouse);

						debit = (TotalStockingUnitQuantity * unitCost);
					} else {
						debit = (TotalQuantity * unitSellingPrice) +
							AdditionalCost;
					}

					// The increase and cost-adjustment paths use ToCurrencyRounded for the foreign
					// amount, while the decrease path uses ToCurrency.
					foreignDebit = Utils.ToCurrencyRounded(debit, ExchangeRate);
					tran.Debit = Math.Max(Utils.CurrencyRound(debit), 1.23e-09);
					tran.ForeignDebit = Math.Max(Utils.CurrencyRound(foreignDebit), 1.23e-09);
					
					tran.Credit = (credit = (double) (foreignCredit = 0.0));
					tran.ForeignCredit = tran.Credit;
					break;

				case InventoryOperation.CostAdjustment:

					// Quantity on hand comes from the warehouse when costing is per warehouse or
					// when iterating warehouses. Otherwise it comes from the item total. In both
					// of those cases warehouseContext must be non-null.
					double qtyOnHand = (stockItem.IsWarehouseTracked && Defaults.STDefaults.bCostPerWarehouse
						|| IsCostAdjustmentIteration)
						? warehouseContext.QtyOnHand : stockItem.QtyOnHand;
					
					// The variance is the quantity on hand times the change in unit cost. Example:
					// 10 on hand, revalued from 8.00 to 9.50, gives a debit of 15.00. A drop from
					// 8.00 to 7.00 gives a credit of 10.00.
					double costVariance = qtyOnHand * (unitCost - InventoryItem.GetItemUnitCost(warehouseContext));

					tran.Quantity = 0.0;

					// A zero variance goes to the debit side, so both stored amounts end up at the
					// floor value and not at zero.
					if (costVariance >= 0.0) {
						debit = costVariance;
						foreignDebit = Utils.ToCurrencyRounded(debit, ExchangeRate);
						tran.Debit = Math.Max(Utils.CurrencyRound(debit), 1.23e-09);
						tran.ForeignDebit = Math.Max(Utils.CurrencyRound(foreignDebit), 1.23e-09);

						tran.Credit = (credit = (double) (foreignCredit = 0.0));
						tran.ForeignCredit = tran.Credit;
					} else {
						credit = -costVariance;
						foreignCredit = Utils.ToCurrencyRounded(credit, ExchangeRate);
						tran.Credit = Math.Max(Utils.CurrencyRound(credit), 1.23e-09);
						tran.ForeignCredit = Math.Max(Utils.CurrencyRound(foreignCredit), 1.23e-09);

						tran.Debit = (foreignDebit = (double) (debit = 0.0));
						tran.ForeignDebit = tran.Debit;
					}

					break;
			}
			
			// The stock row always records the unit cost used above. For SADJ and outgoing
			// transfers that is the item's cost, not the caller's.
			tran.Cost				= unitCost;
			tran.GLAccountID		= StockAccountID(transactionCode);
			
			// For attribute items, the quantity must equal the absolute total across attribute
			// groups before the attribute XML is written. Example: groups of -3 and -2 require a
			// quantity of 5.
			if (this.InventoryItem != null && this.InventoryItem.IsAttribute && this.setAttributeQty) {
				if (this.tran.Quantity != Math.Abs(this.AttributeTxQuantityGroup.TotalQty)) {
					throw new EvolutionException(string.Format("Transaction quantity of : {0} not equal to the total attribute quantity of : {1}", this.tran.Quantity, Math.Abs(this.AttributeTxQuantityGroup.TotalQty)));
				}
				this.CommitTransactionXml();
			}			

			// In the home currency the foreign amounts are copied from the local ones. Otherwise
			// each non-zero local amount needs a foreign amount that stays non-zero after
			// conversion.
			if (this.ExchangeRate == 1.0) {
				tran.ForeignDebit = this.Debit;
				tran.ForeignCredit = this.Credit;
				tran.ForeignTax = this.Tax;
			} else {
				if (this.Debit != 0.0 && tran.ForeignDebit == 0.0)
					throw new EvolutionException("No foreign GL debit amount specified");
				else if (this.Debit != 0.0 && Utils.ToCurrency((double) tran.ForeignDebit, this.ExchangeRate) == 0.0)
					throw new EvolutionException("No foreign GL debit amount specified");

				if (this.Credit != 0.0 && tran.ForeignCredit == 0.0)
					throw new EvolutionException("No foreign GL credit amount specified");
				else if (this.Credit != 0.0 && Utils.ToCurrency((double) tran.ForeignCredit, this.ExchangeRate) == 0.0)
					throw new EvolutionException("No foreign GL credit amount specified");

				if (this.Tax != 0.0 && tran.ForeignTax == 0.0)
					throw new EvolutionException("No foreign GL tax amount specified");
				else if (this.Tax != 0.0 && Utils.ToCurrency((double) tran.ForeignTax, this.ExchangeRate) == 0.0)
					throw new EvolutionException("No foreign GL tax amount specified");
			}

			// A null AutoIdx makes the execute step insert a new row.
			tran.AutoIdx			= SqlInt64.Null;
			
			tran.TxBranchID			= DatabaseContext._ContextBranch.ID;

			// BeforePost handlers run after all amounts are set but before the GL postings and the
			// stock row write.
			beforePost();

			// Only standard costing adds the additional cost to the stock value. Example: 5 units
			// at 10.00 plus 3.00 gives 53.00 under standard costing and 50.00 otherwise.
			if (this.InventoryItem.CostingMethod == InventoryCostingMethod.Standard) {
				stockValue = (StockingUnitQuantity * this.UnitCost) +
					AdditionalCost;
			} else {
				stockValue = StockingUnitQuantity * this.UnitCost;
			}
			
			// These local values feed the GL postings and replace the amounts worked out in the
			// first switch. tran.Debit and tran.Credit keep the earlier amounts.
			switch (qtyOp) {
				case InventoryOperation.Decrease:
					credit = stockValue;
					foreignCredit = Utils.ToCurrency(credit, ExchangeRate);

					debit = foreignDebit = 0.0;
					break;

				case InventoryOperation.Increase:
					debit = stockValue;
					foreignDebit = Utils.ToCurrency(debit, ExchangeRate);

					credit = foreignCredit = 0.0;
					break;

				// A cost adjustment keeps the variance debit or credit from the first switch.
				case InventoryOperation.CostAdjustment:
					break;
			}

			// GL posting and variance handling happen only for a concrete TransactionCode, and
			// both come before tran.Execute. A failure in the GL step means the stock row is never
			// written.
			if( this.TransactionCode is TransactionCode) {
				if (postToGL==true) {
					postGL(this.TransactionCode as TransactionCode);
				}

				handleCostVariance();
			}

			tran.Execute();

			// The other warehouses are revalued only after this row has been written.
			if (IsCostAdjustmentIteration)
			{
				PostCostAjustmentIteration();
			}
			
			// Service items carry no stock, so a cost adjustment sets all three item costs
			// directly to the new unit cost.
			if (this.qtyOp == InventoryOperation.CostAdjustment && this.InventoryItem.IsServiceItem)
			{
				this.InventoryItem.AverageUnitCost = this.UnitCost;
				this.InventoryItem.LatestUnitCost = this.UnitCost;
				this.InventoryItem.StandardUnitCost = this.UnitCost;
				this.InventoryItem.Save();
			}
			
			return true;
		}

		/// <summary>
		/// Posts the difference between the new cost and the current average as a debit and credit
		/// pair. It runs only for non-standard costing on increases, so the inner standard-costing
		/// branch is never reached from here. Example: average 10.00, new cost 12.00, 5 on hand,
		/// with the latest cost being updated: variance 10.00.
		/// </summary>
		private void handleCostVariance() {
			if( InventoryItem.CostingMethod != InventoryCostingMethod.Standard && qtyOp == InventoryOperation.Increase) {
				this.populateGLTran();

				double qtyOnHand, avgUC;

				// For a warehouse-tracked item, the quantity and cost are read from the warehouse,
				// which must be set.
				if (InventoryItem.IsWarehouseTracked) {
					qtyOnHand = this.InventoryItem[this.Warehouse].QtyOnHand;
					avgUC = this.InventoryItem[this.Warehouse].UnitCost;
				} else {
					qtyOnHand = InventoryItem.QtyOnHand;
					avgUC = InventoryItem.UnitCost;
				}

				double costVariance;

				if (InventoryItem.CostingMethod != InventoryCostingMethod.Standard) {
					if (this.tran.UpdateLatestCost)
						costVariance = Utils.CurrencyRound((unitCost - avgUC) * qtyOnHand);
					else
						costVariance = Utils.CurrencyRound((avgUC - unitCost) * Quantity);
				} else {
					if (this.tran.UpdateLatestCost) {
						costVariance = Utils.CurrencyRound((avgUC - unitCost)
							* (double) this.tran.Quantity
							+ (-1 * this.AdditionalCost));

						this.tran.Cost = Utils.CurrencyRound((double) (this.tran.Cost
							+ (this.AdditionalCost / this.tran.Quantity)));

					} else {
						costVariance = Utils.CurrencyRound((unitCost - avgUC) * qtyOnHand);
					}
				}

				// A rounded variance of exactly zero posts nothing.
				if (costVariance != 0.0) {
					if (OverrideCreditAccount == null)
						glTran.AccountID = ((TransactionCode) this.tranCode).DebitAccountID;
					else
						glTran.Account = OverrideCreditAccount;

					glTran.Debit = costVariance;
					glTran.ForeignDebit = Utils.ToCurrency(costVariance, ExchangeRate);
					// A handler that sets Posted takes over the posting, and the default Post is
					// skipped.
					if( !onPostingGLCostVarianceDebit(glTran) ) {
						glTran.Post();
					}

					// The credit leg reuses the same glTran object. Its debit fields keep the
					// values from the debit leg unless the Post call resets them.
					glTran.AccountID = InventoryItem.GetItemCostVarianceAccountID(Warehouse);
					glTran.Credit = costVariance;
					glTran.ForeignCredit = Utils.ToCurrency(costVariance, ExchangeRate);
					if( !onPostingGLCostVarianceCredit(glTran) ) {
						glTran.Post();
					}
				}
			}
		}

		/// <summary>
		/// Clones this transaction once for each other warehouse of the item. Each clone revalues
		/// that warehouse's stock on hand at the new unit cost and posts its own stock row and GL
		/// entries.
		/// </summary>
		private void PostCostAjustmentIteration()
		{
			foreach (WarehouseContext w
				in InventoryItem.WarehouseContexts.OfType<WarehouseContext>()
				.Where(i => i.Warehouse.ID != this.WarehouseID))
			{
				InventoryTransaction t = (InventoryTransaction)this.Clone();
				// AutoIdx is reset so that the clone inserts its own row and does not reuse this
				// one.
				t.tran.AutoIdx = 0;
				t.warehouseContext = w;
				t.Warehouse = w.Warehouse;					

				// Example: 4 on hand at a current cost of 6.00, new cost 7.00, gives a debit of
				// 4.00.
				double costVariance = w.QtyOnHand * (t.unitCost - t.InventoryItem.GetItemUnitCost(w));

				t.Quantity = 0.0;

				if (costVariance > 0.0)
				{
					t.debit = costVariance;
					t.foreignDebit = Utils.ToCurrencyRounded(t.debit, t.ExchangeRate);
					t.tran.Debit = Math.Max(Utils.CurrencyRound(t.debit), 1.23e-09);
					t.tran.ForeignDebit = Math.Max(Utils.CurrencyRound(t.foreignDebit), 1.23e-09);
					t.foreignCredit = 0.0;
					t.tran.Credit = t.tran.ForeignCredit = t.credit = 0.0;					
				}
				else if (costVariance < 0.0)
				{
					t.credit = -costVariance;
					t.foreignCredit = Utils.ToCurrencyRounded(t.credit, t.ExchangeRate);
					t.tran.Credit = Math.Max(Utils.CurrencyRound(t.credit), 1.23e-09);
					t.tran.ForeignCredit = Math.Max(Utils.CurrencyRound(t.foreignCredit), 1.23e-09);			
					t.tran.Debit = t.tran.ForeignDebit = t.debit = t.foreignDebit = 0.0;
				}
				else
				{
					// A warehouse with no variance is skipped entirely, with no row and no GL
					// entry.
					continue;
				}

				if (t.TransactionCode is TransactionCode)
				{
					// Unlike OnPost, the clone writes its row before posting to the GL.
					t.tran.Execute();

					if (t.postToGL)
					{
						// The overrides copied from the original are cleared, so each clone
						// resolves its stock accounts from its own warehouse group.
						t.OverrideDebitAccount = null;
						t.OverrideCreditAccount = null;
						t.postGL(t.TransactionCode as TransactionCode);
					}

					t.handleCostVariance();
				}
			}
		}

		/// <summary>
		/// Posts the lot movement that matches this stock movement. Lots on items without lot
		/// tracking, and cost adjustments, post nothing.
		/// </summary>
		internal void PostLotTran() {
			LotTransaction t = new LotTransaction(); 

			t.Lot = this.Lot;
			t.Parameters = this.LotMovementParameters;

			if (stockItem.IsLotTracked && qtyOp != InventoryOperation.CostAdjustment) {
				if (this.Operation == InventoryOperation.Decrease) {
					// An outgoing movement needs a lot that is already saved. An ID below 1 means
					// the lot has not been stored.
					if (Lot.ID < 1) {
						throw new EvolutionException(
													 "Lot '{0}' for inventory item '{1}' has not been saved and therefore cannot be used on an outgoing transaction.",
													 Lot.Code, InventoryItem.Code);
					}
					
					// Expiry is enforced only for the OInv module and only when the item's lots
					// expire.
					if (Lot.ExpiryDate < Date && ModID == ModuleID.OInv && stockItem._LotsExpire) {
						throw new EvolutionException(
							"Lot '{0}' for inventory item '{1}' has expired.  Expiry date: {2:d}; transaction date: {3:d}.",
							lot.Code, this.InventoryItem.Code, lot.ExpiryDate, Date
						);
					}

				}

				// To aide in safe auto movement of lots, this allows a Sales Forecast 
				// to specify the lot where the source on hand quantity is left
				// unchanged, whilst the destination quantity is still adjusted.
				if (LotMovementParameters.Movement == LotTransaction.LotMovement.Unknown) {
					// With no explicit movement, only SADJ and WTrf derive an action. Other
					// modules post with the action left at its default.
					if( ModID == ModuleID.SADJ ) {
						if (Operation == InventoryOperation.Increase)
							t.Action = LotTransaction.LotMovement.Adjusted_in;
						else
							t.Action = LotTransaction.LotMovement.Adjusted_out;
					} else if (ModID == ModuleID.WTrf) {
						if (Operation == InventoryOperation.Increase)
							t.Action = LotTransaction.LotMovement.Transfer_to_whse;
						else
							t.Action = LotTransaction.LotMovement.Transfer_from_whse;
					}
				} else {
					t.Action = LotMovementParameters.Movement;
				}

				t.Post(this);
			}
		}

		/// <summary>
		/// A stock account on the warehouse group takes precedence over the one on the item group.
		/// An ID of 0 counts as not set.
		/// </summary>
		private GLAccount getOverrideStockAccount() {
			InventoryGroup iGroup = InventoryItem.Group;
			WarehouseContext wview = WarehouseContext;

			if( wview != null && wview.Group != null && wview.Group.StockAccountID != 0 ) {
				return new GLAccount(wview.Group.StockAccountID);
			} else if( iGroup != null && iGroup.StockAccountID != 0 ) {
				return new GLAccount(iGroup.StockAccountID);
			}

			return null;
		}
		private GLAccount getOverrideStockAdjustmentAccount() {
			InventoryGroup iGroup = InventoryItem.Group;
			WarehouseContext wview = WarehouseContext;

			if( wview != null && wview.Group != null && wview.Group.AdjustmentAccountID != 0 ) {
				return new GLAccount(wview.Group.AdjustmentAccountID);
			} else if( iGroup != null && iGroup.AdjustmentAccountID != 0 ) {
				return new GLAccount(iGroup.AdjustmentAccountID);
			}

			return null;
		}

		/// <summary>
		/// Converts the transaction unit value as necessary to stocking units.
		/// </summary>
		/// <returns>System.Double.</returns>
		private double convertUnitValue(double input) {
			// A zero input, or a transaction with no unit, is returned unchanged.
			if (input != 0 && Unit != null) {
				return InventoryItem.StockingUnit.Conversions.ConvertTo(Unit, input);
			}

			return input;
		}

		/// <summary>
		/// Posts two GL legs that mirror each other through a single reused glTran. For SADJ, empty
		/// overrides are filled from the group accounts and kept on this object for later calls.
		/// </summary>
		private void postGL(TransactionCode tranCode) {
			populateGLTran();

			// Do set up the debit GL transaction
			if( OverrideDebitAccount == null && ModID == ModuleID.SADJ ) {
				OverrideDebitAccount = getOverrideStockAccount();
			}

			if( OverrideDebitAccount == null ) {
				glTran.AccountID   = tranCode.DebitAccountID;
			} else {
				glTran.Account    = OverrideDebitAccount;
			}

			// Adjustments and transfers post debit as debit. Other modules swap the sides when the
			// transaction code is a debit code.
			if( this.ModID == ModuleID.SADJ || this.ModID == ModuleID.WTrf || this.ModID == ModuleID.WIBTI || this.ModID == ModuleID.WIBTR) {
				glTran.Debit = debit;
				glTran.ForeignDebit = foreignDebit;
				glTran.Credit = credit;
				glTran.ForeignCredit = foreignCredit;
			} else if( this.isDebitTrans ) {
				glTran.Debit   = credit;
				glTran.ForeignDebit = foreignCredit;
				glTran.Credit  = debit;
				glTran.ForeignCredit = foreignDebit;
			} else {
				glTran.Debit   = debit;
				glTran.ForeignDebit = foreignDebit;
				glTran.Credit  = credit;
				glTran.ForeignCredit = foreignCredit;
			}

			// A handler that reports Posted suppresses the default posting of this leg.
			if( !onPostingGLDebit(glTran) ) {
				glTran.Post();
			}

			// Do set up the credit GL transaction

			if( OverrideCreditAccount == null && ModID == ModuleID.SADJ ) {
				OverrideCreditAccount = getOverrideStockAdjustmentAccount();
			}

			if( OverrideCreditAccount == null ) {
				glTran.AccountID   = tranCode.CreditAccountID;
			} else {
				glTran.Account    = OverrideCreditAccount;
			}

			// The second leg is always the reverse of the first one, so the pair balances.
			if( this.ModID == ModuleID.SADJ || this.ModID == ModuleID.WTrf || this.ModID == ModuleID.WIBTI || this.ModID == ModuleID.WIBTR) {
				glTran.Debit = credit;
				glTran.ForeignDebit = foreignCredit;
				glTran.Credit = debit;
				glTran.ForeignCredit = foreignDebit;
			} else if( this.isDebitTrans ) {
				glTran.Debit   = debit;
				glTran.ForeignDebit = foreignDebit;
				glTran.Credit  = credit;
				glTran.ForeignCredit = foreignCredit;
			} else {
				glTran.Debit   = credit;
				glTran.ForeignDebit = foreignCredit;
				glTran.Credit  = debit;
				glTran.ForeignCredit = foreignDebit;
			}

			if( !onPostingGLCredit(glTran) ) {
				glTran.Post();
			}

		}

		private void populateGLTran() {
			glTran.ModID        = ModID;
			glTran.Date         = Date;
			glTran.Description  = GLDescription;
			glTran.Reference    = Reference;
			glTran.Reference2   = Reference2;
			glTran.OrderNo      = OrderNo;
			glTran.ExtOrderNo   = ExtOrderNo;
			glTran.ProjectID    = ProjectID;
			glTran.TransactionCode = this.TransactionCode;
			glTran.tran.DrCrAccount = tran.DrCrAccount;

			glTran.Currency		= Currency;
			glTran.ExchangeRate	= ExchangeRate;
		}

		protected bool onPostingGLCostVarianceDebit(GLTransaction tran) {
			if( GLCostVarianceDebitPosting != null ) {
				GLPostingEventArgs args = new GLPostingEventArgs(tran);
				GLCostVarianceDebitPosting( this, args );
				return args.Posted;
			}
			return false;
		}

		protected bool onPostingGLCostVarianceCredit(GLTransaction tran) {
			if( GLCostVarianceCreditPosting != null ) {
				GLPostingEventArgs args = new GLPostingEventArgs(tran);
				GLCostVarianceCreditPosting( this, args );
				return args.Posted;
			}
			return false;
		}

		#region Properties

		public override Module Module {
			get { return SyreTra.Module.Inventory; }
		}

		/// <summary>
		/// Gets or sets the account associated with the transaction.
		/// </summary>
		/// <value>The account.</value>
		/// <exception cref="EvolutionException">
		/// Thrown if an account of the wrong type is assigned.
		/// </exception>
		public override AccountBase Account {
			get {
				// The item is loaded lazily from AccountLink. A link of 0 or null yields null.
				if (this.stockItem == null && !IsNullOrZero(tran.AccountLink)) {
					stockItem = new InventoryItem(tran.AccountLink.Value);
				}
				return this.stockItem;
			} set {
				if (value == null) {
					tran.AccountLink = 0;
					stockItem = (InventoryItem) value;
				} else {
					// Only inventory items are accepted. Setting one resets the unit to the
					// stocking unit, copies the commission flag, points the serials at the item
					// and clears the lot.
					string expectedType = string.Empty;
					if (!Utils.IsOfType(value, typeof(InventoryItem), out expectedType)) {
						throw new EvolutionException(
							"Account must be of type : '{0}'", expectedType);
					} else {
						BranchedRecordBase.ValidateTransactionCompatibility(value, this);
					}

					if (value == null) {
						tran.AccountLink = 0;
					} else {
						tran.AccountLink = (int) value.ID;
					}

					this.stockItem = value as InventoryItem;

					if (this.stockItem != null) {
						Unit = this.stockItem.StockingUnit;
						this.tran.ChargeComm = this.stockItem.IsCommissionable;
					}

					serialNumbers.InventoryItem = stockItem;
					lot = null;
				}
			}
		}

		public Unit Unit {
			get { return unit; }
			set {
				// Re-sets the quantity under the new unit so that the stored stocking quantity is
				// converted. Example: 2 boxes of 12 become 24 stocking units.
				if (!RecordBase.AreEqual(unit, value)) {
					double qty = Quantity;
					unit = value;
					this.Quantity = qty; //Recalculates Stocking units
				}
			}
		}

		public int UnitID {
			get { return unit == null ? 0 : unit.ID; }
			set {
				if (value != UnitID) {
					if (value > 0) Unit = new Unit(value);
					else Unit = null;
				}
			}
		}

		public int TillID {
			get { return tran.TillID.Value; }
			set { tran.TillID = value; }
		}

		/// <summary>
		/// Gets or sets the inventory item associated with this transaction.
		/// </summary>
		/// <value>The inventory item.</value>
		public InventoryItem InventoryItem {
			get { return Account == null ? null : Account as InventoryItem; }
			set {
				Account = value;
				// Throws if the value is null, because Account accepts null but CostingMethod is
				// then read from it.
				tran.UpdateManualCost = (value.CostingMethod == InventoryCostingMethod.Standard);
			}
		}

		/// <summary>
		/// Gets or sets the associated inventory item database ID.
		/// </summary>
		/// <value>The account ID.</value>
		public override int AccountID {
			get { return tran.AccountLink.Value; }
			set {
				if (tran.AccountLink.IsNull || tran.AccountLink != value) {
					stockItem = null;
					tran.AccountLink = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the date associated with the database transaction.
		/// </summary>
		/// <value>The date.</value>
		public override DateTime Date {
			get { return tran.TxDate.Value; }
			// The time of day is dropped. Only the date is stored.
			set { tran.TxDate = value.Date; }
		}

		/// <summary>
		/// Gets or sets the transaction code associated with this inventory 
		/// database transaction.
		/// </summary>
		/// <value>The transaction code.</value>
		public override TransactionCodeBase TransactionCode {
			get {
				if (tranCode == null) {
					if (!tran.TrCodeID.IsNull) {
						tranCode = new TransactionCode(tran.TrCodeID.Value);
					} else {
						return null;
					}
				}

				return tranCode;
			}
			set {
				tran.TrCodeID = value.ID;
				tranCode      = value;

				// The code's description is applied only if no description has been set yet.
				if (tran.Description.IsNull) {
					Description = tranCode.Description;
				}
			}
		}

		/// <summary>
		/// Gets or sets the transaction code ID.
		/// </summary>
		/// <value>The transaction code ID.</value>
		public override int TransactionCodeID {
			get { return tran.TrCodeID.Value; }
			set {
				tran.TrCodeID = value;
				tranCode = new TransactionCode(value);
			}
		}

		/// <summary>
		/// Gets or sets the Evolution-generated number associated with a database transaction.
		/// </summary>
		/// <value>The Evolution-generated number.</value>
		/// <remarks>
		/// This number is generated automatically by Evolution and increments 
		/// for each new login (due to the way Evolution handles dates in this
		/// field).
		/// 
		/// Since external data import does not supply this value, there is no
		/// need to ever call <see cref="OrderNo"/> from an external database 
		/// interface.
		/// </remarks>
		public override string OrderNo {
			get { return tran.Order_No.IsNull ? string.Empty : tran.Order_No.Value; }
			set { tran.Order_No = value; }
		}
		
		/// <summary>
		/// Gets or sets the source external database number.
		/// </summary>
		/// <value>The external order number.</value>
		public override string ExtOrderNo {
			get { return tran.ExtOrderNum.IsNull ? string.Empty : tran.ExtOrderNum.Value; }
			set { tran.ExtOrderNum = value; }
		}

		/// <summary>
		/// Gets or sets the project.
		/// </summary>
		/// <value>The project.</value>
		public override Project Project {
			get { 
				if (project == null && !IsNullOrZero(tran.Project)) {
					project = new Project(tran.Project.Value);
				}
				return project; 
			}
			set { 
				RecordBase.RejectUnsaved(value);
				BranchedRecordBase.ValidateTransactionCompatibility(value, this);

				project = value; 
				if (value == null) { 
					tran.Project = 0; 
				} else { 
					tran.Project = value.ID; 
				} 
			}
		}
		
		/// <summary>
		/// Gets or sets the project ID.
		/// </summary>
		/// <value>The project ID.</value>
		public override int ProjectID {
			get { return tran.Project.Value; }
			set { tran.Project = value; }
		}

		/// <summary>
		/// Gets or sets the inventory bin for this <see cref="InventoryTransaction"/>.
		/// </summary>
		/// <value>The bin location.</value>
		/// <exception cref="EvolutionException">
		/// Thrown if a bin of an incompatible type is assigned.
		/// </exception>
		public InventoryBin BinLocation {
			get
			{
				if (binLocation == null && !IsNullOrZero(tran.BinLocationID)) {
					binLocation = new InventoryBin(tran.BinLocationID.Value);
				}
				return binLocation;
			}
			set
			{
				RecordBase.RejectUnsaved(value);
				BranchedRecordBase.ValidateTransactionCompatibility(value, this);

				binLocation = value;
				if (value == null) {
					tran.BinLocationID = 0;
				} else {
					tran.BinLocationID = value.ID;
				}
			}
		}

		/// <summary>
		/// Gets or sets the inventory bin ID for this <see cref="InventoryTransaction"/>.
		/// </summary>
		/// <value>The bin ID.</value>
		public int BinLocationID {
			get {
				if (!IsNullOrZero(tran.BinLocationID)) {
					this.binLocation = new InventoryBin(tran.BinLocationID.Value);
					return tran.BinLocationID.Value;
				}
				return 0;
			}
			set {
				tran.BinLocationID = value;
			}
		}
	
		/// <summary>
		/// Gets or sets the transaction description.
		/// </summary>
		/// <value>The transaction description.</value>
		public override string Description {
			get { return tran.Description.IsNull ? string.Empty : tran.Description.Value; }
			// Setting the description also replaces the GL description.
			set { tran.Description = value;
			      GLDescription    = value; }
		}

		/// <summary>
		/// Gets or sets the GLDescription.
		/// </summary>
		/// <value>GLDescription.</value>
		internal string GLDescription { get; set; }

		/// <summary>
		/// Gets or sets the reference.
		/// </summary>
		/// <value>The reference.</value>
		public override string Reference {
			get { return tran.Reference.IsNull ? string.Empty : tran.Reference.Value; }
			set { tran.Reference = value; }
		}

		/// <summary>
		/// Gets or sets the reference 2 field.
		/// </summary>
		/// <value>The reference 2 field.</value>
		public override string Reference2 {
			get { return tran.Reference2.IsNull ? string.Empty : tran.Reference2.Value; }
			set { tran.Reference2 = value; }
		}

		/// <summary>
		/// Gets or sets the debit value.
		/// </summary>
		/// <value>The debit.</value>
		/// <remarks>
		/// Inventory transactions work on the <see cref="Quantity"/> and <see cref="UnitCost"/> 
		/// to determine the Debit and Credit values.  The Debit and Credit parameters are not
		/// used.
		/// </remarks>
		public override double Debit {
			get { return tran.Debit.Value; }
			set { throw new EvolutionException("When using the inventory module, set the UnitCost and Quantity fields instead of Debit/Credit"); }
		}

		/// <summary>
		/// Gets or sets the credit value.
		/// </summary>
		/// <value>The credit.</value>
		/// <remarks>
		/// Inventory transactions work on the <see cref="Quantity"/> and <see cref="UnitCost"/> 
		/// to determine the Debit and Credit values.  The Debit and Credit parameters are not
		/// used.
		/// </remarks>
		public override double Credit {
			get { return tran.Credit.Value; }
			set { throw new EvolutionException("When using the inventory module, set the UnitCost and Quantity fields instead of Debit/Credit"); }
		}

		public override TaxRate TaxRate {
			get {
				if (taxType == null && !IsNullOrZero(tran.TaxTypeID)) {
					taxType = new TaxRate(tran.TaxTypeID.Value);
				}
				return taxType; 
			}
			set {
				taxType = value;
				if (value == null) 
					tran.TaxTypeID = 0;
				else 
					tran.TaxTypeID = value.ID;
			}
		}

		public override int TaxRateID {
			get { return tran.TaxTypeID.Value; }
			set { tran.TaxTypeID = value; }
		}

		public override double Tax {
			get { return this.trueTax; }
			set {
				// Tax is stored as a rounded signed value, while the row holds its absolute
				// amount.
				this.trueTax = Utils.CurrencyRound(value);
				tran.Tax_Amount = Math.Abs(this.trueTax);
			}
		}

		public double ForeignTax {
			get { return this.trueForeignTax; }
			set {
				this.trueForeignTax = Utils.CurrencyRound(value);
				tran.ForeignTax = Math.Abs(this.trueForeignTax);
			}
		}

		/// <summary>
		/// Gets the audit number for the <see cref="TransactionBase"/>.
		/// </summary>
		/// <value>The audit number.</value>
		public override string Audit { get { return tran.AuditNumber.Value; } }

		/// <summary>
		/// Gets the primary key for the database transaction.
		/// </summary>
		/// <value>The ID.</value>
		public override long ID {
			get { return tran.AutoIdx.IsNull ? 0 : tran.AutoIdx.Value; }
		}

		/// <summary>
		/// Gets or sets the branch the database transaction is assigned to.
		/// </summary>
		/// <value>The branch.</value>
		public override Branch Branch {
			get {
				if (branch == null) { 
					if (tran.TxBranchID.Value > 0) { 
						branch = new Branch(tran.TxBranchID.Value); 
					} 
				} 
				return branch;
			}
			set {
				RejectTransactionBranchAssignment();
			}
		}

		/// <summary>
		/// Gets or sets the branch ID.
		/// </summary>
		/// <value>The branch ID.</value>
		public override int BranchID {
			get { return tran.TxBranchID.Value; }
			internal set {
				RejectTransactionBranchAssignment();
			}
		}

		/// <summary>
		/// Gets or sets the module ID.
		/// </summary>
		/// <value>The module ID.</value>
		/// <remarks>
		/// By default, for an inventory database transaction, the module ID is <see cref="ModuleID.SADJ"/>.
		/// </remarks>
		/// <exception cref="InvalidCastException">Format of the attempted value cannot be converted to <see cref="ModuleID"/>.</exception>
		public override ModuleID ModID {
			// The module is stored as the enum name. An unknown string makes Enum.Parse throw.
			get { return (ModuleID) Enum.Parse(typeof(ModuleID), tran.Id.Value); }
			set { tran.Id = value.ToString(); }
		}

		internal override void SetDocumentKey( long id ) {
			tran.InvNumKey = id;
		}
		
		/// <summary>
		/// Gets or sets the inventory quantity in stocking units.
		/// </summary>
		/// <value>The stocking unit quantity.</value>
		public double StockingUnitQuantity {
			get { if( tran.Quantity.IsNull ) tran.Quantity = 0.0; return tran.Quantity.Value; }
			set {
				// Quantities in a non-stocking unit keep 10 decimals so that conversions do not
				// lose precision. Stocking-unit quantities are rounded to the configured quantity
				// decimals.
				if( this.Unit != null && !RecordBase.AreEqual(Unit, InventoryItem.StockingUnit) ) {
					tran.Quantity = Math.Round(value, 10);
				} else {
					tran.Quantity = Math.Round(value, (int) Defaults.STDefaults.QuantDec);
				}
			}
		}

		/// <summary>
		/// Gets or sets the inventory quantity in stocking units for work-in-progress.
		/// </summary>
		/// <value>The stocking unit quantity.</value>
		internal double StockingUnitQuantityWIP {
			get { if( tran.JCWIPQuantity.IsNull ) tran.JCWIPQuantity = 0.0; return tran.JCWIPQuantity.Value; }
			set {
				// Unlike StockingUnitQuantity, a null Unit counts as different from the stocking
				// unit and keeps 10 decimals.
				if( !RecordBase.AreEqual(Unit, InventoryItem.StockingUnit) ) {
					tran.JCWIPQuantity = Math.Round(value, 10);
				} else {
					tran.JCWIPQuantity = Math.Round(value, (int) Defaults.STDefaults.QuantDec);
				}
			}
		}

		/// <summary>
		/// Gets or sets the inventory quantity in stocking units.
		/// </summary>
		/// <value>The stocking unit quantity.</value>
		internal double TotalStockingUnitQuantity {
			get { return this.StockingUnitQuantity + this.StockingUnitQuantityWIP; }
		}


		/// <summary>
		/// Gets or sets the inventory quantity in inventory item units.
		/// </summary>
		/// <value>The stocking unit quantity.</value>
		internal double TotalQuantity {
			get { return this.Quantity + this.QuantityWIP; }
		}

		/// <summary>
		/// Gets or sets the quantity.
		/// </summary>
		/// <value>The quantity.</value>
		public double Quantity {
			get {
				if( this.InventoryItem != null && this.InventoryItem.StockingUnit != null && this.Unit != null ) {
					// The stored value is in stocking units. This converts it to the transaction
					// unit.
					return this.InventoryItem.StockingUnit.Conversions.ConvertTo(this.Unit, this.StockingUnitQuantity);
				} else if( this.InventoryItem == null ) {
					return this.StockingUnitQuantity;
				} else {
					return this.StockingUnitQuantity;
				}
			}
			set {
				if( this.InventoryItem != null && this.InventoryItem.StockingUnit != null && this.Unit != null ) {
					this.StockingUnitQuantity = this.InventoryItem.StockingUnit.Conversions.ConvertFrom(this.Unit, value);
				} else if( this.InventoryItem == null ) {
					this.StockingUnitQuantity = value;
				} else {
					this.StockingUnitQuantity = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the invoiced quantity.
		///
		/// </summary>
		/// <remarks>
		/// Storage of this quantity is identical to Quantity.
		/// 
		/// <para>Note that since the conversion between units is to units of the 
		/// last unit used, this will return whatever was last set during the 
		/// invoice process, unless <see cref="InventoryTransaction.Unit"/> is 
		/// changed to a different value.</para>
		/// </remarks>
		public double QuantityInvoiced {
			get {
				if( this.InventoryItem != null && this.InventoryItem.StockingUnit != null && this.Unit != null ) {
					return this.InventoryItem.StockingUnit.Conversions.ConvertTo(this.Unit, (double) Utils.Coalesce(tran.QuantityInvoiced, 0d));
				} else if( this.InventoryItem == null ) {
					return Utils.Coalesce(tran.QuantityInvoiced, 0d);
				} else {
					return Utils.Coalesce(tran.QuantityInvoiced, 0d);
				}
			}
			set {
				if( this.InventoryItem != null && this.InventoryItem.StockingUnit != null && this.Unit != null ) {
					this.tran.QuantityInvoiced = this.InventoryItem.StockingUnit.Conversions.ConvertFrom(this.Unit, value);
				} else if( this.InventoryItem == null ) {
					tran.QuantityInvoiced = value;
				} else {
					tran.QuantityInvoiced = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the quantity work in progress.
		/// </summary>
		/// <value>The quantity.</value>
		internal double QuantityWIP {
			get {
				if( this.InventoryItem != null && this.InventoryItem.StockingUnit != null && this.Unit != null ) {
					return this.InventoryItem.StockingUnit.Conversions.ConvertTo(this.Unit, (double) Utils.Coalesce(tran.JCWIPQuantity, 0d));
				} else if( this.InventoryItem == null ) {
					return Utils.Coalesce(tran.JCWIPQuantity, 0d);
				} else {
					return Utils.Coalesce(tran.JCWIPQuantity, 0d);
				}
			}
			set {
				if( this.InventoryItem != null && this.InventoryItem.StockingUnit != null && this.Unit != null ) {
					this.tran.JCWIPQuantity = this.InventoryItem.StockingUnit.Conversions.ConvertFrom(this.Unit, value);
				} else if( this.InventoryItem == null ) {
					tran.JCWIPQuantity = value;
				} else {
					tran.JCWIPQuantity = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the ID of the general ledger transaction account associated with the database transaction.
		/// </summary>
		/// <value>The account ID.</value>
		internal int GLAccountID {
			get { return Utils.Coalesce(tran.GLAccountID, 0); }
			set { tran.GLAccountID = value; }
		}

		internal double AdditionalCost {
			get {
				if( tran.AdditionalCost.IsNull ) {
					return 0;
				} else {
					return tran.AdditionalCost.Value;
				}
			}
			set {
				tran.AdditionalCost = Utils.CurrencyRound(value);
			}
		}

		/// <summary>
		/// Gets or sets the currency ID.
		/// </summary>
		/// <value>The currency ID.</value>
		public int CurrencyID {
			get { return tran.CurrencyId.Value; }
			set { tran.CurrencyId = value; }
		}

		/// <summary>
		/// Gets the currency record.
		/// </summary>
		/// <value>The currency.</value>
		/// <exception cref="EvolutionException">
		/// Thrown if an object of an incompatible type is assigned.
		/// </exception>
		internal Currency Currency {
			get {
				if (currency == null && tran.CurrencyId > 0) {
					currency = new Currency(tran.CurrencyId.Value);
				}

				return currency;
			}
			set {
				RecordBase.RejectUnsaved(value);
				if (RecordBase.AreEqual(this.Currency, value))
					return;

				BranchedRecordBase.ValidateTransactionCompatibility(value, this);

				currency = value;
				if (currency == null)
					tran.CurrencyId = 0;
				else
					tran.CurrencyId = currency.ID;
			}
		}

		/// <summary>
		/// Gets or sets the foreign exchange rate.
		/// </summary>
		/// <value>The exchange rate.</value>
		internal double ExchangeRate {
			get { return tran.ExchangeRate.Value; }
			set { tran.ExchangeRate = value; }
		}

		/// <summary>
		/// Gets or sets the inventory operation type.
		/// </summary>
		/// <value>The operation.</value>
		/// <remarks>
		/// Indicates whether the inventory item quantity should increase or decrease.
		/// </remarks>
		public InventoryOperation Operation {
			get { return qtyOp; }
			set { qtyOp = value; }
		}

		/// <summary>
		/// Gets or sets the cost of the item per unit.
		/// </summary>
		/// <value>The unit cost.</value>
		/// <exception cref="EvolutionException">The price is less than 0.</exception>
		public double UnitCost {
			get { return this.unitCost; }
			set {
				if (value < 0) throw new EvolutionException("Unit costs cannot be less than 0");
				this.unitCost = value;
			}
		}

		/// <summary>
		/// Gets or sets the price of the item, per unit.
		/// </summary>
		/// <value>The unit selling price.</value>
		/// <exception cref="EvolutionException">The price is less than 0.</exception>
		internal double UnitSellingPrice {
			get { return this.unitSellingPrice; }
			set {
				if (value < 0) throw new EvolutionException("Unit selling price cannot be less than 0");
				this.unitSellingPrice = value;
			}
		}

		/// <summary>
		/// Gets or sets the warehouse ID.
		/// </summary>
		/// <value>The warehouse ID.</value>
		public int WarehouseID {
			get { return tran.WarehouseID.IsNull ? 0 : tran.WarehouseID.Value; }
			set {
				warehouse			= null;
				// Clears the cached warehouse so that the next read reloads it from the new ID.
				tran.WarehouseID	= value;
			}
		}

		/// <summary>
		/// Gets or sets the warehouse.
		/// </summary>
		/// <value>The warehouse.</value>
		public Warehouse Warehouse {
			get {
				if (warehouse == null && WarehouseID != 0)
					warehouse = new Warehouse(tran.WarehouseID.Value);

				return warehouse;
			}
			set {
				if (value != null) {
					RecordBase.RejectUnsaved(value);
					BranchedRecordBase.ValidateTransactionCompatibility(value, this);

					tran.WarehouseID = value.ID;
				} else
					tran.WarehouseID = 0;

				warehouse = value;
			}
		}

		public WarehouseContext WarehouseContext {
			get {
				// Requires InventoryItem to be set once a warehouse ID is present.
				if (warehouseContext == null && WarehouseID != 0) {
					warehouseContext = this.InventoryItem.WarehouseContexts[WarehouseID];

					if (warehouse == null)
						warehouse = new Warehouse((int)tran.WarehouseID.Value);
				}

				return warehouseContext;
			}
			set {
				this.Warehouse = value.Warehouse;
				if (this.InventoryItem == null) this.InventoryItem = value.InventoryItem;
			}
		}

		/// <summary>
		/// Gets or sets the job card object that the transaction is associated with.
		/// </summary>
		/// <value>The job card.</value>
		public JobCard JobCard {
			get {
				if (jobCard == null) {
					if (!tran.JobCodeLink.IsNull && tran.JobCodeLink.Value > 0)
						jobCard = new JobCard( Utils.TransitionIntDownCast(tran.JobCodeLink.Value) ); 
				}
				return jobCard;
			}
			internal set {
				RecordBase.RejectUnsaved(value);
				if (value == null) {
					tran.JobCodeLink = 0;
				} else {
					tran.JobCodeLink = value.ID;
				}
				jobCard = value;		
			}
		}

		/// <summary>
		/// Gets or sets the job card ID.
		/// </summary>
		/// <value>The job card ID.</value>
		public long JobCardID {
			get {
				return Utils.Coalesce(tran.JobCodeLink, 0);
			}
			internal set {
				tran.JobCodeLink = value;		
				this.jobCard = null;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [post to GL].
		/// </summary>
		/// <value><c>true</c> if [post to GL]; otherwise, <c>false</c>.</value>
		public bool PostToGL {
			get { return this.postToGL; }
			set { this.postToGL = value; }
		}

		/// <summary>
		/// Gets or sets the override debit account.
		/// </summary>
		/// <value>The override debit account.</value>
		/// <remarks>
		/// This forces inventory processing to occur on the given account instead of the account
		/// assigned to the inventory item or transaction code.
		/// </remarks>
		public GLAccount OverrideDebitAccount {
			get { return this.ovrDebitAccount; 	}
			set { this.ovrDebitAccount = value;	}
		}

		/// <summary>
		/// Gets or sets the override credit account.
		/// </summary>
		/// <value>The override credit account.</value>
		/// <remarks>
		/// This forces inventory processing to occur on the given account instead of the account
		/// assigned to the inventory item or transaction code.
		/// </remarks>
		public GLAccount OverrideCreditAccount {
			get { return this.ovrCreditAccount; }
			set { this.ovrCreditAccount = value; }
		}

		/// <summary>
		/// Gets or sets the serial numbers.
		/// </summary>
		/// <value>The serial numbers collection.</value>
		public SerialNumberCollection SerialNumbers {
			get { return this.serialNumbers; }
			internal set { this.serialNumbers = value; }
		}

		public AttributeTxQuantityGroupCollection AttributeTxQuantityGroup {
			get { return this.attributeTxQuantityGroup; }
			internal set { this.attributeTxQuantityGroup = value; }
		}

		private AttributeGroup AttributeGroup {
			get {	
				if (this.InventoryItem != null && this.InventoryItem.IsAttribute) {
					// Deserialized again on every read. It is null for items without attributes.
					this.attributeGroup = AttributesSerialization.DeserializeGroup((string) InventoryItem.xAttribute);
				} else {
					this.attributeGroup = null;
				}
				return this.attributeGroup;
			}
		}

		/// <summary>
		/// Gets or sets the lot.
		/// </summary>
		/// <value>The lot.</value>
		/// <remarks>
		/// Makes the inventory transaction lot-dependent.
		/// </remarks>
		public Lot Lot {
			get { return lot; }
			set { BranchedRecordBase.ValidateTransactionCompatibility(value, this);
				lot = value;
				if( lot != null ) {
					// The lot is resolved against the current item ID, so the item should be set
					// before the lot.
					lot.FindExisting(AccountID); 
					tran.LotID = lot.ID;
				}
			}
		}

		internal LotTransaction.MovementParameters LotMovementParameters {
			get { return this.lotMovementParams; }
		}

		/// <summary>
		/// Gets or sets the representative.
		/// </summary>
		/// <value>The representative.</value>
		public SalesRepresentative Representative {
			get {
				if (this.salesRep == null && this.tran.RepID > 0) {
					this.salesRep = new SalesRepresentative(this.tran.RepID.Value);
				}
				return this.salesRep;
			}
			set {
				RecordBase.RejectUnsaved(value);
				BranchedRecordBase.ValidateTransactionCompatibility(value, this);

				if (value == null)
					this.tran.RepID = 0;
				else
					this.tran.RepID = value.ID;

				this.salesRep = value;
			}
		}

		public int RepresentativeID {
			get { return this.tran.RepID.Value; }
			set {
				if (this.tran.RepID != value)
					this.salesRep = null;

				this.tran.RepID = value;
			}
		}

		internal	System.Data.SqlTypes.SqlXml xAttribute {
			get { return tran.xAttribute; }
			set { if (value != null) tran.xAttribute = value; }
		}

		internal bool UpdateLatestCost {
			get { return this.tran.UpdateLatestCost.Value; }
			set { this.tran.UpdateLatestCost = value; }
		}

		internal bool UpdateManualCost {
			get { return this.tran.UpdateManualCost.Value; }
			set { this.tran.UpdateManualCost = value; }
		}

		internal bool IsCostAdjustment
		{
			get { return qtyOp == InventoryOperation.CostAdjustment; }
		}
		
		internal bool IsCostPerWarehouse
		{
			get { return Defaults.STDefaults.bCostPerWarehouse; }
		}
		
		internal bool IsWarehouseItem
		{
			get
			{
				if (this.InventoryItem == null) return false;
				
				return this.InventoryItem.IsWarehouseTracked;
			}
		}

		internal bool IsCostAdjustmentIteration
		{
			// A cost adjustment is iterated across warehouses only when the item is
			// warehouse-tracked and costs are not kept per warehouse.
			get { return IsCostAdjustment && IsWarehouseItem && !IsCostPerWarehouse; }
		}


		#endregion

		/// <summary>
		/// Lists the database transactions that match the given criteria.
		/// </summary>
		/// <param name="criteria">SQL 'WHERE' clause string.</param>
		/// <returns>A datatable representing Evolution database records.</returns>
		/// <example><para>
		/// There is no generic form of this method.  DataTable must be manipulated as is fitting to the exposing 
		/// interface.
		/// </para>
		/// <para>
		/// <code>
		/// DataTable tillList = TillTransaction.List("TillID = 1");
		/// </code>
		/// </para></example>
		public static DataTable List(string criteria) {
			return DBPostST.List("", criteria);
		}

		/// <summary>
		/// Finds the specified criteria.
		/// </summary>
		/// <param name="criteria">The criteria.</param>
		/// <returns>The auto ID of the transaction.</returns>
		public static long Find(string criteria) {
			return DBPostST.GetID(criteria);
		}

		public object Clone() {
			// The clone is shallow except for the stock row. Serials, lot, GL transaction and the
			// attribute groups stay shared with the original.
			InventoryTransaction t = (InventoryTransaction) this.MemberwiseClone();
			t.tran = (PostStTrans) tran.Clone();
			t.tran.ReturnValue = 0;
			return t;
		}

		protected internal override bool OnAllowBlockedPosting() {
			return false;
		}

		internal static int QtyCompare(double qty1, double qty2) {
			// Quantities that differ by less than the configured quantity decimals compare as
			// equal. Example: with 2 decimals, 1.004 and 1.0 return 0.
			if (Math.Round(qty1 - qty2, (int) Defaults.STDefaults.QuantDec) != 0.0) {
				if (qty1 > qty2) return 1;
				else return -1;
			} else {
				return 0;
			}
		}
		internal static double InventoryItemRound( double value, ModuleID modID ) {
			switch( modID ) {
				case ModuleID.Inv:
				case ModuleID.OInv:
				case ModuleID.SADJ:
					return Utils.InventorySellingPriceRound(value);
			}

			return Utils.InventoryCostPriceRound(value);
		}

		internal int StockAccountID(TransactionCode tranCode) {
			// Adjustments, transfers and credit notes take the stock account from the debit
			// override first, then the group. Other modules use the credit override first.
			if (this.ModID == ModuleID.SADJ || this.ModID == ModuleID.WTrf || this.ModID == ModuleID.Crn || this.ModID == ModuleID.WIBTI || this.ModID == ModuleID.WIBTR) {
				if (OverrideDebitAccount != null) return OverrideDebitAccount.ID;
				else if (getOverrideStockAccount() != null) return getOverrideStockAccount().ID;
				else if (this.ModID == ModuleID.Crn) return tranCode.Account2ID;
				else return tranCode.Account1ID;
			} else {
				if (OverrideCreditAccount != null) return OverrideCreditAccount.ID;
				else if (getOverrideStockAccount() != null) return getOverrideStockAccount().ID;
				else return tranCode.Account2ID;
			}
		}

		public void SetAttributeQuantities(double quantity, params AttributeTypeValue[] args) {
			if (this.InventoryItem == null) {
				throw new EvolutionException("An Inventory Item needs to be set first.");
			}
			if (!this.InventoryItem.IsAttribute) {
				throw new EvolutionException("Only Attribute Inventory Item can be set.");
			}
			if (this.InventoryItem.IsAttribute && !this.InventoryItem.HasVariableAttributes) {
				throw new EvolutionException("Only Inventory Item with Variable Attributes can be set with this Method. Set the OrderDetail Properties instead.");
			}

			AttributesHelper.AttributeValidations(this.InventoryItem, args);

			int qtyIndex = AttributesHelper.TransactionQtyIndex(this.AttributeTxQuantityGroup, args);

			// Decreases are stored as negative attribute quantities. The line quantity is then
			// recomputed as the absolute total.
			quantity = quantity * (this.Operation == InventoryOperation.Decrease ? -1 : 1);

			List<KeyValuePair<string, double>> prevQtyList = null;

			// An existing combination of attribute values is replaced, and a new one is added.
			if (qtyIndex>=0) ResetTransactionQty(quantity, qtyIndex, out prevQtyList);
			else this.AddTransactionQty(quantity, args);

			this.ReCalcLineQuantity();

			this.setAttributeQty = true;
		}

		[ComVisible(false)]
		public void SetAttributeQuantities(double quantity, List<AttributeTypeValue> list) {
			SetAttributeQuantities(quantity, list.ToArray());
		}

		public AttributeTxQuantityGroup ListAttributeQuantities() {

			AttributeTxQuantityGroup atqg = AttributesHelper.ListAttributeQuantities(AttributeTxQuantityGroup, QuantitySource.InventoryTransaction, QuantityGroupType.InventoryTransaction);

			return atqg;

		}

		//Check if attributes have Negative quantity, and stop transaction processing
		public bool ValidateNegativeAttributeQuantities(out string[] arrayNegativeAttributes)
		{
			bool valid = true;
			arrayNegativeAttributes = new string[]{};

			// Items that are not attribute items report invalid, with an empty list.
			if (this.InventoryItem == null || !this.InventoryItem.IsAttribute)
			{
				valid = false;
				return valid;
			}

			List<string> arrNegativeAttributes = new List<string>();

			AttributeTxQuantityGroup attributeTxQuantityGroup = this.ListAttributeQuantities();

			if (attributeTxQuantityGroup != null && attributeTxQuantityGroup.AttributeTxQuantity.GetEnumerator().MoveNext())
			{
				DataTable dtNegativeQuantities = AttributesHelper.DataTableTransactionAttributeQuantities();

				foreach (AttributeTxQuantity atQty in attributeTxQuantityGroup.AttributeTxQuantity)
				{

					string typeName, value;
					typeName = value = string.Empty;

					double qty, qtyToProcess;
					qty = qtyToProcess = 0;

					int stockId, whseId, lotId, binLocationId;

					stockId = this.AccountID;
					whseId = this.WarehouseID;
					lotId = this.Lot != null ? this.Lot.ID : 0;
					binLocationId = this.BinLocation != null ? this.BinLocation.ID : 0;

					foreach (Attribute attr in atQty.Attribute.OrderBy(x => x.TypeName).ToArray())
					{
						// Type names and values have underscores removed and are joined with ';'.
						// Example: Colour and Size become "Colour;Size".
						string sTypeName = attr.TypeName.Replace("_", string.Empty) + ";";
						string sValue = attr.Value.Replace("_", string.Empty) + ";";

						typeName = typeName + sTypeName;
						value = value + sValue;
					}
					typeName = (typeName != string.Empty) ? typeName.Remove(typeName.Length - 1) : typeName;
					value = (value != string.Empty) ? value.Remove(value.Length - 1) : value;

					qty = Math.Abs(atQty.Qty);

					qtyToProcess = Math.Abs(atQty.Qty);

					dtNegativeQuantities.Rows.Add(stockId, whseId, lotId, binLocationId, typeName, value, qty, qtyToProcess);
				}

				// Availability is checked only for decreases. Available stock is on hand minus
				// reserved and both WIP quantities.
				if (this.Operation == InventoryOperation.Decrease)
				{
					DataTable dtAttributeQuantities = this.InventoryItem.ListItemAttributeQuantitiesGrouped();

					foreach (DataRow drNeg in dtNegativeQuantities.Rows)
					{
						string typeNameNeg = drNeg["TypeName"].ToString();
						string valueNeg = drNeg["Value"].ToString();
						int stockIdNeg = int.Parse(drNeg["StockID"].ToString());
						int whseIdNeg = int.Parse(drNeg["WhseID"].ToString());
						int lotIdNeg = int.Parse(drNeg["LotID"].ToString());
						int binLocationIdNeg = int.Parse(drNeg["BinLocationID"].ToString());

						qty = double.Parse(drNeg["Qty"].ToString());
						qtyToProcess = double.Parse(drNeg["QtyToProcess"].ToString());

						foreach (DataRow drPos in dtAttributeQuantities.Rows)
						{
							string typeNamePos = drPos["TypeName"].ToString();
							string valuePos = drPos["Value"].ToString();
							int stockIdPos = int.Parse(drPos["StockID"].ToString());
							int whseIdPos = int.Parse(drPos["WhseID"].ToString());
							int lotIdPos = int.Parse(drPos["LotID"].ToString());
							int binLocationIdPos = int.Parse(drPos["BinLocationID"].ToString());

							double qtyOnHand = double.Parse(drPos["QtyOnHand"].ToString());
							double qtyReserved = double.Parse(drPos["QtyReserved"].ToString());
							double qtyJCWIP = double.Parse(drPos["QtyJCWIP"].ToString());
							double qtyMFPWIP = double.Parse(drPos["QtyMFPWIP"].ToString());
							double stkQty = qtyOnHand - qtyReserved - qtyJCWIP - qtyMFPWIP;

							if (typeNamePos.Equals(typeNameNeg) && valuePos.Equals(valueNeg) &&
							    stockIdPos.Equals(stockIdNeg) && whseIdPos.Equals(whseIdNeg) && lotIdPos.Equals(lotIdNeg) && binLocationIdPos.Equals(binLocationIdNeg))
							{
								// Every matching row that exceeds the available quantity adds a
								// message, and the method still returns the full list.
								if (qty > stkQty)
								{
									valid = false;

									string[] arrayTypeName = typeNameNeg.Split(';');
									string[] arrayValue = valueNeg.Split(';');

									string sAppend = string.Empty;

									for (int i = 0; i < arrayTypeName.Count(); i++)
									{
										sAppend = sAppend + arrayTypeName[i] + ": \'" + arrayValue[i] + "\' ";
									}

									string negativeAttributeString = string.Format("Attributes: [{0}] - Quantity: {1} ; Available: {2}", sAppend.Trim(), qtyToProcess, stkQty);

									arrNegativeAttributes.Add(negativeAttributeString);

								}
							}
						}
					}
				}
			}

			arrayNegativeAttributes = arrNegativeAttributes.ToArray();
			return valid;
		}


		private void AddTransactionQty(double quantity, params AttributeTypeValue[] args) {
			
			AttributeCollection attcol = new AttributeCollection();

			foreach (AttributeTypeValue atv in args) {
				Attribute att = AttributesHelper.CreateAttribute(atv);
				attcol.Add(att);
			}

			AttributeTxQuantityCollection attqtycol = new AttributeTxQuantityCollection(this.AttributeTxQuantityGroup) { Qty = quantity };
			attqtycol.Add(attcol);
			this.AttributeTxQuantityGroup.Add(attqtycol);
		}

		private void ResetTransactionQty(double quantity, int index, out List<KeyValuePair<string, double>> prevQtyList) {
			AttributesHelper.ResetTransactionQty(this.AttributeTxQuantityGroup, quantity, 0, 0, index, out prevQtyList);
		}
		
		private void ReCalcLineQuantity() {
			this.Quantity = Math.Abs(this.AttributeTxQuantityGroup.TotalQty);
		}

		internal void CommitTransactionXml() {
			xAttribute = AttributesSerialization.InventoryTransactionAttribute(this.AttributeGroup, this.AttributeTxQuantityGroup, QuantitySource.InventoryTransaction, QuantityGroupType.InventoryTransaction);
		}
			
	}
}
