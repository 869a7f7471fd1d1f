/*
 * Exposes a SQL Server CLR stored procedure that posts one customer transaction over the
 * in-process context connection. All steps run inside one transaction: on any failure it is rolled
 * back and the exception is rethrown to the SQL caller.
 */
using System;
using System.Security.Cryptography;
using Microsoft.SqlServer.Server;
using SyreTra.Internal;

namespace SyreTra.SqlServer
{
	internal class Procedures
	{

		[SqlProcedure()]
		public static void PostARTransaction(string accountCode, DateTime date, string transactionCode, string reference, string description, double amount , double taxAmount, string taxRateCode)
		{
			try
			{
				SyreTra.DatabaseContext.CreateConnection("Context Connection=true");
				SyreTra.DatabaseContext.BeginTran();
				CustomerTransaction tran = new CustomerTransaction();
				tran.Customer = new Customer(accountCode);
				tran.Date = date;
				tran.Reference = reference;
				tran.Description = description;
				tran.TransactionCode = new TransactionCode(Module.AR, transactionCode);
				tran.Amount = amount;
				tran.TaxRate = new TaxRate(taxRateCode);
				tran.Tax = taxAmount;
				tran.Post();

				SyreTra.DatabaseContext.CommitTran();
			}
			catch (Exception ex)
			{
				SyreTra.DatabaseContext.RollbackTran();
				throw ex;
			}
		}
	}
}
