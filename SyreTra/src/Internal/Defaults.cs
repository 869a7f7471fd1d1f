/*
 * Wraps database default records in typed accessors for the cashbook, journal, warehouse transfer,
 * inventory, job, contact management and retail settings, and also holds an audit number allocator
 * and a per-type record cache. Most wrappers keep the record they were given and expose each
 * stored integer ID next to a TransactionCode or GLAccount object. That object is built on first
 * read when the ID is positive, then cached in a private field. Object setters write the new ID
 * into the record, storing 0 for null, and replace the cached object. ID setters drop the cached
 * object when the ID changes, so the next read rebuilds it. GLDefaults loads the journal and
 * cashbook records for the context branch the first time each is read.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using SyreTra;
using SyreTra.Internal.Database;
using SyreTra.Internal;

namespace SyreTra.Internal
{
	/// <summary>
	/// Summary description for CashbookBatchDefaults.
	/// </summary>
	public class CashbookBatchDefaults
	{
		/// <summary>
		/// Backing record for every property. The cached objects below are only kept in step with
		/// the IDs stored in its fields, so code that writes those fields directly bypasses the
		/// cache reset.
		/// </summary>
		internal DBCbBatchDefs DefsRec;

		/// <summary>
		/// Lazily built objects; null means either not loaded yet or the stored ID is not positive.
		/// </summary>
		private TransactionCode tranCode;
		private TransactionCode arDiscTranCode;
		private TransactionCode apDiscTranCode;
		private GLAccount bankAccount;
		private GLAccount arAccount;
		private GLAccount apAccount;

		internal CashbookBatchDefaults(DBCbBatchDefs cbDefaults)
		{
			DefsRec=cbDefaults;
		}

		public TransactionCode TransactionCode
		{
			get
			{
				// An ID of 0 or less returns null without building anything. For example, with
				// iTrCodeID 5 the first read builds TransactionCode(5) and later reads return that
				// same instance.
				if(tranCode==null && DefsRec.iTrCodeID>0)
				{
					tranCode=new TransactionCode(DefsRec.iTrCodeID);
				}
				return tranCode; 
			}
			set
			{
				// Runs before the ID is taken from value, so whatever check it makes happens
				// before the record changes.
				RecordBase.RejectUnsaved(value);
				// Null clears the link by storing 0, which the getter then reads as no code.
				if(value==null)
					DefsRec.iTrCodeID=0;
				else
					DefsRec.iTrCodeID=value.ID;
				// The assigned instance itself is cached, so the getter returns it without
				// building a new one.
				tranCode=value;
			}
		}

		public int TransactionCodeID {
			get { return DefsRec.iTrCodeID; }
			set
			{
				// The cache is dropped only on a real change. With ID 5 cached, setting 7 nulls
				// tranCode and the next read builds TransactionCode(7); setting 5 again keeps the
				// loaded object.
				if(value!= DefsRec.iTrCodeID)
				{
					DefsRec.iTrCodeID=value;
					tranCode=null;
				}
			}
		}

		/// <summary>
		/// Same lazy pattern as TransactionCode, keyed on iGLBankAccID.
		/// </summary>
		public GLAccount BankAccount
		{
			get
			{
				if(bankAccount==null && DefsRec.iGLBankAccID>0)
				{
					bankAccount=new GLAccount(DefsRec.iGLBankAccID);
				}
				return bankAccount; 
			}
			set
			{
				RecordBase.RejectUnsaved(value);
				if(value==null)
					DefsRec.iGLBankAccID=0;
				else
					DefsRec.iGLBankAccID=value.ID;
				bankAccount=value;
			}
		}

		public int BankAccountID {
			get { return DefsRec.iGLBankAccID; }
			set
			{
				if(value!= DefsRec.iGLBankAccID)
				{
					DefsRec.iGLBankAccID=value;
					bankAccount=null;
				}
			}
		}


		/// <summary>
		/// Same pattern, keyed on iGLARAccID.
		/// </summary>
		public GLAccount AccountsReceivableAccount
		{
			get
			{
				if(arAccount==null && DefsRec.iGLARAccID>0)
				{
					arAccount=new GLAccount(DefsRec.iGLARAccID);
				}
				return arAccount; 
			}
			set
			{
				RecordBase.RejectUnsaved(value);
				if(value==null)
					DefsRec.iGLARAccID=0;
				else
					DefsRec.iGLARAccID=value.ID;
				arAccount=value;
			}
		}

		public int AccountsReceivableAccountID {
			get { return DefsRec.iGLARAccID; }
			set
			{
				if(value!= DefsRec.iGLARAccID)
				{
					DefsRec.iGLARAccID=value;
					arAccount=null;
				}
			}
		}


		/// <summary>
		/// Same pattern, keyed on iGLAPAccID.
		/// </summary>
		public GLAccount AccountsPayableAccount
		{
			get
			{
				if(apAccount==null && DefsRec.iGLAPAccID>0)
				{
					apAccount=new GLAccount(DefsRec.iGLAPAccID);
				}
				return apAccount; 
			}
			set
			{
				RecordBase.RejectUnsaved(value);
				if(value==null)
					DefsRec.iGLAPAccID=0;
				else
					DefsRec.iGLAPAccID=value.ID;
				apAccount=value;
			}
		}

		public int AccountsPayableAccountID {
			get { return DefsRec.iGLAPAccID; }
			set
			{
				if(value!= DefsRec.iGLAPAccID)
				{
					DefsRec.iGLAPAccID=value;
					apAccount=null;
				}
			}
		}

		/// <summary>
		/// The tax settings are read-only IDs, with no object wrapper or setter.
		/// </summary>
		public int InputTaxAccountID {
			get { return DefsRec.iInputTaxAccID; }
		}

		public int InputTaxRateID {
			get { return DefsRec.iInputTaxID; }
		}

		public int OutputTaxAccountID {
			get { return DefsRec.iOutputTaxAccID; }
		}

		public int OutputTaxRateID {
			get { return DefsRec.iOutputTaxID; }
		}

		/// <summary>
		/// Same lazy pattern, keyed on iARDiscTrCodeID; APDiscTransactionCode below uses
		/// iAPDiscTrCodeID.
		/// </summary>
		public TransactionCode ARDiscTransactionCode
		{
			get
			{
				if(arDiscTranCode==null && DefsRec.iARDiscTrCodeID>0)
				{
					arDiscTranCode=new TransactionCode(DefsRec.iARDiscTrCodeID);
				}
				return arDiscTranCode;
			}
			set
			{
				RecordBase.RejectUnsaved(value);
				if(value==null)
					DefsRec.iARDiscTrCodeID=0;
				else
					DefsRec.iARDiscTrCodeID=value.ID;
				arDiscTranCode=value;
			}
		}

		public int ARDiscTransactionCodeID {
			get { return DefsRec.iARDiscTrCodeID; }
			set
			{
				if(value!= DefsRec.iARDiscTrCodeID)
				{
					DefsRec.iARDiscTrCodeID=value;
					arDiscTranCode=null;
				}
			}
		}

		public TransactionCode APDiscTransactionCode
		{
			get
			{
				if(apDiscTranCode==null && DefsRec.iAPDiscTrCodeID>0)
				{
					apDiscTranCode=new TransactionCode(DefsRec.iAPDiscTrCodeID);
				}
				return apDiscTranCode;
			}
			set
			{
				RecordBase.RejectUnsaved(value);
				if(value==null)
					DefsRec.iAPDiscTrCodeID=0;
				else
					DefsRec.iAPDiscTrCodeID=value.ID;
				apDiscTranCode=value;
			}
		}

		public int APDiscTransactionCodeID {
			get { return DefsRec.iAPDiscTrCodeID; }
			set
			{
				if(value!= DefsRec.iAPDiscTrCodeID)
				{
					DefsRec.iAPDiscTrCodeID=value;
					apDiscTranCode=null;
				}
			}
		}

	}

	/// <summary>
	/// Summary description for GLDefaults.
	/// </summary>
	public class GLDefaults
	{
		/// <summary>
		/// Each is loaded once per GLDefaults instance and keeps the branch it was loaded for, even
		/// if the context branch changes later.
		/// </summary>
		private JournalBatchDefaults jrDefaults;
		private CashbookBatchDefaults cbDefaults;

		internal GLDefaults()
		{
		}

		public JournalBatchDefaults JournalBatches
		{
			get
			{
				
				if(jrDefaults==null)
				{
					DBJrBatchDefs c=new DBJrBatchDefs();
					// DatabaseContext._ContextBranch must already be set here, because its ID
					// selects which record is loaded.
					c.GetByBranch(DatabaseContext._ContextBranch.ID);
					jrDefaults=new JournalBatchDefaults(c);
				}
				return jrDefaults; 
			}
		}


		public CashbookBatchDefaults CashbookBatches
		{
			get
			{
				
				if(cbDefaults==null)
				{
					DBCbBatchDefs c=new DBCbBatchDefs();
					c.GetByBranch(DatabaseContext._ContextBranch.ID);
					cbDefaults=new CashbookBatchDefaults(c);
				}
				return cbDefaults; 
			}
		}
	}


	/// <summary>
	/// Summary description for JournalBatchDefaults.
	/// </summary>
	public class JournalBatchDefaults
	{
		/// <summary>
		/// Same get/set and cache-reset rules as CashbookBatchDefaults, but with a single
		/// transaction code.
		/// </summary>
		internal DBJrBatchDefs DefsRec;

		private TransactionCode tranCode;

		internal JournalBatchDefaults(DBJrBatchDefs jrDefaults)
		{
			DefsRec=jrDefaults;
		}

		public TransactionCode TransactionCode
		{
			get
			{
				if(tranCode==null && DefsRec.iTrCodeID>0)
				{
					tranCode=new TransactionCode(DefsRec.iTrCodeID);
				}
				return tranCode; 
			}
			set
			{
				RecordBase.RejectUnsaved(value);
				if(value==null)
					DefsRec.iTrCodeID=0;
				else
					DefsRec.iTrCodeID=value.ID;
				tranCode=value;
			}
		}

		public int TransactionCodeID {
			get { return DefsRec.iTrCodeID; }
			set
			{
				if(value!= DefsRec.iTrCodeID)
				{
					DefsRec.iTrCodeID=value;
					tranCode=null;
				}
			}
		}

		public int InputTaxAccountID {
			get { return DefsRec.iInputTaxAccID; }
		}

		public int InputTaxRateID {
			get { return DefsRec.iInputTaxID; }
		}

		public int OutputTaxAccountID {
			get { return DefsRec.iOutputTaxAccID; }
		}

		public int OutputTaxRateID {
			get { return DefsRec.iOutputTaxID; }
		}

	}


	/// <summary>
	/// Summary description for IBTDefaults.
	/// </summary>
	public class WarehouseIBTDefaults
	{
		internal DBWhDefaults ibtDefaults;

		private TransactionCode tranCode;
		private TransactionCode addCostTranCode;

		private GLAccount globalLoanAcc;
		private GLAccount branchLoanAcc;


		internal WarehouseIBTDefaults(DBWhDefaults ibtDefaults)
		{
			this.ibtDefaults=ibtDefaults;
		}

		/// <summary>
		/// There is no setter, so the transfer transaction code can only be read through this
		/// wrapper. The add-cost code below can be both read and assigned.
		/// </summary>
		public TransactionCode TransactionCode
		{
			get
			{
				if(tranCode==null && ibtDefaults.iIBTTrCodeID>0)
				{
					tranCode=new TransactionCode(ibtDefaults.iIBTTrCodeID);
				}
				return tranCode; 
			}
		}

		public int TransactionCodeID {
			get { return ibtDefaults.iIBTTrCodeID; }
		}



		public TransactionCode AddCostTransactionCode
		{
			get
			{
				if(addCostTranCode==null && ibtDefaults.iIBTAddCostTrCodeID>0)
				{
					addCostTranCode=new TransactionCode(ibtDefaults.iIBTAddCostTrCodeID);
				}
				return addCostTranCode;
			}
			set
			{
				RecordBase.RejectUnsaved(value);
				if(value==null)
					ibtDefaults.iIBTAddCostTrCodeID=0;
				else
					ibtDefaults.iIBTAddCostTrCodeID=value.ID;
				addCostTranCode=value;
			}
		}

		public int AddCostTransactionCodeID {
			get { return ibtDefaults.iIBTAddCostTrCodeID; }
			set
			{
				if(value!= ibtDefaults.iIBTAddCostTrCodeID)
				{
					ibtDefaults.iIBTAddCostTrCodeID=value;
					addCostTranCode=null;
				}
			}
		}


		public int GITWarehouseID {
			get { return ibtDefaults.iDefInTransitWHID; }
		}

		public int VarianceWarehouseID {
			get { return ibtDefaults.iDefVarianceWHID; }
		}
		public int DamagedWarehouseID {
			get { return ibtDefaults.iDefDamagedWHID; }
		}

		/// <summary>
		/// Maps the stored flag to the enum: true gives IssuingCost and false gives ItemCost.
		/// </summary>
		public DefaultReceivingCost ReceivingCost
		{
			get
			{
				if(ibtDefaults.bIBTDefaultCostToIssue)
					return DefaultReceivingCost.IssuingCost;
				else 
					return DefaultReceivingCost.ItemCost;
			}
		}

		public enum DefaultReceivingCost
		{
			ItemCost,
			IssuingCost
		}


#region "Loan account functionality"


		public bool IsLoanAccount
		{
			get 
			{ 
				// Any nonzero ID counts, including negative values; only 0 means there is no loan
				// account.
				return ibtDefaults.iBranchLoanAccountID!=0;
			}
		}

		public GLAccount GlobalLoanAccount
		{
			get
			{
				// Built from iBranchLoanAccountID, the same field IsLoanAccount checks, so this is
				// null whenever that ID is 0.
				if(IsLoanAccount && globalLoanAcc==null)
				{
					globalLoanAcc=new GLAccount(ibtDefaults.iBranchLoanAccountID);
				}
				return globalLoanAcc;
			}
		}

		public GLAccount BranchLoanAccount
		{
			get
			{
				if(IsLoanAccount && branchLoanAcc == null)
				{
					// Uses the global loan account's ID to find the branch-specific one. When
					// FindByID gives -1, branchLoanAcc stays null and the lookup runs again on
					// every read.
					int acc = this.GlobalLoanAccount.ID;
					// find the branch related loan account.
					int branchPos = GLLoanAccount.FindByID(acc);
					if(branchPos!=-1)
						this.branchLoanAcc = new GLLoanAccount(acc).BranchLoanAccount;
				}
				return branchLoanAcc;
			}
		}
#endregion


	}



	public class InventoryDefaults
	{
		/// <summary>
		/// stDefaults is the branch-level record and stDefaultsGlobal the global one. Only
		/// PostProjectPerLine reads the global record.
		/// </summary>
		private DBStDfTbl stDefaults;
		private DBStDfTbl stDefaultsGlobal;

		private TransactionCode adjTranCode;

		internal AutoNumberingScheme autonumbering;

		internal InventoryDefaults(DBStDfTbl stDefaults, DBStDfTbl stDefaultsGlobal)
		{
			this.stDefaults=stDefaults;
			this.stDefaultsGlobal = stDefaultsGlobal;
		}


		// inverting the original flag for Neo default.
		public bool PostInventoryLineDescription {
			// For example, a stored bInvLinePostDocDesc of false yields true here;
			// bFinLinePostDocDesc below is inverted the same way.
			get { return !stDefaults.bInvLinePostDocDesc; }
		}

		public bool PostGLLineDescription {
			get { return !stDefaults.bFinLinePostDocDesc; }
		}

		public bool PostProjectPerLine {
			get { return stDefaultsGlobal.bPostProjectPerLine; }
		}


		public bool AllowNegativeQty {
			// Only the exact string "Y" counts; "y", null or any other value gives false.
			get { return stDefaults.Neg_Qty=="Y"; }
		}

		public bool AllowNegStockDef	{
			get { return stDefaults.bAllowNegStockDef; }
		}

		public TransactionCode _AdjustmentTransactionCode
		{
			get
			{
				// Read-only lazy load; an AdjTrCodeID of 0 or less returns null.
				if(adjTranCode==null && stDefaults.AdjTrCodeID>0)
				{
					adjTranCode=new TransactionCode(stDefaults.AdjTrCodeID);
				}
				return adjTranCode; 
			}
		}


		public int _AdjustmentTransactionCodeID
		{
			get { return stDefaults.AdjTrCodeID; }
		}


		public AutoNumberingScheme AutoNumbering
		{
			get
			{
				if(this.autonumbering==null)
				{
					// The scheme is built over the branch record, and its four field-name
					// properties are set only on this first creation, so later reads return the
					// same configured instance.
					this.autonumbering=new AutoNumberingScheme(this.stDefaults);
					this.autonumbering.IsEnabledFieldName="AutoCode";
					this.autonumbering.UpperCaseFieldName="bUseUpperItemCode";
					this.autonumbering.PadLengthFieldName="AutoCodeLength";
					this.autonumbering.PrefixLengthFieldName="AutoCodePref";
				}
				return this.autonumbering;
			}
		}

	}

	public class JobDefaults
	{
		private DBJobDef jobDefaults;
		/// <summary>
		/// Created empty in the constructor and returned as-is by JobPostingMethodGLAccounts, so
		/// every caller gets this one instance.
		/// </summary>
		internal JobPostingMethodGLContextCollection jobPostingMethodGLContextCollection;

		internal JobDefaults(DBJobDef jobDefaults)
		{
			this.jobDefaults=jobDefaults;
			this.jobPostingMethodGLContextCollection = new JobPostingMethodGLContextCollection();
		}

		internal bool JobSpecificWip {
			get { return jobDefaults.bStrictWIP; }
		}

		internal JobPostingMethod DefaultPostingMethod {
			// A direct cast: a stored number that matches no JobPostingMethod member passes
			// through unchanged.
			get { return (JobPostingMethod)jobDefaults.POSTINGM; }
		}
		public JobPostingMethodGLContextCollection JobPostingMethodGLAccounts {
			get { return jobPostingMethodGLContextCollection; }
		}
	}

	/// <summary>
	/// Read-only pass-through of the contact management record; no values are cached or converted.
	/// </summary>
	public class ContactManagementDefaults
	{
		DBCMDefaults cmdef;
		internal ContactManagementDefaults(DBCMDefaults cmDefaults)
		{
			cmdef=cmDefaults;
		}


		public int DueDateIncrement {
			get { return cmdef.iDueDateIncrement; }
		}

		public int DueTimeIncrement {
			get { return cmdef.iDueTimeIncrement; }
		}

		public int ContactFilterStartLength {
			get { return cmdef.iPeopleFilterStLength; }
		}

		/// <summary>
		/// Returns the document storage path for contacts.
		/// </summary>
		public string DocumentStoragePath
		{
			get
			{
				return cmdef.vDocStorePath; 
			}
		}

	}

	public class RetailDefaults
	{
		internal DBRetailDefaults RetailDef;

		/// <summary>
		/// Every retail transaction code follows the same read-only lazy pattern: built on first
		/// read when its ID is positive, otherwise null, and never reset because there are no
		/// setters.
		/// </summary>
		TransactionCode invTranCode;
		TransactionCode adjTranCode;
		TransactionCode cashupBankTranCode;
		TransactionCode cashupExessTranCode;
		TransactionCode cashupShortageTranCode;
		TransactionCode pettyCashAdvancedTranCode;
		TransactionCode pettyCashProcessedTranCode;
		TransactionCode receiptDiscTranCode;
		TransactionCode depositTranCode;
		TransactionCode adjReversalTranCode;
		TransactionCode layByCancelTranCode;




		internal RetailDefaults(DBRetailDefaults retDefaults)
		{
			RetailDef=retDefaults;
		}

		public TransactionCode InvoiceTranCode
		{
			get
			{
				// Keyed on iDocketTrCodeID; the properties below each use their own ID field in
				// the same way.
				if(invTranCode==null && RetailDef.iDocketTrCodeID>0)
				{
					invTranCode=new TransactionCode(RetailDef.iDocketTrCodeID);
				}
				return invTranCode; 
			}
		}

		public int InvoiceTranCodeID {
			get { return RetailDef.iDocketTrCodeID; }
		}


		public TransactionCode AdjustmentTranCode
		{
			get
			{
				if(adjTranCode==null && RetailDef.iDocketAdjTrCodeID>0)
				{
					adjTranCode=new TransactionCode(RetailDef.iDocketAdjTrCodeID);
				}
				return adjTranCode; 
			}
		}
		public int AdjustmentTranCodeID {
			get { return RetailDef.iDocketAdjTrCodeID; }
		}

		public TransactionCode CashUpBankTranCode
		{
			get
			{
				if(cashupBankTranCode==null && RetailDef.iCashUpBankTrCodeID>0)
				{
					cashupBankTranCode=new TransactionCode(RetailDef.iCashUpBankTrCodeID);
				}
				return cashupBankTranCode; 
			}
		}
		public int CashUpBankTranCodeID {
			get { return RetailDef.iCashUpBankTrCodeID; }
		}


		public TransactionCode CashUpExessTranCode
		{
			get
			{
				if(cashupExessTranCode==null && RetailDef.iCashUpExcessTrCodeID>0)
				{
					cashupExessTranCode=new TransactionCode(RetailDef.iCashUpExcessTrCodeID);
				}
				return cashupExessTranCode; 
			}
		}
		public int CashUpExessTranCodeID {
			get { return RetailDef.iCashUpExcessTrCodeID; }
		}


		public TransactionCode CashUpShortageTranCode
		{
			get
			{
				if(cashupShortageTranCode==null && RetailDef.iCashUpShortageTrCodeID>0)
				{
					cashupShortageTranCode=new TransactionCode(RetailDef.iCashUpShortageTrCodeID);
				}
				return cashupShortageTranCode; 
			}
		}
		public int CashUpShortageTranCodeID {
			get { return RetailDef.iCashUpShortageTrCodeID; }
		}


		public TransactionCode PettyCashAdvancedTranCode
		{
			get
			{
				if(pettyCashAdvancedTranCode==null && RetailDef.iPettyCashAdvancedTrCodeID>0)
				{
					pettyCashAdvancedTranCode=new TransactionCode(RetailDef.iPettyCashAdvancedTrCodeID);
				}
				return pettyCashAdvancedTranCode; 
			}
		}
		public int PettyCashAdvancedTranCodeID {
			get { return RetailDef.iPettyCashAdvancedTrCodeID; }
		}


		public TransactionCode PettyCashProcessedTranCode
		{
			get
			{
				if(pettyCashProcessedTranCode==null && RetailDef.iPettyCashProcessedTrCodeID>0)
				{
					pettyCashProcessedTranCode=new TransactionCode(RetailDef.iPettyCashProcessedTrCodeID);
				}
				return pettyCashProcessedTranCode; 
			}
		}
		public int PettyCashProcessedTranCodeID {
			get { return RetailDef.iPettyCashProcessedTrCodeID; }
		}


		public TransactionCode ReceiptDiscountTranCode
		{
			get
			{
				if(receiptDiscTranCode==null && RetailDef.iReceiptDiscountTrCodeID>0)
				{
					receiptDiscTranCode=new TransactionCode(RetailDef.iReceiptDiscountTrCodeID);
				}
				return receiptDiscTranCode; 
			}
		}
		public int ReceiptDiscountTranCodeID {
			get { return RetailDef.iReceiptDiscountTrCodeID; }
		}


		public TransactionCode DepositTranCode
		{
			get
			{
				if(depositTranCode==null && RetailDef.iDepositTrCodeID>0)
				{
					depositTranCode=new TransactionCode(RetailDef.iDepositTrCodeID);
				}
				return depositTranCode; 
			}
		}
		public int DepositTranCodeID {
			get { return RetailDef.iDepositTrCodeID; }
		}

		public TransactionCode AdjustmentReversalTranCode
		{
			get
			{
				if(adjReversalTranCode==null && RetailDef.iReversalAdjTrCodeID>0)
				{
					adjReversalTranCode=new TransactionCode(RetailDef.iReversalAdjTrCodeID);
				}
				return adjReversalTranCode; 
			}
		}
		public int AdjustmentReversalTranCodeID {
			get { return RetailDef.iReversalAdjTrCodeID; }
		}




		public TransactionCode LaybyCancellationTranCode
		{
			get
			{
				if(layByCancelTranCode==null && RetailDef.iLayByCancellationTrCodeID>0)
				{
					layByCancelTranCode=new TransactionCode(RetailDef.iLayByCancellationTrCodeID);
				}
				return layByCancelTranCode; 
			}
		}

		public int LaybyCancellationTranCodeID {
			get { return RetailDef.iLayByCancellationTrCodeID; }
		}

		public int DefaultCustomerID {
			get { return RetailDef.iDefaultCustomerID; }
		}


		public int ModalCustomerID {
			get { return RetailDef.iModelCustomerID; }
		}



		public string AutoNumberBranchPrefix {
			get { return RetailDef.cAutoNumBranchPrefix; }
		}

		public bool ForceReps {
			get { return RetailDef.bDocketForceReps; }
		}

		public bool DepositUse {
			get { return RetailDef.bDepositUse; }
		}

		public bool ForceDeposit {
			get { return RetailDef.bDepositForce; }
		}


		public bool DocketRounding {
			get { return RetailDef.bUseDocketRoundingOnTender; }
		}

		public double FloatAmount {
			get { return RetailDef.fDefaultFloatAmount; }
		}



	}

	/// <summary>
	/// Issues audit numbers as four-decimal strings. A block is reserved from the database through
	/// NextAuditNo and then used up in steps of AUDITINC until the integer part would change.
	/// </summary>
	internal class AuditNoManager
	{
		/// <summary>
		/// Step between numbers within a block. If the database returns 12, the first number is
		/// 12.0001 and later steps run up to 12.9999. The next step would reach 13, so a new block
		/// is reserved.
		/// </summary>
		public const double AUDITINC = 0.0001;
		/// <summary>
		/// 0 means no number is held, which forces a reserve on the next GetAuditNo.
		/// </summary>
		private double auditNo;

		/// <summary>
		/// Set by ReserveNext and consumed by the next GetAuditNo; without it, repeated calls
		/// return the same number.
		/// </summary>
		private bool reserveNext;
		/// <summary>
		/// True when the current block was reserved while a database transaction was pending.
		/// </summary>
		private bool uncommitted;
		/// <summary>
		/// Value of auditNo at the last SetDirty(false); SetDirty(true) rewinds to it when the
		/// block was not reserved inside a pending transaction.
		/// </summary>
		private double lastCommitted;

		private NextAuditNo nextAuditNo = new NextAuditNo();
		/// <summary>
		/// Instruct AuditManager to increment the AuditNo
		/// </summary>
		public void ReserveNext()
		{
			reserveNext = true;
		}

		public AuditNoManager()
		{
		}


		public string GetAuditNo()
		{
			if (auditNo == 0)
			{
				//Next transaction -> get fresh AuditNo
				this.reserve();
				// A freshly reserved number is already new, so a pending ReserveNext request is
				// cleared instead of stepping past it.
				this.reserveNext = false;
			}
			else
			{
				// If no ReserveNext request is pending, the current number is returned again
				// unchanged.
				if (reserveNext)
				{
					//Transaction but no ref change
					reserveNext = false;
					// The integer parts differ only when one more step would cross into the next
					// whole number, meaning the block is used up.
					if (Math.Floor(auditNo) != Math.Floor(auditNo + AUDITINC))
					{
						//AND we have reached the end of reservations
						this.reserve();
					}
					else
					{
						//AND we still have reserverations left
						auditNo += AUDITINC;
					}
				}		
			}
			// Formatted with four decimals, so 12.0001 becomes "12.0001"; "F4" uses the current
			// culture's decimal separator.
			String result=Math.Round(auditNo, 4).ToString("F4");
			// With a branch context active, the prefix is "0." when the branch is online. When
			// offline it is the branch ID, so branch 3 gives "3.12.0001".
			if(Defaults.BranchContextActive)
			{
				if(!DatabaseContext.IsBranchOffline)
				{
					result=result.Insert(0, "0.");
				}
				else
				{
					result=result.Insert(0, DatabaseContext._ContextBranch.ID.ToString()+".");
				}

			}

			return result; 
		}
		private  void reserve()
 
		{
			// get an auditNo thas is 0.9999 ahead, so all can be allocated till 0.9999 before going back to db.
			nextAuditNo.Execute();
			// The first number of the new block is the database value plus one step.
			this.auditNo = nextAuditNo.ReturnValue+AUDITINC;

			// Marks the block so that SetDirty(true) discards it completely instead of rewinding
			// to lastCommitted.
			if (DatabaseContext.IsTransactionPending)
				this.uncommitted = true;
		}

		/// <summary>
		/// SetDirty(true) resets auditNo to 0 if the block was reserved inside a pending
		/// transaction, forcing a new reserve; otherwise it rewinds to the last committed number.
		/// SetDirty(false) accepts the current number as committed.
		/// </summary>
		internal void SetDirty(bool dirty)
		{
			if (dirty)
			{
				if (this.uncommitted)
				{
					//Close all reserved auditnos
					this.auditNo = 0;
				}
				else
					this.auditNo = this.lastCommitted;
			}
			else
			{
				this.uncommitted = false;
				this.lastCommitted = this.auditNo;
			}

		}
	}

	public struct myToken
	{
		static myToken()
		{
		}

	}


	/// <summary>
	/// Provides access to cached records of any type that inherits from RecordBase
	/// </summary>
	internal static class RecordCacheManager
	{
		/// <summary>
		/// Dictionary of cached types
		/// </summary>
		static Dictionary<Type, Dictionary<Int32, ICacheable>> Index = new Dictionary<Type, Dictionary<Int32, ICacheable>>();

		/// <summary>
		/// Cached fetch without reloading; same as passing freshCopy false.
		/// </summary>
		public static ICacheable Fetch(Type type, Int32 id)
		{

			return RecordCacheManager.Fetch(type, id, false);
		}


		/// <summary>
		/// Returns a particular record
		/// </summary>
		/// <param name="type"></param>
		/// <param name="id"></param>
		/// <param name="freshCopy">If True, fresh copy were re-loaded from database</param>
		/// <returns></returns>
		public static ICacheable Fetch(Type type, Int32 id, Boolean freshCopy)
		{
			// Each type has its own dictionary, so equal IDs of different types never collide.
			Dictionary<Int32, ICacheable> records = GetCache(type);
			ICacheable record = null;
			// On a hit, freshCopy calls Get(id) on the cached instance itself, so every holder of
			// that instance sees the reloaded data.
			if (records.ContainsKey(id))
			{
				record = records[id];

				//Refresh this RecordSet using its ID
				if (freshCopy)
					record.Get(id);

				return record;
			}
			else
			{				
				// The type needs a public parameterless constructor for Activator to build it. A
				// type that does not implement ICacheable yields null from the as-cast and then
				// raises EvolutionException.
				record = Activator.CreateInstance(type) as ICacheable;

				if (record == null)
					throw new EvolutionException("Record is not cacheable.");

				record.Get(id);
				// Stored only after Get returns, so if Get throws, nothing is cached and the next
				// Fetch tries again.
				records[id] = record;

				return record;
			}
		}

		/// <summary>
		/// Creates and registers an empty dictionary the first time a type is seen.
		/// </summary>
		private static Dictionary<Int32, ICacheable> GetCache(Type type)
		{
			Dictionary<Int32, ICacheable> records = null;
			if(Index.ContainsKey(type))
			{
				records = Index[type];
			}
			else
			{
				records = new Dictionary<int, ICacheable>();
				Index.Add(type, records); 
			}
			return records;
		}

		/// <summary>
		/// Drops every type's cache. Instances already handed out stay in use, but the next Fetch
		/// builds new ones.
		/// </summary>
		internal static void Clear()
		{
			Index.Clear();
		}
	}
}
