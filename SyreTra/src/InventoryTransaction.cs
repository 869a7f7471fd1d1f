/*
 * Builds and posts one stock movement for an inventory item: a quantity increase, a quantity
 * decrease or a cost-only adjustment. Callers set the item, warehouse, unit, quantity, costs and
 * transaction code through the properties, which mostly write straight into the tran record and
 * cache the objects they load. OnPost does the posting. It checks warehouse, bin, serial, lot and
 * attribute data, works out the debit or credit, posts the paired GL lines and any cost variance,
 * and then writes the record with tran.Execute. A cost adjustment of a warehouse-tracked item
 * without per-warehouse costing is then repeated, through clones, in every other warehouse. Set
 * the item before the unit, quantity and lot, because those values are converted or looked up
 * through it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Runtime.InteropServices;

namespace SyreTra
{
    /// <summary>
    /// This class represents an inventory transaction.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class InventoryTransaction : TransactionBase, ICloneable
    {
        /// <summary>
        /// The stored-procedure record that tran.Execute writes. Most public properties read and
        /// write its fields directly, and Clone gives each copy its own instance.
        /// </summary>
        internal SyreTra.Internal.Database.PostStTrans tran;
        internal UserDefinedFieldCollection userFields;
        private Branch branch;
        private InventoryItem stockItem;
        private Warehouse warehouse;
        private WarehouseContext warehouseContext;
        private TaxRate taxType;
        private Project project;
        private InventoryBin binLocation;
        private JobCard jobCard;
        /// <summary>
        /// Used to value stock-module movements and cost adjustments. OnPost replaces it with the
        /// item's current cost on any stock-module decrease and on an SADJ increase, so a value set
        /// by the caller only survives for WTrf, WIBTI and WIBTR increases and for cost
        /// adjustments.
        /// </summary>
        private double unitCost;
        /// <summary>
        /// Valuation rate for every module other than SADJ, WTrf, WIBTI and WIBTR; OnPost
        /// multiplies it by TotalQuantity and adds AdditionalCost.
        /// </summary>
        private double unitSellingPrice;
        /// <summary>
        /// Local and foreign amounts worked out in OnPost. Before postGL runs they are replaced by
        /// the stock value, and postGL reads them to fill both GL lines.
        /// </summary>
        private double debit;
        private double credit;
        private double foreignDebit;
        private double foreignCredit;
        /// <summary>
        /// Stocking-unit quantity times UnitCost, plus AdditionalCost for Standard costing; this is
        /// the figure the GL lines carry for increases and decreases.
        /// </summary>
        private double stockValue;
        private TransactionCodeBase tranCode;
        private Lot lot;
        private double trueTax;
        private double trueForeignTax;
        private SalesRepresentative salesRep;
        private GLTransaction glTran;
        /// <summary>
        /// Defaults to Increase. OnPost reverses it when a negative quantity is given, so reading
        /// Operation after posting can show the opposite of what was set.
        /// </summary>
        private InventoryOperation qtyOp = InventoryOperation.Increase;
        /// <summary>
        /// When false, OnPost skips the stock GL lines, but the cost variance step still runs.
        /// </summary>
        private bool postToGL = true;
        private GLAccount ovrDebitAccount = null;
        private GLAccount ovrCreditAccount = null;
        /// <summary>
        /// Owned by this transaction. The Account setter points it at the new item, and OnPost
        /// moves the numbers in it when the item is serial tracked.
        /// </summary>
        private SerialNumberCollection serialNumbers = new SerialNumberCollection();
        private LotTransaction.MovementParameters lotMovementParams;
        private Unit unit;
        private Currency currency;
        internal SqlXml xattribute = null;
        /// <summary>
        /// Attribute quantities for this line. Entries are added or reset only through
        /// SetAttributeQuantities, and their absolute total becomes the line quantity.
        /// </summary>
        private AttributeTxQuantityGroupCollection attributeTxQuantityGroup;
        private AttributeGroup attributeGroup;
        /// <summary>
        /// Set to true only by SetAttributeQuantities. When true, OnPost checks that the line
        /// quantity equals the attribute total and writes the attribute XML.
        /// </summary>
        private bool setAttributeQty;

      
        /// <summary>
        /// Constructor
        /// </summary>
        public InventoryTransaction() : base()
        {
            // Starts with stock and latest-cost updating on, empty order references, zero amounts
            // and an exchange rate of 1, so a transaction with no further settings posts in local
            // currency.
            this.tran = new SyreTra.Internal.Database.PostStTrans();
            this.userFields = new UserDefinedFieldCollection();
            this.tran.UserName = DatabaseContext.CurrentAgentName;
            this.tran.UpdateStock = true;
            this.tran.UpdateLatestCost = true;
            this.tran.ExtOrderNum = this.tran.Reference2 = this.tran.Order_No = string.Empty;
            this.tran.Debit = this.tran.Credit = this.tran.Tax_Amount = 0.0;
            this.tran.ForeignDebit = this.tran.ForeignCredit = this.tran.ForeignTax = 0.0;
            this.tran.ExchangeRate = 1.0;
            this.tran.Project = 0;
            // Defaults to a stock adjustment dated today. A different ModID changes how OnPost
            // values the movement and which accounts the GL lines use.
            this.ModID = ModuleID.SADJ;
            this.Date = DateTime.Today;
            this.glTran = new GLTransaction();
            this.lotMovementParams = new LotTransaction.MovementParameters();

            // The group is bound to this transaction and emptied. With setAttributeQty false,
            // OnPost skips the attribute checks until SetAttributeQuantities is called.
            this.attributeTxQuantityGroup = new AttributeTxQuantityGroupCollection(this);
            this.attributeTxQuantityGroup.Clear();
            this.setAttributeQty = false;

        }

        /// <summary>
        /// Validates the state of the transaction
        /// </summary>
        /// <returns>True if valid, else throws an exception</returns>
        public override bool Validate()
        {
            // The base checks run first, then the transaction code, module and date must be
            // present. The constructor fills the module and the date, so on a new object the usual
            // failure is a missing transaction code. Failures throw; the method never returns
            // false.
            base.Validate();

            if (tran.TrCodeID.IsNull) throw new EvolutionException("No transaction code was specified");
            if (tran.Id.IsNull) throw new EvolutionException("No module ID was specified");
            if (tran.TxDate.IsNull) throw new EvolutionException("No date was specified");

            return (true);
        }

        /// <summary>
        /// A user defined field class for the transaction
        /// </summary>
        internal UserDefinedFieldCollection UserFields
        {
            get { return this.userFields; }
        }

        /// <summary>
        /// Occurs when the inventory item's costing method is set to Average
        /// or Last and cost variance entries need to be posted. 
        /// If a GLDebit event arrives at a GLTransaction event handler
        /// with a GLCredit event following it that has the same account id, 
        /// set the GLCreditEventHandler's posted argument to true to cancel 
        /// the GLCreditEventHandler's execution.
        /// </summary>
        public event GLPostingEventHandler GLCostVarianceDebitPosting;

        /// <summary>
        /// Occurs when the inventory item's costing method is set to Average
        /// or Last and cost variance entries need to be posted. 
        /// If a GLCredit event arrives at a GLTransaction event handler
        /// with a GLDebit event following it that has the same account id, 
        /// set the GLDebitEventHandler's posted argument to true to cancel 
        /// the GLDebitEventHandler's execution.
        /// </summary>
        public event GLPostingEventHandler GLCostVarianceCreditPosting;

        #region Protected overridable method

       
        /// <summary>
        /// Occurs before the transaction is posted to the database. 
        /// This method is executed from within the OnPost method 
        /// before the bulk of the work is done. If you need to set 
        /// custom values in the underlying StoreProc posting 
        /// arguments then this is the place to do so.
        /// </summary>
        public event EventHandler BeforePost;


        /// <summary>
        /// Raises BeforePost with empty arguments. OnPost calls it after the record's amounts and
        /// account are set but before the GL posting and Execute, so handlers can still change what
        /// gets written.
        /// </summary>
        protected void beforePost()
        {
            if (this.BeforePost != null) this.BeforePost(this, new EventArgs());
        }

        /// <summary>
        /// Overrides the inherited OnPost method and posts the inventory 
        /// transaction, together with its GL entries, to the database.
        /// </summary>
        /// <returns>True if the posting was successful, else throws an exception.</returns>
        protected override bool OnPost()
        {
            // Validation comes first, so a missing code fails before anything is moved. The code's
            // IsDebitTrans is kept because postGL uses it to decide whether sales-module amounts
            // are swapped between the two GL lines.
            this.Validate(); // validate the transaction
            TransactionCode drCr = (TransactionCode)this.TransactionCode;
            this.isDebitTrans = drCr.IsDebitTrans;

            // This local context is used only by the cost-adjustment branch below and stays null
            // for items without warehouse tracking. It is separate from the warehouseContext field
            // behind the WarehouseContext property.
            WarehouseContext warehouseContext;
			if (this.InventoryItem.IsWarehouseTracked)
			{
                // On a normal posting the caller's warehouse must be set. On a cost-adjustment
                // iteration the context is taken from the item's list by WarehouseID. WarehouseID
                // is then written back from that context's warehouse, which also clears the cached
                // Warehouse.
                if (!this.IsCostAdjustmentIteration) // if dealing with the owning warehouse of the item
                {
                    RecordBase.RejectNull(this.Warehouse, "No warehouse was specified for inventory item '{0}'", this.InventoryItem.Code);
                    warehouseContext = this.stockItem[this.WarehouseID]; // copy the specified record 
                }
                else
                {
                    warehouseContext = this.stockItem.WarehouseContexts[this.WarehouseID]; // copy the specified record 
                    // iterating over the other warehouses so reset the record 
                    this.WarehouseID = warehouseContext.Warehouse.ID;
                }
			}
            else warehouseContext = null;


            // User fields are joined into one string. The audit number and branch come from the
            // defaults and the current branch context, not from the caller, and the branch is
            // written again just before posting.
            this.tran.cLineUserFields = (SqlString)this.UserFields.ConcatUDFCollection;
            this.tran.AuditNumber = (SqlString)Defaults.Audit; // grab the default audit number
            this.tran.TxBranchID = (SqlInt32)DatabaseContext._ContextBranch.ID; // grab the branch context
            // Both cost-update flags start on for every posting; the quantity branch below may
            // turn them off.
            this.tran.UpdateLatestCost = this.tran.UpdateStCost = (SqlBoolean)true; // these two flags are linked for this transaction type           
            // For quantity movements a negative quantity is made positive and the operation
            // reversed: Quantity -5 with Increase becomes 5 with Decrease. Decreases keep cost
            // updating only in the Rts module. Credit-note increases keep UpdateStCost but stop
            // the latest-cost update.
            if (this.qtyOp != InventoryOperation.CostAdjustment)
            {
                if (this.tran.Quantity < 0) // check if qty is negative
                { // make positive
                    this.tran.Quantity = Math.Abs(this.tran.Quantity.Value);
                    // reverse the operation
                    this.qtyOp = (this.qtyOp == InventoryOperation.Increase ? InventoryOperation.Decrease : InventoryOperation.Increase);
                }
				// if decreasing stock, only recalc the latest cost for the RTS module
                if (this.qtyOp == InventoryOperation.Decrease)
                {
                    if (this.ModID == ModuleID.Rts) this.tran.UpdateLatestCost = this.tran.UpdateStCost = (SqlBoolean)true;
                    else this.tran.UpdateLatestCost = this.tran.UpdateStCost = (SqlBoolean)false;
                }
                else if (this.ModID == ModuleID.Crn) this.tran.UpdateLatestCost = (SqlBoolean)false; // don't update the cost for increase credit notes
            }
			else // cost adj has the qty flag turned OFF, but the item CAN be serial tracked
                this.Quantity = 0;

            // set warehouse to null if the item is not warehouse tracked
            if (!((InventoryItem)this.Account).IsWarehouseTracked && this.WarehouseID != 0) this.WarehouseID = 0;
            if (((InventoryItem)this.Account).IsWarehouseTracked)
            {
                if (!this.IsCostAdjustmentIteration)
                {
                    RecordBase.RejectUnsaved(this.Warehouse, "Inventory item is warehouse-tracked but the assigned warehouse has not been saved to the database.");
                    if (this.Warehouse == null) throw new EvolutionException("Inventory item '{0}' is warehouse-tracked but a warehouse was not specified.", this.Account.Code);
                }
            }
            if (this.InventoryItem.IsWarehouseTracked)
			{
                if (!this.IsCostAdjustmentIteration)
				{
                    RecordBase.RejectNull(this.Warehouse, "No warehouse was specified for inventory item '{0}'", this.InventoryItem.Code);
                    if(!this.InventoryItem.IsServiceItem && this.Warehouse.AllowMultipleBins)  RecordBase.RejectNull(this.BinLocation, "Warehouse allow multiple bins, but no bin location was specified for inventory item '{0}'", this.InventoryItem.Code);
                }
			}

            // Serial numbers on an item without serial tracking are rejected for every operation,
            // cost adjustments included.
            if (this.serialNumbers.Count > 0 && !this.stockItem.IsSerialTracked)
                throw new EvolutionException(string.Format("{1} serial numbers were specified for non-serial-numbered item code '{0}'", this.InventoryItem.Code, serialNumbers.Count));

            // The serial count may not exceed Quantity plus the absolute WIP quantity, and under
            // strict tracking it must reach it. Example: with quantity 3 and strict tracking, 2
            // serials throw "Only 2 of the required 3" and 4 serials throw the first error.
            if (this.stockItem.IsSerialTracked && this.qtyOp != InventoryOperation.CostAdjustment)
            {
                // checking if the specified # of serialnumbers is greater than the qty adjusted on the transaction
                if (this.serialNumbers.Count > this.Quantity + Math.Abs(this.QuantityWIP))
                    throw new EvolutionException("{1} serial numbers were specified for item code '{0}' while the required quantity is {2}", this.InventoryItem.Code, serialNumbers.Count, this.Quantity);


				// if this is a strictly tracked item, make sure the sn's == qty!
                if (this.stockItem.IsStrictSerialTracked)
 				{
                     if (this.Quantity + Math.Abs(this.QuantityWIP) > this.serialNumbers.Count) 
                     {
                         if (this.serialNumbers.Count == 0) throw new EvolutionException("No serial numbers were specified for item code '{0}'", this.InventoryItem.Code);
                         else throw new EvolutionException("Only {1} of the required {2} serial numbers were specified for item code '{0}'", this.InventoryItem.Code, serialNumbers.Count, this.Quantity);

                     }
                }


                // Only stock adjustments set the serial movement here. An increase records the
                // numbers as gained; any other operation records them as lost after ResetSerial.
                // Other modules keep whatever movement the caller put on the collection.
                if (this.ModID == ModuleID.SADJ) // set movement param
                {
                    if (this.Operation == InventoryOperation.Increase) // serial numbers have been gained
                        this.serialNumbers.MovementParameters.Movement = SerialNumberTransaction.SerialNumberMovement.Gained;
                    else // stock has been lost
                    {
                        this.serialNumbers.MovementParameters.Movement = SerialNumberTransaction.SerialNumberMovement.Lost;
                        serialNumbers.ResetSerial(this.Operation);
                    }
                }
                // The collection needs this transaction as its context before Move applies the
                // numbers.
                this.serialNumbers.MovementParameters.Transaction = this;
                this.serialNumbers.Move(); // sort out the numbers
            }

            // finally move the lot if specified
            this.stockItem.ValidateLot(this.Lot);
            // ValidateLot above is called even when no lot is set. With a lot, the lot movement is
            // posted before the amounts are worked out, and the lot's ID is copied into the record
            // again after PostLotTran.
            if (this.Lot != null)
            {
                this.PostLotTran();
                this.tran.LotID = this.Lot.ID;
            }
			
			// debit & credit fields
            switch (this.qtyOp)
            {
                // Stock-movement modules value a decrease at the item's current unit cost for the
                // warehouse, replacing any UnitCost set by the caller, times the stock plus WIP
                // quantity. Sales modules use selling price times TotalQuantity plus
                // AdditionalCost. Example: 4 units at a cost of 2.50 give a credit of 10.00.
                case InventoryOperation.Decrease:
					if (this.ModID == ModuleID.SADJ || this.ModID == ModuleID.WTrf || this.ModID == ModuleID.WIBTI || this.ModID == ModuleID.WIBTR)
                    {
                        this.unitCost = this.InventoryItem.GetItemUnitCost(this.Warehouse);
                        this.credit = this.TotalStockingUnitQuantity * this.unitCost;
                        this.foreignCredit = Utils.ToCurrency(this.credit, this.ExchangeRate);
                    }
                    else
                    { // ignore the UnitCost property when working with any sales module
                        this.credit = this.TotalQuantity * this.unitSellingPrice + this.AdditionalCost;
                        this.foreignCredit = Utils.ToCurrency(this.credit, this.ExchangeRate);
                    }
					// The stored amounts are floored at the small positive constant, so a zero or
					// negative rounded value is never written as it is. The debit side is zeroed
					// because a decrease only credits.
					this.tran.Credit = Math.Max(Utils.CurrencyRound(this.credit), .000000001230);
                    this.tran.ForeignCredit = Math.Max(Utils.CurrencyRound(this.foreignCredit), .000000001230);
					this.tran.Debit = this.tran.ForeignDebit = this.debit = this.foreignDebit = 0;
                    break;
                // Only SADJ reloads the item's unit cost. WTrf, WIBTI and WIBTR keep the caller's
                // UnitCost, and sales modules use the selling price. Example: an SADJ increase of
                // 6 at an item cost of 3.00 gives a debit of 18.00.
                case InventoryOperation.Increase:
					if (this.ModID == ModuleID.SADJ || this.ModID == ModuleID.WTrf || this.ModID == ModuleID.WIBTI || this.ModID == ModuleID.WIBTR)
					{
						//if SADJ increasing qoh, make sure we use latest cost
						if (this.ModID == ModuleID.SADJ)this.unitCost = this.InventoryItem.GetItemUnitCost(this.Warehouse);
						this.debit = this.TotalStockingUnitQuantity * this.unitCost;
					}
					else
					{
						this.debit = this.TotalQuantity * this.unitSellingPrice + this.AdditionalCost;
					}
                    this.foreignDebit = Utils.ToCurrencyRounded(this.debit, this.ExchangeRate);
                    this.tran.Debit = Math.Max(Utils.CurrencyRound(this.debit), .000000001230);
                    this.tran.ForeignDebit = Math.Max(Utils.CurrencyRound(this.foreignDebit), .000000001230);
					this.tran.Credit = this.tran.ForeignCredit = this.credit = this.foreignCredit = 0;
                    break;
                // The adjustment is the quantity on hand times the gap between the new UnitCost
                // and the current cost. The quantity comes from the warehouse context under
                // per-warehouse costing or during an iteration, and from the item's total
                // otherwise; && binds before || in this test.
                case InventoryOperation.CostAdjustment:
                    double dblQty;
                    if (this.stockItem.IsWarehouseTracked && Defaults.STDefaults.bCostPerWarehouse || this.IsCostAdjustmentIteration)
                        dblQty = warehouseContext.QtyOnHand;
                    else
                        dblQty = this.stockItem.QtyOnHand;
                    // Example: 10 on hand at a current cost of 5.00 with a new cost of 6.50 gives
                    // a delta of 15.00 and a debit. A new cost of 4.00 gives -10.00 and a credit
                    // of 10.00. A zero delta takes the debit branch and stores the floor constant.
                    double delta = dblQty * (unitCost - this.InventoryItem.GetItemUnitCost(warehouseContext));
                    this.tran.Quantity = 0.0;
                    if (delta >= 0)
                    {
                        this.debit = delta;
                        this.foreignDebit = Utils.ToCurrencyRounded(this.debit, this.ExchangeRate);
                        this.tran.Debit = Math.Max(Utils.CurrencyRound(this.debit), .000000001230);
                        this.tran.ForeignDebit = Math.Max(Utils.CurrencyRound(this.foreignDebit), .000000001230);
                        this.tran.Credit = this.tran.ForeignCredit = this.credit = this.foreignCredit = 0;
                    }
                    else
                    {
                        this.credit = -delta;
                        this.foreignCredit = Utils.ToCurrencyRounded(this.credit, this.ExchangeRate);
                        this.tran.Credit = Math.Max(Utils.CurrencyRound(this.credit), .000000001230);
                        this.tran.ForeignCredit = Math.Max(Utils.CurrencyRound(this.foreignCredit), .000000001230);
                        this.tran.Debit = this.tran.ForeignDebit = this.debit = this.foreignDebit = 0;
                    }
                    break;
            }

			
			// finally, set the unit cost and the cost of the transaction
			this.tran.Cost = this.unitCost;

            // set the stock GL account
            this.tran.GLAccountID = (SqlInt32)this.StockAccountID(drCr);

            // Attribute quantities set through SetAttributeQuantities must add up to the record's
            // quantity. The stocking-unit figure in tran is compared with the absolute attribute
            // total, and the attribute XML is stored only if they match.
            if (this.InventoryItem != null && this.InventoryItem.IsAttribute)
            {
                if (this.setAttributeQty)
                {
                    if (this.tran.Quantity.Value != Math.Abs(this.AttributeTxQuantityGroup.TotalQty))
                        throw new EvolutionException(String.Format("Transaction quantity of : {0} not equal to the total attribute quantity of : {1}",
                                                                   this.tran.Quantity.Value,
                                                                   Math.Abs(this.AttributeTxQuantityGroup.TotalQty)));
                    this.CommitTransactionXml();
                }
            }
           

            // At an exchange rate of 1 the foreign amounts copy the local ones. Otherwise debit,
            // credit and tax each need a foreign amount whenever the local one is nonzero, and a
            // nonzero foreign amount must not convert to zero.
            if (this.ExchangeRate == 1.0)
            {
                this.tran.ForeignDebit = this.Debit;
                this.tran.ForeignCredit = this.Credit;
                this.tran.ForeignTax = this.Tax;
            }
            else
            {
                if ((this.Debit != 0 && this.tran.ForeignDebit == 0) || (this.tran.ForeignDebit != 0 && Utils.ToCurrency(this.tran.ForeignDebit.Value, this.ExchangeRate) == 0))
                    throw new EvolutionException("No foreign GL debit amount specified");
                if ((this.Credit != 0 && this.tran.ForeignCredit == 0) || (this.tran.ForeignCredit != 0 && Utils.ToCurrency(this.tran.ForeignCredit.Value, this.ExchangeRate) == 0))
                    throw new EvolutionException("No foreign GL credit amount specified");
                if ((this.Tax != 0 && this.tran.ForeignTax == 0) || (this.tran.ForeignTax != 0 && Utils.ToCurrency(this.tran.ForeignTax.Value, this.ExchangeRate) == 0))
                    throw new EvolutionException("No foreign GL tax amount specified");
            }

            // Ensure the transaction will be re-added to the database
            this.tran.AutoIdx = SqlInt64.Null;
            this.tran.TxBranchID = (SqlInt32)DatabaseContext._ContextBranch.ID;
            this.beforePost();


            // calculate the stock value
            if (this.InventoryItem.CostingMethod == InventoryCostingMethod.Standard)
                this.stockValue = (this.StockingUnitQuantity * unitCost) + this.AdditionalCost;
            else
                this.stockValue = this.StockingUnitQuantity * unitCost;
            // The GL amounts are replaced by the stock value, while the amounts already in tran
            // stay as computed above. Example: a sale of 3 at a selling price of 15 and a cost of
            // 10 keeps a tran credit of 45 but posts a GL credit of 30. Cost adjustments keep
            // their delta.
            switch (this.qtyOp)
            {
                case InventoryOperation.Decrease:
                    this.credit = this.stockValue;
                    this.foreignCredit = Utils.ToCurrency(this.credit, this.ExchangeRate);
                    this.foreignDebit = this.debit = 0;
                    break;
                case InventoryOperation.Increase:
                    this.debit = this.stockValue;
                    this.foreignDebit = Utils.ToCurrency(this.debit, this.ExchangeRate);
                    this.foreignCredit = this.credit = 0;
                    break;
                case InventoryOperation.CostAdjustment:
                    break;
            }

            // GL lines are posted only when the code is a TransactionCode. With PostToGL false the
            // stock lines are skipped, but the cost variance is still handled. Both run before
            // Execute writes the movement.
            if (this.TransactionCode is TransactionCode)
            {
                if (this.postToGL)
                    postGL((TransactionCode)this.TransactionCode);

                this.handleCostVariance();
            }


            // Execute writes the record. After that, an iteration posts the same cost adjustment
            // in every other warehouse of the item.
            this.tran.Execute();

            // if being called from an iteration, don't do this bit
            if (IsCostAdjustmentIteration)
                PostCostAjustmentIteration();

			//Update the average and latest cost on the item when cost adjustment is done on a service item
			if (this.qtyOp == InventoryOperation.CostAdjustment && this.InventoryItem.IsServiceItem)
            {
                // A cost adjustment on a service item sets its average, latest and standard costs
                // all to UnitCost and saves the item.
                this.InventoryItem.AverageUnitCost = this.UnitCost;
                this.InventoryItem.LatestUnitCost = this.UnitCost;
                this.InventoryItem.StandardUnitCost = this.UnitCost;
                this.InventoryItem.Save();
            }
            return (true);
        }

       


        /// <summary>
        /// calculates cost adjustment entries where appropriate.
        /// </summary>
        private void handleCostVariance()
        {
            // Runs only for increases of items that are not Standard-costed. It compares the
            // incoming UnitCost with the current cost and posts the difference as a pair of GL
            // lines. The variance is worked out before Execute writes this movement.
            if (this.InventoryItem.CostingMethod != InventoryCostingMethod.Standard &&
                this.qtyOp == InventoryOperation.Increase)
            // for 'Weighted Average' & 'Last Cost' 
            { // post the gl entries for the variance in stock cost values
                // The shared header fields are refreshed on the reused glTran before accounts and
                // amounts are set.
                this.populateGLTran();
                double dblThisQty, dblThisCost;
                // Quantity and cost come from the transaction's warehouse for warehouse-tracked
                // items, and from the item totals otherwise.
                if (this.InventoryItem.IsWarehouseTracked)
                {
                    dblThisQty = this.InventoryItem[this.Warehouse].QtyOnHand;
                    dblThisCost = this.InventoryItem[this.Warehouse].UnitCost;
                }
                else
                {
                    dblThisQty = this.InventoryItem.QtyOnHand;
                    dblThisCost = this.InventoryItem.UnitCost;
                }

                double dblVariance;
                if (this.InventoryItem.CostingMethod != InventoryCostingMethod.Standard)
                {
                    // With latest-cost updating on, the variance is the cost change times the
                    // stock on hand: 100 on hand at 10.00, receiving at 12.00, gives 200.00. With
                    // it off, it is the current cost less UnitCost times this quantity: 5 received
                    // at 9.00 against 10.00 gives 5.00.
                    if (this.tran.UpdateLatestCost)
                        dblVariance = Utils.CurrencyRound((this.unitCost - dblThisCost) * dblThisQty);
                    else
                        dblVariance = Utils.CurrencyRound((dblThisCost - this.unitCost) * this.Quantity);
                }
                else
                {
                    if (this.tran.UpdateLatestCost)
                    {
                        dblVariance = Utils.CurrencyRound((dblThisCost - this.unitCost) * (double)this.tran.Quantity + (this.AdditionalCost * -1));
                        this.tran.Cost = Utils.CurrencyRound((this.tran.Cost.Value + (this.AdditionalCost / (double)this.tran.Quantity)));
                    }
                    else
                        dblVariance = Utils.CurrencyRound((this.unitCost - dblThisCost) * dblThisQty);
                }

                // Nothing is posted for a zero variance. A negative variance is posted with
                // negative amounts.
                if (dblVariance != 0)
                {
                    // The debit line goes to OverrideCreditAccount if set, which postGL may have
                    // filled for SADJ, and otherwise to the code's debit account. The credit line
                    // goes to the item's cost variance account for the warehouse. Each line is
                    // posted here unless an event handler marks it as posted.
                    if (this.OverrideCreditAccount == null)
                        this.glTran.AccountID = ((TransactionCode)this.tranCode).DebitAccountID;
                    else
                        this.glTran.Account = this.OverrideCreditAccount;

                    this.glTran.Debit = dblVariance;
                    this.glTran.ForeignDebit = Utils.ToCurrency(dblVariance, this.ExchangeRate);

                    if (!this.onPostingGLCostVarianceDebit(this.glTran)) this.glTran.Post();

                    this.glTran.AccountID = this.InventoryItem.GetItemCostVarianceAccountID(this.Warehouse);
                    this.glTran.Credit = dblVariance;

                    this.glTran.ForeignCredit = Utils.ToCurrency(dblVariance, this.ExchangeRate);

                    if (!this.onPostingGLCostVarianceCredit(this.glTran)) this.glTran.Post();
                }
            }
        }

        /// <summary>
        /// Repeats the cost adjustment in every other warehouse context of the item; the one in
        /// WarehouseID was already posted by OnPost. Each clone is valued with its own warehouse's
        /// quantity on hand and current cost.
        /// </summary>
        private void PostCostAjustmentIteration()
        {
            // get a collection of warehouse contexts neither 'NULL' nor the warehouse used in the main transaction
            IEnumerable<WarehouseContext> collection =
                from i in stockItem.WarehouseContexts.OfType<WarehouseContext>()
                where (!i.Warehouse.ID.Equals(WarehouseID))
                select i;
            // iterate and clone, post, loop again 
            double delta, dblQty;
            foreach (WarehouseContext i in collection)
            {
                // MemberwiseClone shares reference fields such as glTran and serialNumbers with
                // this object. Only tran is a separate copy, made in Clone.
                InventoryTransaction cost = (InventoryTransaction)this.Clone();
                // An AutoIdx of 0 marks the copy as a new record. The context is assigned straight
                // to the clone's field, and Warehouse is set to match it.
                cost.tran.AutoIdx = 0L; // set as new transaction
                cost.warehouseContext = i;
                cost.Warehouse = i.Warehouse;

                // don't use item qty's here - this is a single warehouse iteration
                dblQty = i.QtyOnHand;
                // Example: 8 on hand in this warehouse at a current cost of 4.00 with a new
                // UnitCost of 5.00 gives a delta of 8.00, posted as a debit. A warehouse with
                // nothing on hand gives 0 and is skipped.
                delta = dblQty * (cost.unitCost - cost.InventoryItem.GetItemUnitCost(i));
                cost.Quantity = 0.0;

                if (delta > 0)
                {
                    cost.debit = delta;
                    cost.foreignDebit = Utils.ToCurrencyRounded(cost.debit, cost.ExchangeRate);
                    cost.tran.Debit = Math.Max(Utils.CurrencyRound(cost.debit), .000000001230);
                    cost.tran.ForeignDebit = Math.Max(Utils.CurrencyRound(cost.foreignDebit), .000000001230);
                    cost.tran.Credit = cost.tran.ForeignCredit = cost.credit = cost.foreignCredit = 0;
                }
                else if (delta < 0)
                {
                    cost.credit = -delta;
                    cost.foreignCredit = Utils.ToCurrencyRounded(cost.credit, cost.ExchangeRate);
                    cost.tran.Credit = Math.Max(Utils.CurrencyRound(cost.credit), .000000001230);
                    cost.tran.ForeignCredit = Math.Max(Utils.CurrencyRound(cost.foreignCredit), .000000001230);
                    cost.tran.Debit = cost.tran.ForeignDebit = cost.debit = cost.foreignDebit = 0;
                }
                else if (delta == 0) continue; // no cost adjustment posted

                // Unlike OnPost, the clone's record is written before its GL lines. The override
                // accounts copied from the original are cleared so that postGL looks up the group
                // accounts for this clone's warehouse.
                if (cost.TransactionCode is TransactionCode) // if there's a TransactionCode, post the transaction and its GL entries
                {
                    cost.tran.Execute();
                    if(cost.postToGL)
                    {
                        cost.OverrideDebitAccount = cost.OverrideCreditAccount = null;
                        cost.postGL((TransactionCode)cost.TransactionCode);
                    }
                    cost.handleCostVariance();
                }
            }
        }

        #endregion


        /// <summary>
        /// PerformsIN or OUT movements of the lot.
        /// </summary>
        internal void PostLotTran()
        {
            // Builds a lot movement from the lot and the caller's movement parameters. Nothing is
            // posted for items without lot tracking or for cost adjustments.
            LotTransaction lotTran = new LotTransaction();
            lotTran.Lot = this.Lot;
            lotTran.Parameters = this.LotMovementParameters;

            // cost adj. does not affect actual stock qty's
            if (stockItem.IsLotTracked && qtyOp != InventoryOperation.CostAdjustment)
            {
                // An outgoing lot must already be saved, with an ID of 1 or more. Expiry is
                // enforced only on OInv lines for items whose lots expire, by comparing the lot's
                // expiry date with the transaction date.
                if(this.Operation == InventoryOperation.Decrease)
                {
                    if(this.Lot.ID < 1) throw new EvolutionException("Lot '{0}' for inventory item '{1}' has not been saved and therefore cannot be used on an outgoing transaction.", lot.Code, this.InventoryItem.Code);
                    if( this.Lot.ExpiryDate < this.Date && this.ModID == ModuleID.OInv && stockItem._LotsExpire )
                        throw new EvolutionException("Lot '{0}' for inventory item '{1}' has expired.  Expiry date: {2:d}; transaction date: {3:d}.", lot.Code, this.InventoryItem.Code, lot.ExpiryDate, this.Date);
                }

                // sort out defaults
                if (this.LotMovementParameters.Movement == LotTransaction.LotMovement.Unknown)
                {
                    // When no movement is given, SADJ and WTrf get an in or out action from the
                    // operation. Other modules get no action assigned here.
                    if (this.ModID == ModuleID.SADJ)
                    {
                        if (this.Operation == InventoryOperation.Increase)
                            lotTran.Action = LotTransaction.LotMovement.Adjusted_in;
                        else lotTran.Action = LotTransaction.LotMovement.Adjusted_out;
                    }
                    else if (this.ModID == ModuleID.WTrf)
                    {
                        if (this.Operation == InventoryOperation.Increase)
                            lotTran.Action = LotTransaction.LotMovement.Transfer_to_whse;
                        else lotTran.Action = LotTransaction.LotMovement.Transfer_from_whse;
                    }
                }
                else lotTran.Action = this.LotMovementParameters.Movement;
				
                // The lot movement is posted with this transaction as its context.
                lotTran.Post(this);
            }
        }

        private GLAccount getOverrideStockAccount()
        {
            // The warehouse context's group stock account takes precedence over the item group's.
            // A zero ID counts as not set, null means no override, and a new GLAccount is built on
            // each call.
            InventoryGroup invGrp = this.InventoryItem.Group;
            WarehouseContext wComm = this.WarehouseContext;

            if (wComm != null && wComm.Group != null && wComm.Group.StockAccountID != 0)
                return new GLAccount(wComm.Group.StockAccountID);
            else if (invGrp != null && invGrp.StockAccountID != 0)
                return new GLAccount(invGrp.StockAccountID);
            else
                return null;
        }

        private GLAccount getOverrideStockAdjustmentAccount()
        {
            // Same precedence as the stock account: the warehouse group's adjustment account
            // first, then the item group's, else null.
            InventoryGroup invGrp = this.InventoryItem.Group;
            WarehouseContext wComm = this.WarehouseContext;

            if (wComm != null && wComm.Group != null && wComm.Group.AdjustmentAccountID != 0)
                return new GLAccount(wComm.Group.AdjustmentAccountID);
            else if (invGrp != null && invGrp.AdjustmentAccountID != 0)
                return new GLAccount(invGrp.AdjustmentAccountID);
            else
                return null;
        }

        private double convertUnitValue(double input)
        {
            if (input != 0 && this.Unit != null)
                return this.InventoryItem.StockingUnit.Conversions.ConvertTo(this.Unit, input);
            else
                return input;
        }


        /// <summary>
        /// Posts debit and credit GL entries.
        /// </summary>
        /// <param name="tranCode"></param>
        private void postGL(TransactionCode tranCode)
        {
            // Posts two lines, the debit account first and then the credit account, each through
            // an event that can take over the posting. For SADJ with no override set, the group
            // accounts are looked up and stored in the override properties, so they stay on the
            // object for the cost variance step that follows.
            populateGLTran();

            if (this.OverrideDebitAccount == null && this.ModID == ModuleID.SADJ) 
                this.OverrideDebitAccount = getOverrideStockAccount();

            if (this.OverrideDebitAccount == null) glTran.AccountID = tranCode.DebitAccountID; 
                else glTran.Account = this.OverrideDebitAccount;

            // For stock modules the first line carries the amounts as computed: an increase of 30
            // debits the debit account with 30, and a decrease credits it with 30. Other modules
            // swap debit and credit when the code is a debit transaction.
            if (this.ModID == ModuleID.SADJ || this.ModID == ModuleID.WTrf || this.ModID == ModuleID.WIBTI || this.ModID == ModuleID.WIBTR)
            {
                glTran.Debit = this.debit;
                glTran.ForeignDebit = this.foreignDebit;
                glTran.Credit = this.credit;
                glTran.ForeignCredit = this.foreignCredit;
            }
            else
            {
                if (this.isDebitTrans)
                { // for credit notes, etc
                    glTran.Debit = this.credit;
                    glTran.ForeignDebit = this.foreignCredit;
                    glTran.Credit = this.debit;
                    glTran.ForeignCredit = this.foreignDebit;
                }
                else
                { // for invoices, etc
                    glTran.Debit = this.debit;
                    glTran.ForeignDebit = this.foreignDebit;
                    glTran.Credit = this.credit;
                    glTran.ForeignCredit = this.foreignCredit;
                }
            }
            if (!this.onPostingGLDebit(this.glTran)) this.glTran.Post();

            // The second line carries the mirror image of the first, so the pair balances: the
            // increase of 30 credits the credit account with 30.
            if (this.OverrideCreditAccount == null && this.ModID == ModuleID.SADJ) 
                this.OverrideCreditAccount = getOverrideStockAdjustmentAccount();
            if (this.OverrideCreditAccount == null) glTran.AccountID = tranCode.CreditAccountID; 
                else glTran.Account = this.OverrideCreditAccount;

            if (this.ModID == ModuleID.SADJ || this.ModID == ModuleID.WTrf || this.ModID == ModuleID.WIBTI || this.ModID == ModuleID.WIBTR)
            {
                glTran.Debit = this.credit;
                glTran.ForeignDebit = this.foreignCredit;
                glTran.Credit = this.debit;
                glTran.ForeignCredit = this.foreignDebit;
            }
            else
            {
                if (this.isDebitTrans)
                { // for credit notes, etc
                    glTran.Debit = this.debit;
                    glTran.ForeignDebit = this.foreignDebit;
                    glTran.Credit = this.credit;
                    glTran.ForeignCredit = this.foreignCredit;
                }
                else
                { // for invoices, etc
                    glTran.Debit = this.credit;
                    glTran.ForeignDebit = this.foreignCredit;
                    glTran.Credit = this.debit;
                    glTran.ForeignCredit = this.foreignDebit;
                }
            }
            if (!this.onPostingGLCredit(this.glTran)) this.glTran.Post();
        }

        private void populateGLTran()
        {
            // Copies the header fields, currency and rate onto the reused glTran; callers set the
            // account and amounts per line. GL lines take GLDescription, which can differ from
            // Description.
            this.glTran.ModID = this.ModID;
            this.glTran.Date = this.Date;
            this.glTran.Description = this.GLDescription;
            this.glTran.Reference = this.Reference;
            this.glTran.Reference2 = this.Reference2;
            this.glTran.OrderNo = this.OrderNo;
            this.glTran.ExtOrderNo = this.ExtOrderNo;
            this.glTran.ProjectID = this.ProjectID;
            this.glTran.TransactionCode = this.TransactionCode;
            this.glTran.tran.DrCrAccount = this.tran.DrCrAccount;
            this.glTran.Currency = this.Currency;
            this.glTran.ExchangeRate = this.ExchangeRate;

        }


		/// <summary>
		/// Raises the OnPostingGLCostVarianceDebit event.
		/// </summary>
		/// <param name="tran"></param>
		/// <returns>True if the event was handled, false if not</returns>
		protected bool onPostingGLCostVarianceDebit(GLTransaction tran)
		{
			// With no subscribers the result is false and the caller posts the line itself. With
			// subscribers, the Posted flag they set decides.
			if (this.GLCostVarianceDebitPosting != null)
			{
				GLPostingEventArgs args = new GLPostingEventArgs(tran);
				this.GLCostVarianceDebitPosting(this, args);
				return(args.Posted);
			}
			else return(false);
		}

		/// <summary>
		/// Raises the OnPostingGLCostVarianceCredit event.
		/// </summary>
		/// <param name="tran"></param>
		/// <returns>True if the event was handled, false if not</returns>
		protected bool onPostingGLCostVarianceCredit(GLTransaction tran)
		{
			// Same contract as the debit event: Posted set to true by a handler means the caller
			// does not post the credit line.
			if (this.GLCostVarianceCreditPosting != null)
			{
				GLPostingEventArgs args = new GLPostingEventArgs(tran);
				this.GLCostVarianceCreditPosting(this, args);
				return(args.Posted);
			}
			else return(false);
		}

    
        

        // -- overridden property definitions => for documentation see TransactionBase

        public override Module Module
        { get { return (Module.Inventory); } }

        public override AccountBase Account
        {
            get
            {
                // Loads the item on first use from AccountLink, unless the link is null or zero.
                if (this.stockItem == null)
                    if(!TransactionBase.IsNullOrZero(tran.AccountLink))
                        this.stockItem = new InventoryItem(this.tran.AccountLink.Value);
                return (this.stockItem);
            }
            set
            {
                // Null clears both the link and the item. Any other value must be an InventoryItem
                // compatible with this transaction's branch.
                if(value == null)
                {
                    this.tran.AccountLink = 0;
                    this.stockItem = null;
                }
                else
                {
                    string acctType = string.Empty;
                    if (!Utils.IsOfType(value, typeof(InventoryItem), out acctType)) throw new EvolutionException("Account must be of type : '{0}'", acctType);
                    BranchedRecordBase.ValidateTransactionCompatibility(value, this);

                    if (value == null) this.tran.AccountLink = 0;
                    else this.tran.AccountLink = value.ID;
                    this.stockItem = value as InventoryItem;

                    if (this.stockItem != null)
                    {
                        // A new item resets the unit to its stocking unit and copies its
                        // commission flag; stockItem is assigned first, so the conversion uses the
                        // new item. The serial collection is pointed at the item and the lot is
                        // dropped, so set the lot after the item.
                        this.Unit = this.stockItem.StockingUnit;
                        this.tran.ChargeComm = this.stockItem.IsCommissionable;
                    }

                    this.serialNumbers.InventoryItem = this.stockItem;
                    this.lot = null; // invalidate current lot because it's now for a different item.
                }
            }
        }
      
       

        /// <summary>
        /// The unit of the transaction
        /// </summary>
        /// <remarks>
        /// The Quantity and UnitCost properties of the transaction 
        /// are in the same unit. Changing the unit converts the quantity and unit cost</remarks>
        public Unit Unit
        {
            get { return this.unit; }
            set
            {
                // The quantity is read in the old unit and written back in the new one. The figure
                // in transaction units stays the same, and the stored stocking-unit quantity is
                // recomputed. An equal unit changes nothing.
                if (!RecordBase.AreEqual(this.unit, value))
                {
                    double qty = this.Quantity;
                    this.unit = value;
                    this.Quantity = qty;
                }
            }
        }

        /// <summary>
        /// Database Unit ID
        /// </summary>
        public int UnitID
        {
            get { return (this.unit == null ? 0 : this.unit.ID); }
            set
            {
                // An unchanged ID returns early. A positive ID loads that unit and zero or less
                // clears it, both through the Unit setter, so the quantity is kept as described
                // there.
                if (value == this.UnitID) return;
                if (value > 0) this.Unit = new Unit(value);
                else this.Unit = null;
            }
        }

        /// <summary>
        /// Database Till ID
        /// </summary>
        public int TillID
        {
            // The explicit SqlInt32 cast throws if no till ID has been stored.
            get { return (int)this.tran.TillID; }
            set { this.tran.TillID = value; }
        }

        /// <summary>
        /// The inventory item of the transaction
        /// </summary>
        public InventoryItem InventoryItem
        {
            // Reads through Account, so the item loads on first use from AccountLink.
            get { return ((this.Account == null) ? null : this.Account as InventoryItem); }
            set { 
                // Goes through the Account setter, so all its resets apply. Manual-cost updating
                // is then switched on only for Standard-costed items, and off when the item is
                // cleared.
                this.Account = value;
                // dirty the update stock flag if updating stock c-stock - this is SED
                this.tran.UpdateManualCost = (value != null && value.CostingMethod == InventoryCostingMethod.Standard); 
            }
        }

        /// <summary>
        /// The database ID of the inventory item for the transaction
        /// </summary>
        public override int AccountID
        {
            // The explicit cast throws while AccountLink is null.
            get { return ((int)tran.AccountLink); }
            set
            {
                // A changed ID drops the cached item so it reloads on next use. Unlike the Account
                // setter, this does not reset the unit, the serial item or the lot.
                if (this.tran.AccountLink.IsNull || this.tran.AccountLink != value)
                {
                    this.stockItem = null;
                    this.tran.AccountLink = value;
                }
            }
        }

        

        /// <summary>
        /// The date of the transaction
        /// </summary>
        public override DateTime Date
        {
            get { return this.tran.TxDate.Value; }
            // Only the date part is stored, so any time of day is dropped.
            set { this.tran.TxDate = value.Date; }
        }

        /// <summary>
        /// The transaction code of the transaction
        /// </summary>
        public override TransactionCodeBase TransactionCode
        {
            get
            {
                if (this.tranCode == null)
                    if (!this.tran.TrCodeID.IsNull || this.tran.TrCodeID != 0) this.tranCode = new TransactionCode(this.tran.TrCodeID.Value);
                    else return null;
                // The code is cached after its first load; the setters below replace the cache.
                return (this.tranCode);
            }
            set
            {
                // A null value throws here because its ID is read. The description is filled from
                // the code only when none has been set yet, and that also sets GLDescription.
                this.tran.TrCodeID = value.ID; this.tranCode = value;
                if (this.tran.Description.IsNull) Description = this.tranCode.Description;
			}
        }

       
        /// <summary>
        /// The database ID of the transaction code for the transaction
        /// </summary>
        public override int TransactionCodeID
        {
            get  { return ((int)this.tran.TrCodeID); }
            // Writes the ID and replaces the cached code with a new TransactionCode for it.
            set { this.tran.TrCodeID = value; this.tranCode = new TransactionCode(value); }
        }

        /// <summary>
        /// The order number of the transaction
        /// </summary>
        public override string OrderNo
        {
            // A null order number reads as an empty string; the constructor sets it to empty.
            get { return(this.tran.Order_No.IsNull ? string.Empty : this.tran.Order_No.Value); }
            set { this.tran.Order_No = value; }
        }

        /// <summary>
        /// The external order number of the transaction
        /// </summary>
        public override string ExtOrderNo
        {
            get { return(this.tran.ExtOrderNum.IsNull ? string.Empty : this.tran.ExtOrderNum.Value); }
            set { this.tran.ExtOrderNum = value; }
        }

        /// <summary>
        /// The project of the transaction
        /// </summary>
        public override Project Project
        {
            get
            {
                // Loaded on first use when the stored project ID is neither null nor zero.
                if (this.project == null)
                    if (!TransactionBase.IsNullOrZero(this.tran.Project))
                        this.project = new Project(this.tran.Project.Value);
                return this.project;
            }
            set
            {
                // Unsaved projects are rejected and the branch must match. Null stores 0.
                RecordBase.RejectUnsaved(value);
                BranchedRecordBase.ValidateTransactionCompatibility(value, this);

                this.project = value;
                if (value == null) this.tran.Project = 0;
                else this.tran.Project = value.ID;
            }
        }

        /// <summary>
        /// The database ID of the project for the transaction
        /// </summary>
        public override int ProjectID
        {
            // Writes only the record field; the cached project field is left as it is.
            get { return ((int)this.tran.Project); }
            set { this.tran.Project = value; }
        }

        /// <summary>
        /// The bin location for the item
        /// </summary>
        public InventoryBin BinLocation
        {
            get
            {
                // Loaded on first use from BinLocationID when it is neither null nor zero.
                if (this.binLocation == null)
                    if (!TransactionBase.IsNullOrZero(this.tran.BinLocationID))
                        this.binLocation = new InventoryBin(this.tran.BinLocationID.Value);
                return this.binLocation;
            }
            set
            {
                // Unsaved bins are rejected and the branch must match. Null stores 0.
                RecordBase.RejectUnsaved(value);
                BranchedRecordBase.ValidateTransactionCompatibility(value, this);

                this.binLocation = value;
                if (value == null) this.tran.BinLocationID = 0;
                else this.tran.BinLocationID = value.ID;
            }
        }

        /// <summary>
        /// The database ID of the bin location for the transaction
        /// </summary>
        public int BinLocationID
        {
            get
            {
                // Each read with a nonzero ID builds a new InventoryBin into the cache before the
                // ID is returned.
                if (!TransactionBase.IsNullOrZero(this.tran.BinLocationID))
                {
                    this.binLocation = new InventoryBin(this.tran.BinLocationID.Value);
                    return this.tran.BinLocationID.Value;
                } else return 0;
            }
            set { this.tran.BinLocationID = value; }
        }

        /// <summary>
        /// The description of the transaction
        /// </summary>
        public override string Description
        {
            get { return(this.tran.Description.IsNull ? string.Empty : this.tran.Description.Value); }
            set
            {
                // Also sets GLDescription; set GLDescription afterwards to give the GL lines a
                // different text.
                this.tran.Description = value;
                this.GLDescription = value;
            }
        }

        /// <summary>
        /// Used internally to store a different custom description for the GL postings.
        /// </summary>
        internal string GLDescription { get; set; }

        /// <summary>
        /// The reference of the transaction
        /// </summary>
        public override string Reference
        {
            get { return(this.tran.Reference.IsNull ? string.Empty : this.tran.Reference.Value); }
            set { this.tran.Reference = value; }
        }

        /// <summary>
        /// The second reference of the transaction
        /// </summary>
        public override string Reference2
        {
            get { return(this.tran.Reference2.IsNull ? string.Empty : this.tran.Reference2.Value); }
            set { this.tran.Reference2 = value; }
        }

        /// <summary>
        /// The debit value of the transaction
        /// </summary>
        public override double Debit
        {
            // The value OnPost stored in the record. The setter always throws, because OnPost
            // derives the amounts from quantity and cost.
            get { return (this.tran.Debit.Value); }
            set { throw new EvolutionException("When using the inventory module, set the UnitCost and Quantity fields instead of Debit/Credit"); }
        }

        /// <summary>
        /// The credit value of the transaction
        /// </summary>
        public override double Credit
        {
            get { return(this.tran.Credit.Value); }
            set { throw new EvolutionException("When using the inventory module, set the UnitCost and Quantity fields instead of Debit/Credit"); }
        }

        /// <summary>
        /// The tax rate object of the transaction
        /// </summary>
        public override TaxRate TaxRate
        {
            get
            {
                // Loaded on first use when the tax type ID is neither null nor zero.
                if (this.taxType == null)
                    if (!TransactionBase.IsNullOrZero(this.tran.TaxTypeID))
                        this.taxType = new TaxRate(this.tran.TaxTypeID.Value);
                return(this.taxType);
            }
            set
            {
                // Null stores 0 as the tax type ID.
                this.taxType = value;
                if (value == null) this.tran.TaxTypeID = 0;
                else this.tran.TaxTypeID = value.ID;
            }
        }

        /// <summary>
        /// The database ID of the tax rate for the transaction
        /// </summary>
        public override int TaxRateID
        {
            // Reading a null tax type ID throws, because .Value is read directly.
            get { return(this.tran.TaxTypeID.Value); }
            set { this.tran.TaxTypeID = value; }
        }

        /// <summary>
        /// The tax amount of the transaction, always in local currency and always unsigned.
        /// </summary>
        public override double Tax
        {
            // The signed rounded value is kept here and only its absolute value goes to the
            // record: a tax of -15 reads back as -15 but is stored as 15.
            get { return(trueTax); }
            set {
                  trueTax = Utils.CurrencyRound(value);
                  this.tran.Tax_Amount = Math.Abs(trueTax);
                }
        }

        /// <summary>
        /// The tax amount of the transaction in the account's currency, always unsigned.
        /// </summary>
        public double ForeignTax
        {
            get { return (trueForeignTax); }
            set
            {
                // Same rule as Tax: signed in the field, absolute in the record's foreign tax.
                trueForeignTax = Utils.CurrencyRound(value);
                this.tran.ForeignTax = Math.Abs(trueForeignTax);
            }
        }

        /// <summary>
        /// The audit number on the transaction
        /// </summary>
        public override string Audit
        { get { return (tran.AuditNumber.Value); } }

        /// <summary>
        /// The database ID of the transaction
        /// </summary>
        public override long ID
        { get { return (this.tran.AutoIdx.IsNull ? 0 : this.tran.AutoIdx.Value); } }

        /// <summary>
        /// The branch to which this transaction applies
        /// </summary>
        public override Branch Branch
        {
            get
            {
                // Loaded from TxBranchID when it is positive. The setter always throws, since
                // OnPost takes the branch from the current context.
                if (this.branch == null)
                    if (this.tran.TxBranchID.Value > 0)
                        this.branch = new Branch(this.tran.TxBranchID.Value);
                return(this.branch);
            }
            set { this.RejectTransactionBranchAssignment(); }
        }

        /// <summary>
        /// The database ID of the branch to which this transaction applies
        /// </summary>
        public override int BranchID
        {
            get { return(this.tran.TxBranchID.Value); }
            internal set { this.RejectTransactionBranchAssignment(); }
        }

        /// <summary>
        /// The module identification details of the transaction
        /// </summary>
        public override ModuleID ModID
        {
            // Stored as the enum name; Enum.Parse throws if the stored text is not a ModuleID
            // name.
            get { return ((ModuleID)Enum.Parse(typeof(ModuleID), tran.Id.Value)); }
            set { this.tran.Id = value.ToString(); }
        }

        internal override void SetDocumentKey(Int64 id)
        {
            // Links the record to the document whose ID is passed in.
            this.tran.InvNumKey = id;
        }

        #region Item properties

        /// <summary>
        /// Gets or sets the quantity of the transaction, expressed
        /// in the inventory item's stocking unit.
        /// </summary>
        public double StockingUnitQuantity
        {
            get
            {
				// A null quantity is written back as 0 so later arithmetic has a value.
				if (this.tran.Quantity.IsNull)
					this.tran.Quantity = 0;
                return (this.tran.Quantity.Value); 
            }
            set
            {
                // When the transaction unit differs from the stocking unit, the converted value
                // keeps 10 decimals so conversion fractions survive; otherwise it is rounded to
                // the configured quantity decimals.
                if(this.Unit != null && !RecordBase.AreEqual(this.Unit, this.InventoryItem.StockingUnit))
                    this.tran.Quantity = Math.Round(value, 10);
                else 
                    this.tran.Quantity = Math.Round(value, (int)Defaults.STDefaults.QuantDec);
            }
        }

        internal double StockingUnitQuantityWIP
        {
            // WIP quantity in stocking units; a null is written back as 0, and the setter uses the
            // same rounding rule as StockingUnitQuantity.
            get
            {
                if (this.tran.JCWIPQuantity.IsNull)
                    this.tran.JCWIPQuantity = 0;
                return (this.tran.JCWIPQuantity.Value);
            }
            set
            {
                if (!RecordBase.AreEqual(this.Unit, this.InventoryItem.StockingUnit))
                    this.tran.JCWIPQuantity = Math.Round(value, 10);
                else
                    this.tran.JCWIPQuantity = Math.Round(value, (int)Defaults.STDefaults.QuantDec);
            }
        }

        internal double TotalStockingUnitQuantity
        {
            // Stock plus WIP in stocking units; OnPost uses it to value stock-module movements.
            get { return (this.StockingUnitQuantity + this.StockingUnitQuantityWIP); }
        }

        internal double TotalQuantity
        {
            // Stock plus WIP in the transaction unit; OnPost uses it for sales-module valuation at
            // the selling price.
            get { return (this.Quantity + this.QuantityWIP); }
        }

        /// <summary>
        /// Gets or sets the quantity of the transaction, expressed
        /// in the transaction's unit.
        /// </summary>
        public double Quantity
        {
            get
            {
                // Converts from stocking units to the transaction unit when the item, its stocking
                // unit and the unit are all set, and returns the raw figure otherwise.
                if (this.InventoryItem != null && this.InventoryItem.StockingUnit != null && this.Unit != null)
					return (this.InventoryItem.StockingUnit.Conversions.ConvertTo(this.Unit, this.StockingUnitQuantity));
				else return (this.StockingUnitQuantity);
            }
            set
            {
                // Converts back to stocking units under the same conditions, then goes through
                // StockingUnitQuantity for rounding.
                if (this.InventoryItem != null && this.InventoryItem.StockingUnit != null && this.Unit != null)
					this.StockingUnitQuantity = this.InventoryItem.StockingUnit.Conversions.ConvertFrom(this.Unit, value);
				else this.StockingUnitQuantity = value;
            }
        }

        /// <summary>
        /// Stores the quantity of the transaction which has been invoiced. Used mainly in the Invoicing module.
        /// </summary>
        public double QuantityInvoiced
        {
            get
            {
                // Invoiced quantity, held in stocking units, with null treated as 0 and converted
                // like Quantity.
                if (this.InventoryItem != null && this.InventoryItem.StockingUnit != null && this.Unit != null)
                    return (this.InventoryItem.StockingUnit.Conversions.ConvertTo(this.Unit, Utils.Coalesce(this.tran.QuantityInvoiced, 0.0)));
                else return (Utils.Coalesce(this.tran.QuantityInvoiced, 0.0));
            }
            set
            {
                if (this.InventoryItem != null && this.InventoryItem.StockingUnit != null && this.Unit != null)
                    this.tran.QuantityInvoiced = this.InventoryItem.StockingUnit.Conversions.ConvertFrom(this.Unit, value);
                else this.tran.QuantityInvoiced = value;
            }
        }

        internal double QuantityWIP
        {
            get
            {
                // WIP quantity in the transaction unit, with null treated as 0; the setter writes
                // without the rounding StockingUnitQuantityWIP applies.
                if (this.InventoryItem != null && this.InventoryItem.StockingUnit != null && this.Unit != null)
                    return (this.InventoryItem.StockingUnit.Conversions.ConvertTo(this.Unit, Utils.Coalesce(this.tran.JCWIPQuantity, 0.0)));
                else return (Utils.Coalesce(this.tran.JCWIPQuantity, 0.0));
            }
            set
            {
                if (this.InventoryItem != null && this.InventoryItem.StockingUnit != null && this.Unit != null)
                    this.tran.JCWIPQuantity = this.InventoryItem.StockingUnit.Conversions.ConvertFrom(this.Unit, value);
                else this.tran.JCWIPQuantity = value;
            }
        }

        /// <summary>
        /// The ID of the GL account associated with this transaction
        /// </summary>
        internal int GLAccountID
        {
            // A null account reads as 0. OnPost overwrites it from StockAccountID on every
            // posting.
            get { return(Utils.Coalesce(this.tran.GLAccountID, 0)); }
            set { this.tran.GLAccountID = value; }
        }

        /// <summary>
        /// Additional cost associated with the transaction
        /// </summary>
        internal double AdditionalCost
        {
            get { 
                // A null reads as 0. The setter rounds to currency.
                if (this.tran.AdditionalCost.IsNull) return 0;
                else return this.tran.AdditionalCost.Value; } 
            set { this.tran.AdditionalCost = Utils.CurrencyRound(value); }
        }

        #region Properties for currency conversion
        // Currency of the transaction
        /// <summary>
        /// The currency ID of the transactions
        /// </summary>
        public int CurrencyID
        {
            // Reading a null currency ID throws, because .Value is read directly.
            get { return (this.tran.CurrencyId.Value); }
            set { this.tran.CurrencyId = value; }
        }

        /// <summary>
        /// The currency of the inventory item
        /// </summary>
        internal Currency Currency
        {
            get
            {
                // Loaded on first use when the currency ID is positive.
                if (currency == null)
                    if (this.tran.CurrencyId > 0)
                        currency = new Currency(this.tran.CurrencyId.Value);
                return currency;
            }
            set
            {
                RecordBase.RejectUnsaved(value);
                // Unsaved currencies are rejected, and an equal value returns before the branch
                // check. Null stores 0.
                if (RecordBase.AreEqual(this.Currency, value)) return;
                BranchedRecordBase.ValidateTransactionCompatibility(value, this);
                currency = value;

                if (currency == null) this.tran.CurrencyId = 0;
                else this.tran.CurrencyId = currency.ID;
            }
        }


        // Exchange rate
        /// <summary>
        /// The exchange rate for the currency 
        /// </summary>
        internal double ExchangeRate
        {
            // Defaults to 1 from the constructor. At exactly 1, OnPost copies the local amounts
            // into the foreign ones.
            get { return (this.tran.ExchangeRate.Value); }
            set { this.tran.ExchangeRate = value; }
        }
        #endregion

        /// <summary>
        /// The operation flag associated with the transaction.
        /// Determines whether the transaction adjusts the stock 
        /// Qty upwards (Increase) or decreases it (Decrease)
        /// </summary>
        public InventoryOperation Operation
        {
            // Read by the serial, lot and attribute logic. OnPost may reverse it for a negative
            // quantity.
            get { return this.qtyOp; }
            set { this.qtyOp = value; }
        }

        /// <summary>
        /// The unit cost of the transaction
        /// </summary>
        public double UnitCost
        {
            get { return this.unitCost; }
            set
            {
                // Zero is allowed and negative values throw. OnPost may replace the value with the
                // item's cost.
                if(value < 0) throw new EvolutionException("Unit costs cannot be less than 0");
                this.unitCost = value;
            }
        }

        /// <summary>
        /// The unit selling price of the transaction
        /// </summary>
        internal double UnitSellingPrice
        {
            get { return this.unitSellingPrice; }
            set
            {
                // Zero is allowed and negative values throw.
                if(value < 0) throw new EvolutionException("Unit selling price cannot be less than 0");
                this.unitSellingPrice = value;
            }
        }


        /// <summary>
        /// The warehouse ID of the transaction
        /// </summary>
        public int WarehouseID
        {
            get
            {
                // A null warehouse ID reads as 0.
                if (this.tran.WarehouseID.IsNull)
                    return 0;
                else return (this.tran.WarehouseID.Value);
            }
            set {
                // Clears the cached Warehouse so it reloads from the new ID. The cached
                // warehouseContext is not cleared.
                this.warehouse = null;
                this.tran.WarehouseID = value; }
        }


        /// <summary>
        /// The warehouse in which the inventory item is held
        /// </summary>
        public Warehouse Warehouse
        {
            get
            {
                // Loaded on first use when WarehouseID is nonzero.
                if (this.warehouse == null)
                {
                    if (this.WarehouseID != 0)
                        this.warehouse = new Warehouse(this.tran.WarehouseID.Value);
                }
                return (this.warehouse);
            }
            set
            {
                // Unsaved warehouses are rejected and the branch must match. Null stores 0.
                if (value != null)
                {
                    RecordBase.RejectUnsaved(value);
                    BranchedRecordBase.ValidateTransactionCompatibility(value, this);
                    this.tran.WarehouseID = value.ID;
                }
                else this.tran.WarehouseID = 0;
                this.warehouse = value;
            }
        }

        /// <summary>
        /// The warehouse context this transaction applies to
        /// </summary>
        public WarehouseContext WarehouseContext
        {
            get
            {
                // Loaded on first use from the item's warehouse contexts for WarehouseID, and
                // fills the Warehouse cache too. It stays null with no warehouse.
                if (this.warehouseContext == null)
                {
                    if (this.WarehouseID != 0)
                    {
                        this.warehouseContext = this.InventoryItem.WarehouseContexts[this.WarehouseID];
                        if(this.warehouse == null) this.warehouse = new Warehouse(this.tran.WarehouseID.Value);
                    }
                }
                return(this.warehouseContext);
            }
            set
            {
                // Sets the warehouse and, only when no item is set yet, the item. The context
                // itself is then found through the getter.
                this.Warehouse = value.Warehouse;
                if (this.InventoryItem == null) this.InventoryItem = value.InventoryItem;
            }
        }

        /// <summary>
        /// The transaction's job card
        /// </summary>
        public JobCard JobCard
        {
            get
            {
                // Loaded on first use when the job link is positive, through
                // TransitionIntDownCast.
                if (this.jobCard == null)
                    if (!this.tran.JobCodeLink.IsNull && this.tran.JobCodeLink.Value > 0)
                        this.jobCard = new JobCard(Utils.TransitionIntDownCast(this.tran.JobCodeLink.Value));
                return (this.jobCard);
            }
            internal set
            {
                // Unsaved job cards are rejected. Null stores 0.
                RecordBase.RejectUnsaved(value);
                if (value == null) this.tran.JobCodeLink = 0;					
                else this.tran.JobCodeLink = value.ID;
                this.jobCard = value;
            }
        }

        /// <summary>
        /// The job card ID
        /// </summary>
        public long JobCardID
        {
            // A null job link reads as 0.
            get { return (Utils.Coalesce(this.tran.JobCodeLink, 0)); }
            internal set
            {
                // Writing the ID drops the cached job card so it reloads.
                this.tran.JobCodeLink = value;
                this.jobCard = null;
            }
        }

        /// <summary>
        /// Flag that allows control of whether the posted transaction
        /// adjusts the inventory GL account. If set to false the GL
        /// is controlled exclusively by the transaction code.
        /// </summary>
        public bool PostToGL
        {
            // Defaults to true. When false, OnPost posts no stock GL lines but still runs the cost
            // variance step.
            get { return (this.postToGL); }
            set { this.postToGL = value; }
        }

        /// <summary>
        /// In the case of an override account being linked to a certain warehouse / warehouse group, this enables one to override
        /// the default debit posting generate by the transaction code and posts the stock to the linked account instead.
        /// </summary>
        public GLAccount OverrideDebitAccount
        {
            // Read by StockAccountID and postGL. For SADJ, postGL fills it from the group stock
            // account when it is null.
            get { return this.ovrDebitAccount; }
            set { this.ovrDebitAccount = value; }
        }

        /// <summary>
        /// In the case of an override account being linked to a certain warehouse / warehouse group, this enables one to override
        /// the default credit posting generate by the transaction code and posts the stock to the linked account instead.
        /// </summary>
        public GLAccount OverrideCreditAccount
        {
            // Read by StockAccountID for non-stock modules, by postGL for the second line and by
            // the cost variance debit line.
            get { return this.ovrCreditAccount; }
            set { this.ovrCreditAccount = value; }
        }

        #endregion

        /// <summary>
        /// Collection of SerialNumberTransaction objects in this transaction.
        /// </summary>
        public SerialNumberCollection SerialNumbers
        {
            // Serial numbers are checked against the quantity and moved by OnPost.
            get { return this.serialNumbers; }
            internal set { this.serialNumbers = value; }
        }
        
        /// <summary>
        /// AttributeTxQuantityGroup Collection of the Transactions..
        /// </summary>
        public AttributeTxQuantityGroupCollection AttributeTxQuantityGroup
        {
            // Filled by SetAttributeQuantities. Its total drives the line quantity.
            get { return this.attributeTxQuantityGroup; }
            internal set { this.attributeTxQuantityGroup = value; }
        }

        /// <summary>
        /// AttributeGroup object of the inventory item.
        /// </summary>
        private AttributeGroup AttributeGroup
        {
            get {
                    // Deserialized from the item's xAttribute on every read. It is null for
                    // non-attribute items.
                    if (this.InventoryItem != null && this.InventoryItem.IsAttribute)
                        this.attributeGroup = AttributesSerialization.DeserializeGroup((string)this.InventoryItem.xAttribute);
                    else this.attributeGroup = null;
                return (this.attributeGroup);
            }
        }

		/// <summary>
		/// Lot being moved in/out of stock
		/// </summary>
		public Lot Lot
        {
            // Set the lot after the item: the Account setter clears it.
            get { return this.lot; }
            set
            {
                // The lot must be compatible with this transaction's branch.
                BranchedRecordBase.ValidateTransactionCompatibility(value, this);
                this.lot = value;

                // this is here to help old-style code that doesn't use Lot, but instead Lot ID.
                if (this.lot != null)
                {
                    // FindExisting is given the item's ID, so the item has to be set first. The
                    // lot ID goes into the record straight away.
                    this.lot.FindExisting(this.AccountID);
                    this.tran.LotID = (SqlInt64)this.lot.ID;
                }
            }
        }

        /// <summary>
        /// Set movement details for lots.
        /// </summary>
        internal LotTransaction.MovementParameters LotMovementParameters { get { return (this.lotMovementParams); } }

        /// <summary>
        /// The stored sales representative of the transactions
        /// </summary>
        public SalesRepresentative Representative
        {
            get
            {
                // Loaded on first use when the rep ID is positive.
                if (this.salesRep == null)
                    if (this.tran.RepID > 0)
                        this.salesRep = new SalesRepresentative(this.tran.RepID.Value);
                return (this.salesRep);
            }
            set
            {
                // Unsaved reps are rejected and the branch must match. Null stores 0.
                RecordBase.RejectUnsaved(value);
                BranchedRecordBase.ValidateTransactionCompatibility(value, this);
                if (value == null) this.tran.RepID = 0;
                else this.tran.RepID = value.ID;
                this.salesRep = value;
            }
        }

        /// <summary>
        /// The sales representative database unique identifier
        /// </summary>
        public int RepresentativeID
        {
            // Reading a null rep ID throws, because .Value is read directly.
            get { return (this.tran.RepID.Value); }
            set 
            { 
                // A changed ID drops the cached rep so it reloads.
                if(this.tran.RepID != value)
                {
                    this.salesRep = null;
                }
                this.tran.RepID = value; 
            }
        }

        /// <summary>
        /// Xml attribute object.
        /// </summary>
        internal SqlXml xAttribute
        {
            // OnPost fills this through CommitTransactionXml for attribute items.
            get { return this.tran.xAttribute; }
            set
            {
                // A null assignment is ignored and keeps the stored XML.
                if (value != null)
                    this.tran.xAttribute = value;
            }
        }

        /// <summary>
        /// Boolean flag to update latest cost.
        /// </summary>
        internal bool UpdateLatestCost
        {
            // OnPost sets it on every posting, so a value set beforehand may not survive.
            get { return this.tran.UpdateLatestCost.Value; }
            set { this.tran.UpdateLatestCost = value; }
        }

        /// <summary>
        /// Boolean flag to update manual cost.
        /// </summary>
        internal bool UpdateManualCost
        {
            // The InventoryItem setter turns this on for Standard-costed items.
            get { return this.tran.UpdateManualCost.Value; }
            set { this.tran.UpdateManualCost = value; }
        }

        /// <summary>
        /// True for cost-only movements, which never change quantities.
        /// </summary>
        internal bool IsCostAdjustment { get { return (qtyOp == InventoryOperation.CostAdjustment); } }
        /// <summary>
        /// Reads the stock defaults on each call.
        /// </summary>
        internal bool IsCostPerWarehouse { get { return (Defaults.STDefaults.bCostPerWarehouse); } }
        /// <summary>
        /// False when no item is set.
        /// </summary>
        internal bool IsWarehouseItem { get { return (this.InventoryItem != null ? this.InventoryItem.IsWarehouseTracked : false); } }
        /// <summary>
        /// True only for a cost adjustment of a warehouse-tracked item when costs are not kept per
        /// warehouse. OnPost then adjusts the chosen warehouse, and PostCostAjustmentIteration
        /// repeats the adjustment in all the others.
        /// </summary>
        internal bool IsCostAdjustmentIteration { get { return (this.IsCostAdjustment && this.IsWarehouseItem && !this.IsCostPerWarehouse); } }


        public static DataTable List(String criteria)
        {
            // Returns the matching rows as a DataTable for the criteria text.
            return (Internal.Database.DBPostST.List("", criteria));
        }

        /// <summary>
        /// Find an Inventory transaction
        /// </summary>
        /// <param name="criteria">SQL language search criteria</param>
        /// <returns>Returns a database identifier</returns>
        public static long Find(string criteria)
        {
            // Returns the database ID of the matching transaction for the criteria text.
            return (Internal.Database.DBPostST.GetID(criteria));
        }

        public object Clone()
        {
            // A shallow copy: reference fields such as glTran, serialNumbers and the cached
            // objects are shared. Only tran is cloned, so the copy writes its own record.
            InventoryTransaction retval = (InventoryTransaction)this.MemberwiseClone();
 			retval.tran = (SyreTra.Internal.Database.PostStTrans)tran.Clone();
            // The clone's return value is zeroed.
            retval.tran.ReturnValue = 0;
            return (retval);
        }

		/// <summary>
		/// We don't want to block blocked transactions. This prevents this.
		/// </summary>
		/// <returns></returns>
		protected internal override bool OnAllowBlockedPosting() { return(false); }

        #region Utility functions

        internal static int QtyCompare(double qty1, double qty2)
        {
            // Returns 0 when the difference rounds to zero at the configured quantity decimals.
            // Example: with 2 decimals, 5.004 against 5 gives 0, and 5.01 against 5 gives +1.
            double delta = qty1 - qty2;

            if (Math.Round(delta, (int)Defaults.STDefaults.QuantDec) == 0) // we're looking for rounding issues here, so the rounding on the comparison must be the same as in the DLL.
                return (0);
            else
            {
                if (qty1 > qty2)
                    return (+1);
                else
                    return (-1);
            }
        }


        internal static double InventoryItemRound(double value, ModuleID modID)
        {
            // Invoicing modules round as selling prices; all other modules round as cost prices.
            if (modID == ModuleID.Inv || modID == ModuleID.OInv || modID == ModuleID.Inv)
                return (Utils.InventorySellingPriceRound(value));
            else
                return (Utils.InventoryCostPriceRound(value));
        }

        internal int StockAccountID(TransactionCode tranCode)
        {
            // Stock-movement modules and credit notes use OverrideDebitAccount, then the group
            // stock account, then Account1ID (Account2ID for credit notes). Other modules use
            // OverrideCreditAccount, then the group stock account, then Account2ID.
            if (this.ModID == ModuleID.SADJ || this.ModID == ModuleID.WTrf || this.ModID == ModuleID.Crn || this.ModID == ModuleID.WIBTI || this.ModID == ModuleID.WIBTR)
            {
                if (this.OverrideDebitAccount != null)
                {
                    return this.OverrideDebitAccount.ID;
                }
                else
                {
                    if (getOverrideStockAccount() != null) return getOverrideStockAccount().ID;
                    else return (this.ModID != ModuleID.Crn ? tranCode.Account1ID : tranCode.Account2ID);
                }
            }
            else
            {
                if (this.OverrideCreditAccount != null)
                {
                    return this.OverrideCreditAccount.ID;
                }
                else
                {
                    if (getOverrideStockAccount() != null) return getOverrideStockAccount().ID;
                    return tranCode.Account2ID;
                }
            }           

        }

        /// <summary>
        /// Overload method to support Attribute Inventory Item.
        /// This method sets the Attribute Item Transaction Qty.
        /// </summary>
        /// <param name="quantity">Attribute transaction quantity.</param>
        /// <param name="args">Attribute Type and Value collection list.
        /// The list needs to match exactly to the available Item collections</param>
        public void SetAttributeQuantities(double quantity,
                                           params AttributeTypeValue[] args)
        {
            // The item must be set, attribute-based and carry variable attributes before any
            // quantity is accepted.
            if (this.InventoryItem == null)
                throw new EvolutionException("An Inventory Item needs to be set first.");
            if (!this.InventoryItem.IsAttribute)
                throw new EvolutionException("Only Attribute Inventory Item can be set.");
            if (this.InventoryItem.IsAttribute && !this.InventoryItem.HasVariableAttributes)
                throw new EvolutionException("Only Inventory Item with Variable Attributes can be set with this Method. Set the OrderDetail Properties instead.");

            // The attribute types and values are checked against the item. The index locates an
            // existing entry for the same attribute values.
            AttributesHelper.AttributeValidations(this.InventoryItem, args);

            // Ready for processing.
            int index = AttributesHelper.TransactionQtyIndex(this.AttributeTxQuantityGroup, args);

            // Determine the sign of the new quantity.
            quantity *= (this.Operation == InventoryOperation.Decrease ? -1 : 1);

            // Match the quantity and determine the logic of adding to or resetting the current qty collection.
            List<KeyValuePair<string, double>> prevQtyList = null;
            // The quantity is stored with a sign: a decrease of 4 is kept as -4, so set Operation
            // first. A negative index adds a new entry; otherwise the entry at that index is reset
            // to the new quantity.
            if (Math.Abs(index) != index) AddTransactionQty(quantity, args);
            else ResetTransactionQty(quantity, index, out prevQtyList);

            // The line quantity becomes the absolute total of all entries. The flag makes OnPost
            // check the total and write the XML.
            ReCalcLineQuantity();
            this.setAttributeQty = true;
        }

        /// <summary>
        /// Overload method to support Attribute Inventory Item.
        /// This method sets the Attribute Item Transaction Qty.
        /// </summary>
        /// <param name="quantity">Attribute transaction quantity</param>
        /// <param name="list">
        /// Attribute Type and Value collection.
        /// The list needs to match exactly to the available Item collections.
        /// </param>
        [ComVisible(false)]
        public void SetAttributeQuantities(double quantity, List<AttributeTypeValue> list)
        {
            // Forwards the list as an array to the params overload.
            SetAttributeQuantities(quantity, list.ToArray());
        }

        /// <summary>
        /// Lists the current line attribute quantities on transaction.
        /// </summary>
        /// <returns></returns>
        public AttributeTxQuantityGroup ListAttributeQuantities()
        {
            // Builds the attribute quantity group for this line, marked as an inventory
            // transaction source.
            return AttributesHelper.ListAttributeQuantities(this.AttributeTxQuantityGroup, QuantitySource.InventoryTransaction, QuantityGroupType.InventoryTransaction);
        }

        /// <summary>
        /// Validates the attribute transaction quantities (i.e a decrease transaction)
        /// against the available stock quantities.
        /// Returns a true or false, if there are enough available transaction qty's or not. 
        /// Returns a List of the negative attributes (i.e qty to be issued bigger than the available qty).
        /// </summary>
        /// <param name="arrayNegativeAttributes">Array of negative attributes</param>
        /// <returns></returns>
        public bool ValidateNegativeAttributeQuantities(out String[] arrayNegativeAttributes)
        {
            // Returns false with an empty array when the item is not an attribute item. For
            // increases it returns true, since only decreases are checked.
            bool isValidType = true;
            arrayNegativeAttributes = new String[0];

            if (InventoryItem == null || !InventoryItem.IsAttribute)
                return isValidType = false;

            List<String> negativeAttributes = new List<string>();
            AttributeTxQuantityGroup txQuantityGroup = ListAttributeQuantities();

            // The enumerator test is an emptiness check. An empty group yields true and no
            // messages.
            if (txQuantityGroup != null && txQuantityGroup.AttributeTxQuantity.GetEnumerator().MoveNext())
            {

                DataTable transactionQuantity = AttributesHelper.DataTableTransactionAttributeQuantities();
                foreach (AttributeTxQuantity attributeTxQuantity in txQuantityGroup.AttributeTxQuantity)
                {
                    // Insert the Tx details in the DataTable.
                    string transactionTypeName = string.Empty,
                           transactionTypeValue = string.Empty;
                    double transactionQty = 0,
                           transactionQtyToProcess = 0;
                    // Each row is keyed by item, warehouse, lot and bin; a missing lot or bin
                    // counts as 0.
                    int transactionStockID = AccountID,
                        transactionWhseID = WarehouseID,
                        transactionLotID = (Lot != null) ? Lot.ID : 0,
                        transactionBinLocationID = (BinLocation != null) ? BinLocation.ID : 0;

                    // Attributes are sorted by type name, so the joined text is the same whatever
                    // order they were entered in.
                    Attribute[] attributes = (from x in attributeTxQuantity.Attribute
                                              orderby x.TypeName ascending
                                              select x).ToArray();
                    // Delimit the Attribute types and values with a semicolon.
                    foreach (Attribute attribute in attributes)
                    {
                        // Underscores are removed from names and values before joining.
                        transactionTypeName = transactionTypeName + attribute.TypeName.Replace("_", String.Empty) + ";";
                        transactionTypeValue = transactionTypeValue + attribute.Value.Replace("_", String.Empty) + ";";
                    }

                    // The trailing semicolon is removed: Colour and Size with Red and L give
                    // "Colour;Size" and "Red;L".
                    transactionTypeName = (transactionTypeName == String.Empty) ? transactionTypeName : transactionTypeName.Remove(transactionTypeName.Length - 1);
                    transactionTypeValue = (transactionTypeValue == String.Empty) ? transactionTypeValue : transactionTypeValue.Remove(transactionTypeValue.Length - 1);

                    // The stored quantity is signed, so its absolute value is compared.
                    transactionQty = (double)Math.Abs(attributeTxQuantity.Qty);
                    transactionQtyToProcess = (double)Math.Abs(attributeTxQuantity.Qty);

                    transactionQuantity.Rows.Add(transactionStockID, transactionWhseID, transactionLotID, transactionBinLocationID,
                                                 transactionTypeName, transactionTypeValue, transactionQty, transactionQtyToProcess);
                }

                // Only decreases are compared with the available attribute stock.
                if (this.Operation == InventoryOperation.Decrease)
                {
                    // Get the available list of attributes.
                    DataTable availableAttributeQuantities = InventoryItem.ListItemAttributeQuantitiesGrouped();

                    // Loop through the Tx Quantity attributes.
                    // Check that the tx quantitiy is not greater than the available quantity.
                    foreach (DataRow txRow in transactionQuantity.Rows)
                    {
                        string transactionTypeName = txRow["TypeName"].ToString(),
                               transactionTypeValue = txRow["Value"].ToString();
                        int transactionStockID = int.Parse(txRow["StockID"].ToString()),
                            transactionWhseID = int.Parse(txRow["WhseID"].ToString()),
                            transactionLotID = int.Parse(txRow["LotID"].ToString()),
                            transactionBinLocationID = int.Parse(txRow["BinLocationID"].ToString());
                        double transactionQty = double.Parse(txRow["Qty"].ToString()),
                               transactionQtyToProcess = double.Parse(txRow["QtyToProcess"].ToString());

                        // Loop through the available attribute qty's.
                        foreach (DataRow availRow in availableAttributeQuantities.Rows)
                        {
                            string availableTypeName = availRow["TypeName"].ToString(),
                                   availableTypeValue = availRow["Value"].ToString();
                            int availableStockID = int.Parse(availRow["StockID"].ToString()),
                                availableWhseID = int.Parse(availRow["WhseID"].ToString()),
                                availableLotID = int.Parse(availRow["LotID"].ToString()),
                                availableBinLocationID = int.Parse(availRow["BinLocationID"].ToString());
                            double availableQtyOnHand = double.Parse(availRow["QtyOnHand"].ToString()),
                                   availableQtyReserved = double.Parse(availRow["QtyReserved"].ToString()),
                                   availableQtyJCWIP = double.Parse(availRow["QtyJCWIP"].ToString()),
                                   availableQtyMFPWIP = double.Parse(availRow["QtyMFPWIP"].ToString());

                            // Available means on hand less reserved and both WIP figures: 10 on
                            // hand, 2 reserved and 1 JCWIP give 7, so a transaction of 8 is
                            // flagged.
                            double totalAvailableQty = availableQtyOnHand - availableQtyReserved - availableQtyJCWIP - availableQtyMFPWIP;

                            // Validate the transaction qty against the available qty
                            if (availableTypeName.Equals(transactionTypeName) &&
                                availableTypeValue.Equals(transactionTypeValue) &&
                                availableStockID.Equals(transactionStockID) &&
                                availableWhseID.Equals(transactionWhseID) &&
                                availableLotID.Equals(transactionLotID) &&
                                availableBinLocationID.Equals(transactionBinLocationID) &&
                                transactionQty > totalAvailableQty)
                            {
                                // A row is flagged only when the item, warehouse, lot, bin, type
                                // names and values all match and the quantity exceeds what is
                                // available.
                                isValidType = false;
                                string[] columnNames = transactionTypeName.Split(new Char[] { ';' });
                                string[] columnValues = transactionTypeValue.Split(new Char[] { ';' });
                                string attributeList = String.Empty;
                                // Names and values are paired by position to build the message.
                                for (int i = 0; i < columnNames.Count(); i++)
                                {
                                    attributeList = attributeList + columnNames[i] + ": '" + columnValues[i] + "' ";
                                }

                                string availableAttribute = String.Format("Attributes: [{0}] - Quantity: {1} ; Available: {2}",
                                                                          attributeList.Trim(), transactionQtyToProcess, totalAvailableQty);
                                negativeAttributes.Add(availableAttribute);
                            }
                        }
                    }
                }

            }

            // Every flagged row is reported, not just the first.
            arrayNegativeAttributes = negativeAttributes.ToArray();

            return isValidType;
        }

        private void AddTransactionQty(double quantity, params AttributeTypeValue[] args)
        {
            // Builds one new quantity entry holding all the given attributes and the signed
            // quantity, and adds it to the group.
            AttributeCollection txAttributes = new AttributeCollection();

            foreach (AttributeTypeValue item in args)
            {
                Attribute attribute = AttributesHelper.CreateAttribute(item);
                txAttributes.Add(attribute);
            }

            AttributeTxQuantityCollection txQty = new AttributeTxQuantityCollection(this.AttributeTxQuantityGroup);
            txQty.Qty = quantity;
            txQty.Add(txAttributes);

            this.AttributeTxQuantityGroup.Add(txQty);
        }

        private void ResetTransactionQty(double quantity, int index,  out List<KeyValuePair<string, double>> prevQtyList)
        {
            double txQtyOnHand = 0,
                   txAvailableQty = 0;

            // The helper resets the entry at the index to the signed quantity; the on-hand and
            // available figures are passed as zero.
            AttributesHelper.ResetTransactionQty(this.AttributeTxQuantityGroup, quantity,
                                                 txQtyOnHand, txAvailableQty, index, out prevQtyList);
        }

        private void ReCalcLineQuantity()
        {
            // The line quantity takes the absolute attribute total and is converted through the
            // Quantity setter.
            this.Quantity = Math.Abs(this.AttributeTxQuantityGroup.TotalQty);
        }

        internal void CommitTransactionXml()
        {
            // Serializes the item's attribute group and this line's quantities into the record's
            // attribute XML.
            xAttribute = AttributesSerialization.InventoryTransactionAttribute(this.AttributeGroup,
                                                                          this.AttributeTxQuantityGroup,
                                                                          QuantitySource.InventoryTransaction,
                                                                          QuantityGroupType.InventoryTransaction);
        }

        #endregion
    }




}
