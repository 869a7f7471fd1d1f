/*
 * Wraps the SQL Server stored procedure [dbo].[_retspPostPOSTender]. Callers assign tender details
 * through SqlTypes properties, and Execute then builds a SqlCommand with one parameter per
 * property plus the return value. It runs the command on the connection and transaction shared
 * through DatabaseContext and reads back the return code and the idPOSTender output. Each property
 * has a flag that its setter raises, and Execute uses that flag, or a non-Null value, to choose
 * between sending the property and a fixed fallback. The static Exec fills a fresh instance from
 * its arguments, runs it and copies idPOSTender back through its ref argument.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// One instance describes one call of _retspPostPOSTender. Properties can be assigned in any
	/// order before Execute, which reads them only while building the command and keeps them
	/// afterwards, so reusing the instance sends the same values again.
	/// </summary>
	internal class PostPOSTender : SprocWrapperBase, ICloneable 
	{
		#region Fields
		/// <summary>
		/// Execute resets this to 0 before running, so it stays 0 when the command is only streamed
		/// or the procedure returns nothing.
		/// </summary>
		protected int _returnValue;
		/// <summary>
		/// Each *Set flag turns true when the matching setter runs, even if the value assigned is
		/// Null, and nothing in this class clears it. Execute then sends the property's own value,
		/// so assigning SqlString.Null sends Null rather than the empty-string fallback.
		/// </summary>
		protected bool _idPOSTenderSet;
		protected bool _iPOSTransactionIDSet;
		protected bool _iTenderTypeIDSet;
		protected bool _fAmountSet;
		protected bool _cNarrativeSet;
		protected bool _cCardNumberSet;
		protected bool _cCardHolderSet;
		protected bool _dExpiryDateSet;
		protected bool _cEMVApplicationIDSet;
		protected bool _cEMVVerificationSet;
		protected bool _cEMVTrCertificateSet;
		protected bool _cEMVApplLabelSet;
		protected bool _cCardTypeSet;
		protected bool _cAuthCodeSet;
		protected bool _dEFTDateTimeSet;
		protected bool _cEMVTSISet;
		protected bool _cEFTBudgetPeriodSet;
		protected bool _cAuthorisationIDSet;
		protected bool _cInstitutionIDSet;
		protected bool _cTransactionTypeSet;
		protected bool _cAccountTypeSet;
		protected bool _cE0210RespCodeSet;
		protected bool _cE0202RespCodeSet;
		protected bool _bChipCardSet;
		protected bool _cEFTReferenceNumberSet;
		protected bool _bManualEFTSet;
		protected bool _fAmountForeignSet;
		protected bool _iCurrencyIDSet;
		protected bool _branchIDSet;
		/// <summary>
		/// A value of -1 means ExecuteNonQuery has not run on this instance. Stream mode leaves it
		/// untouched, so a reused instance keeps the count from its last real execution.
		/// </summary>
		protected int _recordsAffected = -1;
		/// <summary>
		/// All data fields start as Null. Together with the false flags, this makes Execute use its
		/// per-type fallbacks for anything never assigned.
		/// </summary>
		protected SqlInt64 _idPOSTender = SqlInt64.Null;
		protected SqlInt64 _iPOSTransactionID = SqlInt64.Null;
		protected SqlInt32 _iTenderTypeID = SqlInt32.Null;
		protected SqlDouble _fAmount = SqlDouble.Null;
		protected SqlString _cNarrative = SqlString.Null;
		protected SqlString _cCardNumber = SqlString.Null;
		protected SqlString _cCardHolder = SqlString.Null;
		protected SqlDateTime _dExpiryDate = SqlDateTime.Null;
		protected SqlString _cEMVApplicationID = SqlString.Null;
		protected SqlString _cEMVVerification = SqlString.Null;
		protected SqlString _cEMVTrCertificate = SqlString.Null;
		protected SqlString _cEMVApplLabel = SqlString.Null;
		protected SqlString _cCardType = SqlString.Null;
		protected SqlString _cAuthCode = SqlString.Null;
		protected SqlDateTime _dEFTDateTime = SqlDateTime.Null;
		protected SqlString _cEMVTSI = SqlString.Null;
		protected SqlString _cEFTBudgetPeriod = SqlString.Null;
		protected SqlString _cAuthorisationID = SqlString.Null;
		protected SqlString _cInstitutionID = SqlString.Null;
		protected SqlString _cTransactionType = SqlString.Null;
		protected SqlString _cAccountType = SqlString.Null;
		protected SqlString _cE0210RespCode = SqlString.Null;
		protected SqlString _cE0202RespCode = SqlString.Null;
		protected SqlBoolean _bChipCard = SqlBoolean.Null;
		protected SqlString _cEFTReferenceNumber = SqlString.Null;
		protected SqlBoolean _bManualEFT = SqlBoolean.Null;
		protected SqlDouble _fAmountForeign = SqlDouble.Null;
		protected SqlInt32 _iCurrencyID = SqlInt32.Null;
		protected SqlInt32 _branchID = SqlInt32.Null;
		#endregion

		#region Constructors
		/// <summary>
		/// Field initialisers already give every value Null and every flag false, so there is
		/// nothing left to set here.
		/// </summary>
		public PostPOSTender()
		{
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Only code inside the assembly can set this, and Execute overwrites it on each run.
		/// </summary>
		public int ReturnValue
		{
			get
			{
				return _returnValue;
			}
			internal set
			{
				_returnValue = value;
			}
		}

		/// <summary>
		/// Callers can only read this; Execute changes it from the result of ExecuteNonQuery.
		/// </summary>
		public int RecordsAffected
		{
			get
			{
				return _recordsAffected;
			}
		}

		/// <summary>
		/// This is the only property Execute writes back. Once assigned it is sent as InputOutput;
		/// otherwise it goes as Output with 0. After the call it holds the procedure's output, or
		/// Null.
		/// </summary>
		public SqlInt64 idPOSTender
		{
			get
			{
				return _idPOSTender;
			}
			set
			{
				_idPOSTender = value;
				// Execute stores the output through this setter, so the flag is true after the
				// first run, and a second Execute on the same instance sends that id back in as
				// InputOutput.
				_idPOSTenderSet = true;
			}
		}

		public SqlInt64 iPOSTransactionID
		{
			get
			{
				return _iPOSTransactionID;
			}
			set
			{
				_iPOSTransactionID = value;
				_iPOSTransactionIDSet = true;
			}
		}

		public SqlInt32 iTenderTypeID
		{
			get
			{
				return _iTenderTypeID;
			}
			set
			{
				_iTenderTypeID = value;
				_iTenderTypeIDSet = true;
			}
		}

		public SqlDouble fAmount
		{
			get
			{
				return _fAmount;
			}
			set
			{
				_fAmount = value;
				_fAmountSet = true;
			}
		}

		public SqlString cNarrative
		{
			get
			{
				return _cNarrative;
			}
			set
			{
				_cNarrative = value;
				_cNarrativeSet = true;
			}
		}

		public SqlString cCardNumber
		{
			get
			{
				return _cCardNumber;
			}
			set
			{
				_cCardNumber = value;
				_cCardNumberSet = true;
			}
		}

		public SqlString cCardHolder
		{
			get
			{
				return _cCardHolder;
			}
			set
			{
				_cCardHolder = value;
				_cCardHolderSet = true;
			}
		}

		/// <summary>
		/// If this is never assigned, Execute sends DateTime.Now for it instead of Null.
		/// dEFTDateTime behaves the same way.
		/// </summary>
		public SqlDateTime dExpiryDate
		{
			get
			{
				return _dExpiryDate;
			}
			set
			{
				_dExpiryDate = value;
				_dExpiryDateSet = true;
			}
		}

		public SqlString cEMVApplicationID
		{
			get
			{
				return _cEMVApplicationID;
			}
			set
			{
				_cEMVApplicationID = value;
				_cEMVApplicationIDSet = true;
			}
		}

		public SqlString cEMVVerification
		{
			get
			{
				return _cEMVVerification;
			}
			set
			{
				_cEMVVerification = value;
				_cEMVVerificationSet = true;
			}
		}

		public SqlString cEMVTrCertificate
		{
			get
			{
				return _cEMVTrCertificate;
			}
			set
			{
				_cEMVTrCertificate = value;
				_cEMVTrCertificateSet = true;
			}
		}

		public SqlString cEMVApplLabel
		{
			get
			{
				return _cEMVApplLabel;
			}
			set
			{
				_cEMVApplLabel = value;
				_cEMVApplLabelSet = true;
			}
		}

		public SqlString cCardType
		{
			get
			{
				return _cCardType;
			}
			set
			{
				_cCardType = value;
				_cCardTypeSet = true;
			}
		}

		public SqlString cAuthCode
		{
			get
			{
				return _cAuthCode;
			}
			set
			{
				_cAuthCode = value;
				_cAuthCodeSet = true;
			}
		}

		public SqlDateTime dEFTDateTime
		{
			get
			{
				return _dEFTDateTime;
			}
			set
			{
				_dEFTDateTime = value;
				_dEFTDateTimeSet = true;
			}
		}

		public SqlString cEMVTSI
		{
			get
			{
				return _cEMVTSI;
			}
			set
			{
				_cEMVTSI = value;
				_cEMVTSISet = true;
			}
		}

		public SqlString cEFTBudgetPeriod
		{
			get
			{
				return _cEFTBudgetPeriod;
			}
			set
			{
				_cEFTBudgetPeriod = value;
				_cEFTBudgetPeriodSet = true;
			}
		}

		public SqlString cAuthorisationID
		{
			get
			{
				return _cAuthorisationID;
			}
			set
			{
				_cAuthorisationID = value;
				_cAuthorisationIDSet = true;
			}
		}

		public SqlString cInstitutionID
		{
			get
			{
				return _cInstitutionID;
			}
			set
			{
				_cInstitutionID = value;
				_cInstitutionIDSet = true;
			}
		}

		public SqlString cTransactionType
		{
			get
			{
				return _cTransactionType;
			}
			set
			{
				_cTransactionType = value;
				_cTransactionTypeSet = true;
			}
		}

		public SqlString cAccountType
		{
			get
			{
				return _cAccountType;
			}
			set
			{
				_cAccountType = value;
				_cAccountTypeSet = true;
			}
		}

		public SqlString cE0210RespCode
		{
			get
			{
				return _cE0210RespCode;
			}
			set
			{
				_cE0210RespCode = value;
				_cE0210RespCodeSet = true;
			}
		}

		public SqlString cE0202RespCode
		{
			get
			{
				return _cE0202RespCode;
			}
			set
			{
				_cE0202RespCode = value;
				_cE0202RespCodeSet = true;
			}
		}

		public SqlBoolean bChipCard
		{
			get
			{
				return _bChipCard;
			}
			set
			{
				_bChipCard = value;
				_bChipCardSet = true;
			}
		}

		public SqlString cEFTReferenceNumber
		{
			get
			{
				return _cEFTReferenceNumber;
			}
			set
			{
				_cEFTReferenceNumber = value;
				_cEFTReferenceNumberSet = true;
			}
		}

		public SqlBoolean bManualEFT
		{
			get
			{
				return _bManualEFT;
			}
			set
			{
				_bManualEFT = value;
				_bManualEFTSet = true;
			}
		}

		public SqlDouble fAmountForeign
		{
			get
			{
				return _fAmountForeign;
			}
			set
			{
				_fAmountForeign = value;
				_fAmountForeignSet = true;
			}
		}

		public SqlInt32 iCurrencyID
		{
			get
			{
				return _iCurrencyID;
			}
			set
			{
				_iCurrencyID = value;
				_iCurrencyIDSet = true;
			}
		}

		public SqlInt32 BranchID
		{
			get
			{
				return _branchID;
			}
			set
			{
				_branchID = value;
				_branchIDSet = true;
			}
		}
		#endregion

		#region Execute Methods
		/// <summary>
		/// Builds every parameter from the current properties, then runs the procedure or streams
		/// the command. It stores the return value, the row count and the idPOSTender output on
		/// this instance. The finally block disposes the command even if opening or executing
		/// throws, but the connection is left as DatabaseContext holds it.
		/// </summary>
		public virtual void Execute()
		{
			SqlCommand cmdObj = new SqlCommand();
			this._returnValue = 0;

			// The transaction is attached here and checked again after the connection is opened,
			// so the command carries whatever transaction DatabaseContext holds at that later
			// point.
			if (DatabaseContext.DBTransaction != null)
			{
				cmdObj.Transaction = DatabaseContext.DBTransaction;
			}
			// The connection comes from DatabaseContext, so this method opens it when it is closed
			// but never closes it.
			SqlConnection conObj = DatabaseContext.DBConnection;

			try
			{
			// Set up the SqlCommand object
			cmdObj.Connection = conObj;
			// With CommandType.StoredProcedure, the parameter names added below bind by name to
			// the procedure's own parameters.
			cmdObj.CommandText = "[dbo].[_retspPostPOSTender]";
			cmdObj.CommandType = CommandType.StoredProcedure;
			// The timeout follows the context's setting, not a value chosen per call.
			cmdObj.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Create a parameter for the return value
			System.Data.Common.DbParameter paramReturnVal = cmdObj.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
			// This parameter captures the procedure's RETURN status, which is copied into
			// _returnValue after execution.
			paramReturnVal.Direction = ParameterDirection.ReturnValue;

			System.Data.Common.DbParameter paramidPOSTender = cmdObj.Parameters.Add("@idPOSTender", SqlDbType.BigInt);
			// The direction depends only on the flag. Once the id is assigned it travels in and
			// the procedure's id comes back; otherwise the parameter is output-only.
			if(_idPOSTenderSet)
			{
			paramidPOSTender.Direction = ParameterDirection.InputOutput;
			}
			else
			{
			paramidPOSTender.Direction = ParameterDirection.Output;
			}
			// On a fresh instance with idPOSTender never set, the flag is false and the value
			// Null, so 0L goes out as the initial value of an Output parameter.
			if(_idPOSTenderSet || !idPOSTender.IsNull)
			{
			paramidPOSTender.Value = idPOSTender;
			}
			else
			{
				paramidPOSTender.Value = 0L;
			}

			System.Data.Common.DbParameter paramiPOSTransactionID = cmdObj.Parameters.Add("@iPOSTransactionID", SqlDbType.BigInt);
			paramiPOSTransactionID.Direction = ParameterDirection.Input;
			// Every input parameter below follows the same rule: send the property if it was
			// assigned or is non-Null. Otherwise send 0 for numbers, an empty string for text,
			// false for bits, or DateTime.Now for dates.
			if(_iPOSTransactionIDSet || !iPOSTransactionID.IsNull)
			{
			paramiPOSTransactionID.Value = iPOSTransactionID;
			}
			else
			{
				paramiPOSTransactionID.Value = 0;
			}

			System.Data.Common.DbParameter paramiTenderTypeID = cmdObj.Parameters.Add("@iTenderTypeID", SqlDbType.Int);
			paramiTenderTypeID.Direction = ParameterDirection.Input;
			if(_iTenderTypeIDSet || !iTenderTypeID.IsNull)
			{
			paramiTenderTypeID.Value = iTenderTypeID;
			}
			else
			{
				paramiTenderTypeID.Value = 0;
			}

			System.Data.Common.DbParameter paramfAmount = cmdObj.Parameters.Add("@fAmount", SqlDbType.Float);
			paramfAmount.Direction = ParameterDirection.Input;
			((SqlParameter)paramfAmount).Precision = 15;
			((SqlParameter)paramfAmount).Scale = Convert.ToByte(0);
			if(_fAmountSet || !fAmount.IsNull)
			{
			paramfAmount.Value = fAmount;
			}
			else
			{
				paramfAmount.Value = 0;
			}

			System.Data.Common.DbParameter paramcNarrative = cmdObj.Parameters.Add("@cNarrative", SqlDbType.VarChar);
			paramcNarrative.Direction = ParameterDirection.Input;
			((SqlParameter)paramcNarrative).Size = 1024;
			if(_cNarrativeSet || !cNarrative.IsNull)
			{
			paramcNarrative.Value = cNarrative;
			}
			else
			{
				// An unassigned narrative goes out as an empty string, not NULL, so the procedure
				// receives the same thing for "never set" and "set to empty".
				paramcNarrative.Value = String.Empty;
			}

			// Size caps how many characters are sent for a varchar parameter, so a 25-character
			// card number would reach the procedure cut to its first 20.
			System.Data.Common.DbParameter paramcCardNumber = cmdObj.Parameters.Add("@cCardNumber", SqlDbType.VarChar);
			paramcCardNumber.Direction = ParameterDirection.Input;
			((SqlParameter)paramcCardNumber).Size = 20;
			if(_cCardNumberSet || !cCardNumber.IsNull)
			{
			paramcCardNumber.Value = cCardNumber;
			}
			else
			{
				paramcCardNumber.Value = String.Empty;
			}

			System.Data.Common.DbParameter paramcCardHolder = cmdObj.Parameters.Add("@cCardHolder", SqlDbType.VarChar);
			paramcCardHolder.Direction = ParameterDirection.Input;
			((SqlParameter)paramcCardHolder).Size = 100;
			if(_cCardHolderSet || !cCardHolder.IsNull)
			{
			paramcCardHolder.Value = cCardHolder;
			}
			else
			{
				paramcCardHolder.Value = String.Empty;
			}

			System.Data.Common.DbParameter paramdExpiryDate = cmdObj.Parameters.Add("@dExpiryDate", SqlDbType.DateTime);
			paramdExpiryDate.Direction = ParameterDirection.Input;
			if(_dExpiryDateSet || !dExpiryDate.IsNull)
			{
			paramdExpiryDate.Value = dExpiryDate;
			}
			else
			{
				// The fallback is the calling machine's local clock, read while the parameters are
				// built and before the connection is opened.
				paramdExpiryDate.Value = DateTime.Now;
			}

			System.Data.Common.DbParameter paramcEMVApplicationID = cmdObj.Parameters.Add("@cEMVApplicationID", SqlDbType.VarChar);
			paramcEMVApplicationID.Direction = ParameterDirection.Input;
			((SqlParameter)paramcEMVApplicationID).Size = 40;
			if(_cEMVApplicationIDSet || !cEMVApplicationID.IsNull)
			{
			paramcEMVApplicationID.Value = cEMVApplicationID;
			}
			else
			{
				paramcEMVApplicationID.Value = String.Empty;
			}

			System.Data.Common.DbParameter paramcEMVVerification = cmdObj.Parameters.Add("@cEMVVerification", SqlDbType.VarChar);
			paramcEMVVerification.Direction = ParameterDirection.Input;
			((SqlParameter)paramcEMVVerification).Size = 10;
			if(_cEMVVerificationSet || !cEMVVerification.IsNull)
			{
			paramcEMVVerification.Value = cEMVVerification;
			}
			else
			{
				paramcEMVVerification.Value = String.Empty;
			}

			System.Data.Common.DbParameter paramcEMVTrCertificate = cmdObj.Parameters.Add("@cEMVTrCertificate", SqlDbType.VarChar);
			paramcEMVTrCertificate.Direction = ParameterDirection.Input;
			((SqlParameter)paramcEMVTrCertificate).Size = 20;
			if(_cEMVTrCertificateSet || !cEMVTrCertificate.IsNull)
			{
			paramcEMVTrCertificate.Value = cEMVTrCertificate;
			}
			else
			{
				paramcEMVTrCertificate.Value = String.Empty;
			}

			System.Data.Common.DbParameter paramcEMVApplLabel = cmdObj.Parameters.Add("@cEMVApplLabel", SqlDbType.VarChar);
			paramcEMVApplLabel.Direction = ParameterDirection.Input;
			((SqlParameter)paramcEMVApplLabel).Size = 20;
			if(_cEMVApplLabelSet || !cEMVApplLabel.IsNull)
			{
			paramcEMVApplLabel.Value = cEMVApplLabel;
			}
			else
			{
				paramcEMVApplLabel.Value = String.Empty;
			}

			System.Data.Common.DbParameter paramcCardType = cmdObj.Parameters.Add("@cCardType", SqlDbType.VarChar);
			paramcCardType.Direction = ParameterDirection.Input;
			((SqlParameter)paramcCardType).Size = 200;
			if(_cCardTypeSet || !cCardType.IsNull)
			{
			paramcCardType.Value = cCardType;
			}
			else
			{
				paramcCardType.Value = String.Empty;
			}

			System.Data.Common.DbParameter paramcAuthCode = cmdObj.Parameters.Add("@cAuthCode", SqlDbType.VarChar);
			paramcAuthCode.Direction = ParameterDirection.Input;
			((SqlParameter)paramcAuthCode).Size = 6;
			if(_cAuthCodeSet || !cAuthCode.IsNull)
			{
			paramcAuthCode.Value = cAuthCode;
			}
			else
			{
				paramcAuthCode.Value = String.Empty;
			}

			System.Data.Common.DbParameter paramdEFTDateTime = cmdObj.Parameters.Add("@dEFTDateTime", SqlDbType.DateTime);
			paramdEFTDateTime.Direction = ParameterDirection.Input;
			if(_dEFTDateTimeSet || !dEFTDateTime.IsNull)
			{
			paramdEFTDateTime.Value = dEFTDateTime;
			}
			else
			{
				paramdEFTDateTime.Value = DateTime.Now;
			}

			System.Data.Common.DbParameter paramcEMVTSI = cmdObj.Parameters.Add("@cEMVTSI", SqlDbType.VarChar);
			paramcEMVTSI.Direction = ParameterDirection.Input;
			((SqlParameter)paramcEMVTSI).Size = 4;
			if(_cEMVTSISet || !cEMVTSI.IsNull)
			{
			paramcEMVTSI.Value = cEMVTSI;
			}
			else
			{
				paramcEMVTSI.Value = String.Empty;
			}

			System.Data.Common.DbParameter paramcEFTBudgetPeriod = cmdObj.Parameters.Add("@cEFTBudgetPeriod", SqlDbType.VarChar);
			paramcEFTBudgetPeriod.Direction = ParameterDirection.Input;
			((SqlParameter)paramcEFTBudgetPeriod).Size = 2;
			if(_cEFTBudgetPeriodSet || !cEFTBudgetPeriod.IsNull)
			{
			paramcEFTBudgetPeriod.Value = cEFTBudgetPeriod;
			}
			else
			{
				paramcEFTBudgetPeriod.Value = String.Empty;
			}

			System.Data.Common.DbParameter paramcAuthorisationID = cmdObj.Parameters.Add("@cAuthorisationID", SqlDbType.VarChar);
			paramcAuthorisationID.Direction = ParameterDirection.Input;
			((SqlParameter)paramcAuthorisationID).Size = 6;
			if(_cAuthorisationIDSet || !cAuthorisationID.IsNull)
			{
			paramcAuthorisationID.Value = cAuthorisationID;
			}
			else
			{
				paramcAuthorisationID.Value = String.Empty;
			}

			System.Data.Common.DbParameter paramcInstitutionID = cmdObj.Parameters.Add("@cInstitutionID", SqlDbType.VarChar);
			paramcInstitutionID.Direction = ParameterDirection.Input;
			((SqlParameter)paramcInstitutionID).Size = 11;
			if(_cInstitutionIDSet || !cInstitutionID.IsNull)
			{
			paramcInstitutionID.Value = cInstitutionID;
			}
			else
			{
				paramcInstitutionID.Value = String.Empty;
			}

			System.Data.Common.DbParameter paramcTransactionType = cmdObj.Parameters.Add("@cTransactionType", SqlDbType.VarChar);
			paramcTransactionType.Direction = ParameterDirection.Input;
			((SqlParameter)paramcTransactionType).Size = 2;
			if(_cTransactionTypeSet || !cTransactionType.IsNull)
			{
			paramcTransactionType.Value = cTransactionType;
			}
			else
			{
				paramcTransactionType.Value = String.Empty;
			}

			System.Data.Common.DbParameter paramcAccountType = cmdObj.Parameters.Add("@cAccountType", SqlDbType.VarChar);
			paramcAccountType.Direction = ParameterDirection.Input;
			((SqlParameter)paramcAccountType).Size = 2;
			if(_cAccountTypeSet || !cAccountType.IsNull)
			{
			paramcAccountType.Value = cAccountType;
			}
			else
			{
				paramcAccountType.Value = String.Empty;
			}

			System.Data.Common.DbParameter paramcE0210RespCode = cmdObj.Parameters.Add("@cE0210RespCode", SqlDbType.VarChar);
			paramcE0210RespCode.Direction = ParameterDirection.Input;
			((SqlParameter)paramcE0210RespCode).Size = 2;
			if(_cE0210RespCodeSet || !cE0210RespCode.IsNull)
			{
			paramcE0210RespCode.Value = cE0210RespCode;
			}
			else
			{
				paramcE0210RespCode.Value = String.Empty;
			}

			System.Data.Common.DbParameter paramcE0202RespCode = cmdObj.Parameters.Add("@cE0202RespCode", SqlDbType.VarChar);
			paramcE0202RespCode.Direction = ParameterDirection.Input;
			((SqlParameter)paramcE0202RespCode).Size = 2;
			if(_cE0202RespCodeSet || !cE0202RespCode.IsNull)
			{
			paramcE0202RespCode.Value = cE0202RespCode;
			}
			else
			{
				paramcE0202RespCode.Value = String.Empty;
			}

			// Bit parameters fall back to false, so an unassigned chip-card or manual-EFT flag
			// reaches the procedure as 0.
			System.Data.Common.DbParameter parambChipCard = cmdObj.Parameters.Add("@bChipCard", SqlDbType.Bit);
			parambChipCard.Direction = ParameterDirection.Input;
			if(_bChipCardSet || !bChipCard.IsNull)
			{
			parambChipCard.Value = bChipCard;
			}
			else
			{
				parambChipCard.Value = false;
			}

			System.Data.Common.DbParameter paramcEFTReferenceNumber = cmdObj.Parameters.Add("@cEFTReferenceNumber", SqlDbType.VarChar);
			paramcEFTReferenceNumber.Direction = ParameterDirection.Input;
			((SqlParameter)paramcEFTReferenceNumber).Size = 20;
			if(_cEFTReferenceNumberSet || !cEFTReferenceNumber.IsNull)
			{
			paramcEFTReferenceNumber.Value = cEFTReferenceNumber;
			}
			else
			{
				paramcEFTReferenceNumber.Value = String.Empty;
			}

			System.Data.Common.DbParameter parambManualEFT = cmdObj.Parameters.Add("@bManualEFT", SqlDbType.Bit);
			parambManualEFT.Direction = ParameterDirection.Input;
			if(_bManualEFTSet || !bManualEFT.IsNull)
			{
			parambManualEFT.Value = bManualEFT;
			}
			else
			{
				parambManualEFT.Value = false;
			}

			System.Data.Common.DbParameter paramfAmountForeign = cmdObj.Parameters.Add("@fAmountForeign", SqlDbType.Float);
			paramfAmountForeign.Direction = ParameterDirection.Input;
			((SqlParameter)paramfAmountForeign).Precision = 15;
			((SqlParameter)paramfAmountForeign).Scale = Convert.ToByte(0);
			if(_fAmountForeignSet || !fAmountForeign.IsNull)
			{
			paramfAmountForeign.Value = fAmountForeign;
			}
			else
			{
				paramfAmountForeign.Value = 0;
			}

			System.Data.Common.DbParameter paramiCurrencyID = cmdObj.Parameters.Add("@iCurrencyID", SqlDbType.Int);
			paramiCurrencyID.Direction = ParameterDirection.Input;
			if(_iCurrencyIDSet || !iCurrencyID.IsNull)
			{
			paramiCurrencyID.Value = iCurrencyID;
			}
			else
			{
				paramiCurrencyID.Value = 0;
			}

			System.Data.Common.DbParameter paramBranchID = cmdObj.Parameters.Add("@BranchID", SqlDbType.Int);
			paramBranchID.Direction = ParameterDirection.Input;
			if(_branchIDSet || !BranchID.IsNull)
			{
			paramBranchID.Value = BranchID;
			}
			else
			{
				paramBranchID.Value = 0;
			}

				// This is written only when the trace switch is at Verbose level.
				System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Executing _retspPostPOSTender");
				// The connection is opened only after all parameters are built, and only if its
				// state is Closed; an already open connection is used as it is.
				if (conObj.State == ConnectionState.Closed) conObj.Open();
				if (DatabaseContext.DBTransaction != null)
				{
					cmdObj.Transaction = DatabaseContext.DBTransaction;
				}

				// Receives the fully built command after the connection is open and before it is
				// run or streamed, so it sees every parameter and the final transaction.
				OnBeforeExecute(cmdObj);

				// Check to see if command object should be output to stream
				// instead of being executed
				if (Defaults.OutputSqlToStream)
				{
					// In stream mode nothing reaches the database. _recordsAffected is not
					// updated, and the return parameter has no value, so _returnValue stays 0. The
					// idPOSTender parameter still holds what was sent, and that is what gets read
					// back below.
					Defaults.AddCommandToStream(cmdObj);
				}
				else
				{
					//Execute the command & return the results
					_recordsAffected = cmdObj.ExecuteNonQuery();
				}

				// Retrieve the return value
				if(paramReturnVal.Value != null && paramReturnVal.Value !=  DBNull.Value)
				{
					// The ReturnValue parameter comes back as a boxed int, hence the direct cast.
					// The null and DBNull checks skip it when nothing was returned.
					_returnValue = (int) paramReturnVal.Value;
				}

				// Get the output values
				if(paramidPOSTender != null && paramidPOSTender.Value != null)
				{
					if(paramidPOSTender.Value != DBNull.Value)
					{
						// SqlValue gives the output directly as SqlInt64. This branch and the Null
						// branches all go through the property setter, which raises
						// _idPOSTenderSet.
						idPOSTender = (SqlInt64)((SqlParameter)paramidPOSTender).SqlValue;
					}
					else
					{
						idPOSTender = SqlInt64.Null;
					}
				}
				else
				{
					// This branch is reached only when the parameter's Value is null.
					idPOSTender = SqlInt64.Null;
				}
			}
			finally
			{
				// Dispose of the command object
				cmdObj.Dispose();
			}
		}

		/// <summary>
		/// Creates a new instance and assigns every argument through the setters, so all flags are
		/// true and Null arguments go out as Null, never as the fallbacks. It then executes and
		/// copies the resulting id into the ref argument. ReturnValue and RecordsAffected are not
		/// passed back to the caller.
		/// </summary>
		public static void Exec(SqlInt64 iPOSTransactionID, SqlInt32 iTenderTypeID, SqlDouble fAmount, SqlString cNarrative, SqlString cCardNumber, SqlString cCardHolder, SqlDateTime dExpiryDate, SqlString cEMVApplicationID, SqlString cEMVVerification, SqlString cEMVTrCertificate, SqlString cEMVApplLabel, SqlString cCardType, SqlString cAuthCode, SqlDateTime dEFTDateTime, SqlString cEMVTSI, SqlString cEFTBudgetPeriod, SqlString cAuthorisationID, SqlString cInstitutionID, SqlString cTransactionType, SqlString cAccountType, SqlString cE0210RespCode, SqlString cE0202RespCode, SqlBoolean bChipCard, SqlString cEFTReferenceNumber, SqlBoolean bManualEFT, SqlDouble fAmountForeign, SqlInt32 iCurrencyID, SqlInt32 branchID, ref SqlInt64 idPOSTender)
		{
			PostPOSTender cmdObj = new PostPOSTender();
			// Because the ref value is assigned first, the id parameter is always InputOutput
			// here, even when the caller passes SqlInt64.Null.
			cmdObj.idPOSTender = idPOSTender;
			cmdObj.iPOSTransactionID = iPOSTransactionID;
			cmdObj.iTenderTypeID = iTenderTypeID;
			cmdObj.fAmount = fAmount;
			cmdObj.cNarrative = cNarrative;
			cmdObj.cCardNumber = cCardNumber;
			cmdObj.cCardHolder = cCardHolder;
			cmdObj.dExpiryDate = dExpiryDate;
			cmdObj.cEMVApplicationID = cEMVApplicationID;
			cmdObj.cEMVVerification = cEMVVerification;
			cmdObj.cEMVTrCertificate = cEMVTrCertificate;
			cmdObj.cEMVApplLabel = cEMVApplLabel;
			cmdObj.cCardType = cCardType;
			cmdObj.cAuthCode = cAuthCode;
			cmdObj.dEFTDateTime = dEFTDateTime;
			cmdObj.cEMVTSI = cEMVTSI;
			cmdObj.cEFTBudgetPeriod = cEFTBudgetPeriod;
			cmdObj.cAuthorisationID = cAuthorisationID;
			cmdObj.cInstitutionID = cInstitutionID;
			cmdObj.cTransactionType = cTransactionType;
			cmdObj.cAccountType = cAccountType;
			cmdObj.cE0210RespCode = cE0210RespCode;
			cmdObj.cE0202RespCode = cE0202RespCode;
			cmdObj.bChipCard = bChipCard;
			cmdObj.cEFTReferenceNumber = cEFTReferenceNumber;
			cmdObj.bManualEFT = bManualEFT;
			cmdObj.fAmountForeign = fAmountForeign;
			cmdObj.iCurrencyID = iCurrencyID;
			cmdObj.BranchID = branchID;
			cmdObj.Execute();
			// The id is copied back only after Execute returns; if Execute throws, the caller's
			// ref value stays as it was.
			idPOSTender = cmdObj.idPOSTender;
		}
		#endregion

		#region ICloneable Members
		/// <summary>
		/// MemberwiseClone makes a shallow copy. Every field is a value type, so the clone's
		/// values, set-flags, return value and row count are independent of the original.
		/// </summary>
		public object Clone()
		{
			return this.MemberwiseClone();
		}
		#endregion
		
	} // End of class 
}
