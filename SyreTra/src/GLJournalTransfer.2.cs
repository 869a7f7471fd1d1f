/*
 * Posts a general ledger journal transfer as two ledger transactions: a debit on the "from"
 * account and a matching credit on the "to" account. Nearly every property reads or writes one
 * GLTransaction kept for the debit side. Post opens or joins a database transaction, and OnPost
 * validates, builds the credit side from a clone of that transaction and posts both before the
 * commit. Any exception rolls back and is rethrown.
 */
using System;

using SyreTra.Internal;
using SyreTra.Internal.Database;

namespace SyreTra
{
	/// <summary>
	/// GL Journal Transfer business logic.
	/// </summary>
	internal class GLJournalTransfer
	{
		#region Members

		/// <summary>
		/// Held apart from debitTran and copied onto the two transactions only inside OnPost, so
		/// they can be changed freely until then.
		/// </summary>
		private GLAccount	debitAccount;
		private GLAccount	creditAccount;
		private GLTransaction debitTran = new GLTransaction();

		#endregion

		#region Constructors

		public GLJournalTransfer()
		{
			// Set once here because ModID is fixed at ModuleID.JL; the credit side is cloned from
			// this object later.
			debitTran.ModID=ModID;
		}

		#endregion

		#region Methods

		public bool Validate()
		{
			if (debitAccount==null)
				throw new EvolutionException ("Journal transfer's \"from\" account is not set.");
			if (creditAccount==null)
				throw new EvolutionException ("Journal transfer's \"to\" account is not set.");
			if (TransactionCode == null)
				throw new EvolutionException ("Journal transfer's transaction code is not specified.");

			return true;
		}

		public bool Post()
		{
			try
			{
				bool returnValue			= false;
				// BeginTran reports whether this call started the transaction; when it joined one
				// already open, committing is left to whoever started it.
				bool isControllingTran	= DatabaseContext.BeginTran();
				
				returnValue = OnPost();
				
				if(isControllingTran)
					DatabaseContext.CommitTran();

				return returnValue;
			}
			catch(Exception e)
			{
				// Rollback runs on any exception, whether or not this call started the
				// transaction.
				DatabaseContext.RollbackTran();
				throw e;
			}
		}
			
		#endregion

		#region Properties

		public double Amount
		{
			get {return debitTran.EffectiveDebit;}
			set {debitTran.EffectiveDebit = value;}
		}
		#endregion

		#region I/O Controllers

		internal bool OnPost ()
		{
			if (!Validate())
			{
				throw new EvolutionException ("Journal transfer could not be processed: validation failed.");
			}

			// Cloning happens at post time, after the caller has set date, code and references on
			// debitTran through the pass-through properties.
			GLTransaction creditTran = (GLTransaction) debitTran.Clone();
	
			debitTran.Account	= debitAccount;
			creditTran.Account	= creditAccount;
			// The credit mirrors the debit amount: Amount = 250 gives a debit of 250 on
			// DebitAccount and a credit of 250 on CreditAccount.
			creditTran.Credit	= debitTran.EffectiveDebit;

			debitTran.Post();
			creditTran.Post();
			return true;
		}

		#endregion

		#region Passed-through Properties
		public GLAccount DebitAccount 
		{
			get{return debitAccount;}
			set{debitAccount=value;}
		}

		public GLAccount CreditAccount
		{
			get{return creditAccount;}
			set{creditAccount=value;}
		}

		public DateTime Date
		{
			get {return debitTran.Date;}
			set {debitTran.Date=value;}
		}

		public TransactionCode TransactionCode
		{
			// The "as" cast yields null when the stored code is not a TransactionCode, and
			// Validate then throws.
			get {return debitTran.TransactionCode as TransactionCode;}
			set {debitTran.TransactionCode=value;}
		}

		public int TransactionCodeID
		{
			get {return debitTran.TransactionCodeID;}
			set {debitTran.TransactionCodeID=value;}
		}

		public string OrderNo
		{
			get {return debitTran.OrderNo;}
			set {debitTran.OrderNo=value;}
		}

		public string ExtOrderNo
		{
			get {return debitTran.ExtOrderNo;}
			set {debitTran.ExtOrderNo=value;}
		}

		public Project Project
		{
			set {debitTran.Project=value;}
		}

		public int ProjectID
		{
			get {return debitTran.ProjectID;}
			set {debitTran.ProjectID=value;}
		}

		public string Reference
		{
			get {return debitTran.Reference;}
			set {debitTran.Reference=value;}
		}

		public string Reference2
		{
			get {return debitTran.Reference2;}
			set {debitTran.Reference2=value;}
		}

		public string Description
		{
			get {return debitTran.Description;}
			set {debitTran.Description=value;}
		}

		public string Audit
		{
			get {return debitTran.Audit;}
		}

		public ModuleID ModID
		{
			get	{return ModuleID.JL;}
		}

		public Module Module
		{
			get {return Evolution.Module.GL;}
		}
		#endregion
	}
}
