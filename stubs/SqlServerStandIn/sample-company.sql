-- Sample load script for the SQL Server stand-in (README example): a small company database made by hand,
-- plus an empty common database. Plain T-SQL; batches are separated by GO.
--   dotnet stubs/SqlServerStandIn/bin/Debug/net10.0/SqlServerStandIn.dll --port 14330 --data /tmp/sqldata --load stubs/SqlServerStandIn/sample-company.sql
-- The common database holds no licence registration, so the SDK's licence check refuses, as it should.

IF NOT EXISTS (SELECT 1 FROM sys.databases WHERE name = 'SampleCo') CREATE DATABASE SampleCo;
GO
IF NOT EXISTS (SELECT 1 FROM sys.databases WHERE name = 'Common') CREATE DATABASE Common;
GO
USE SampleCo;
IF EXISTS (SELECT 1 FROM Client) RETURN;   -- loaded already (the data folder is kept between starts)

INSERT INTO Entities (Name, cHomeCurrency) VALUES (N'Sample Company (Pty) Ltd', N'R');
INSERT INTO _etblSystem (cIdentity, cValue) VALUES (N'HighestVer', N'12');
INSERT INTO _etblSystem (cIdentity, cValue) VALUES (N'Ver_App', N'12.0.0');
INSERT INTO _etblSystem (cIdentity, cValue) VALUES (N'CompanyID', N'6F1D2C3B-0A4E-4B7C-9D8E-112233445566');
INSERT INTO _etblSystem (cIdentity, cValue) VALUES (N'SyncOffLineProcessing', N'0');

-- Currencies: CurrencyLink 1 = USD, 2 = GBP (0 on a row means the home currency)
INSERT INTO Currency (CurrencyCode, cCurrencySymbol) VALUES (N'USD', N'$');
INSERT INTO Currency (CurrencyCode, cCurrencySymbol) VALUES (N'GBP', N'£');

-- GL accounts: 1 bank, 2-3 receivable control accounts (type 25) per fund prefix, 4 sales, 5 VAT
INSERT INTO Accounts (Master_Sub_Account, Description, iAccountType, bForeignBankAcc) VALUES (N'8400>001', N'Bank - Current Account', 1, 0);
INSERT INTO Accounts (Master_Sub_Account, Description, iAccountType, bForeignBankAcc) VALUES (N'SCH100', N'Debtors Control - School fees', 25, 0);
INSERT INTO Accounts (Master_Sub_Account, Description, iAccountType, bForeignBankAcc) VALUES (N'BUS100', N'Debtors Control - Transport', 25, 0);
INSERT INTO Accounts (Master_Sub_Account, Description, iAccountType, bForeignBankAcc) VALUES (N'1000>000', N'Sales', 2, 0);
INSERT INTO Accounts (Master_Sub_Account, Description, iAccountType, bForeignBankAcc) VALUES (N'9500>000', N'VAT Control', 12, 0);
INSERT INTO Accounts (Master_Sub_Account, Description, iAccountType, bForeignBankAcc) VALUES (N'8410>001', N'Bank - USD Account', 1, 1);

-- AR transaction codes (iModule 5): IN invoices (debit), PM / UP receipts (credit)
INSERT INTO TrCodes (Code, Description, iModule, DebitTrans, GLPrompt, Account1Link, Account2Link) VALUES (N'IN', N'Invoice', 5, 1, 0, 4, 5);
INSERT INTO TrCodes (Code, Description, iModule, DebitTrans, GLPrompt, Account1Link, Account2Link) VALUES (N'PM', N'Payment received', 5, 0, 0, 1, NULL);
INSERT INTO TrCodes (Code, Description, iModule, DebitTrans, GLPrompt, Account1Link, Account2Link) VALUES (N'UP', N'Unipay receipt', 5, 0, 1, 1, NULL);
INSERT INTO TrCodes (Code, Description, iModule, DebitTrans, GLPrompt, Account1Link, Account2Link) VALUES (N'UPU', N'Unipay receipt USD', 5, 0, 1, 6, NULL);

-- Customers (DCLink 1..4); BFOpenType 1 = balance forward, 0 = open item
INSERT INTO Client (Account, Name, Tax_Number, Registration, Telephone, Telephone2, EMail, BFOpenType, iCurrencyID)
  VALUES (N'SCH001', N'Adams Family Trust', N'4123456789', N'2001/000001/07', N'011 555 0101', NULL, N'adams@example.org', 0, 0);
INSERT INTO Client (Account, Name, Tax_Number, Registration, Telephone, Telephone2, EMail, BFOpenType, iCurrencyID)
  VALUES (N'SCH002', N'Baker, Thandi', NULL, NULL, N'082 555 0102', N'011 555 0199', N'thandi.baker@example.org', 1, 0);
INSERT INTO Client (Account, Name, Tax_Number, Registration, Telephone, Telephone2, EMail, BFOpenType, iCurrencyID)
  VALUES (N'SCH003', N'Chen Holdings (USD)', N'4987654321', NULL, N'+1 555 0103', NULL, N'accounts@chen.example.com', 0, 1);
INSERT INTO Client (Account, Name, Tax_Number, Registration, Telephone, Telephone2, EMail, BFOpenType, iCurrencyID)
  VALUES (N'BUS001', N'Dlamini, Sipho', NULL, NULL, N'083 555 0104', NULL, NULL, 0, 0);

-- Periods: one per month of 2026
DECLARE @m int = 1;
WHILE @m <= 12
BEGIN
    INSERT INTO _etblPeriod (dPeriodDate) VALUES (EOMONTH(DATEFROMPARTS(2026, @m, 1)));
    SET @m = @m + 1;
END;

-- AR rows (PostAR). TrCodeID: 1 IN, 2 PM, 3 UP, 4 UPU. Outstanding is what is left of an invoice.
INSERT INTO PostAR (AccountLink, TxDate, Description, Reference, Debit, Credit, fForeignDebit, fForeignCredit, Tax_Amount, TrCodeID, iCurrencyID, Outstanding, fExchangeRate)
  VALUES (1, '2026-09-01', N'Term 4 school fees', N'INV1001', 11500.00, 0, 0, 0, 1500.00, 1, 0, 0, 0);
INSERT INTO PostAR (AccountLink, TxDate, Description, Reference, Debit, Credit, fForeignDebit, fForeignCredit, Tax_Amount, TrCodeID, iCurrencyID, Outstanding, fExchangeRate)
  VALUES (1, '2026-09-15', N'Payment - thank you', N'UP-000123', 0, 11500.00, 0, 0, 0, 3, 0, 0, 0);
INSERT INTO PostAR (AccountLink, TxDate, Description, Reference, Debit, Credit, fForeignDebit, fForeignCredit, Tax_Amount, TrCodeID, iCurrencyID, Outstanding, fExchangeRate)
  VALUES (1, '2026-10-01', N'Term 4 extras', N'INV1002', 2300.00, 0, 0, 0, 300.00, 1, 0, 2300.00, 0);
INSERT INTO PostAR (AccountLink, TxDate, Description, Reference, Debit, Credit, fForeignDebit, fForeignCredit, Tax_Amount, TrCodeID, iCurrencyID, Outstanding, fExchangeRate)
  VALUES (2, '2026-10-01', N'Term 4 school fees', N'INV1003', 11500.00, 0, 0, 0, 1500.00, 1, 0, 6500.00, 0);
INSERT INTO PostAR (AccountLink, TxDate, Description, Reference, Debit, Credit, fForeignDebit, fForeignCredit, Tax_Amount, TrCodeID, iCurrencyID, Outstanding, fExchangeRate)
  VALUES (2, '2026-10-20', N'Part payment', N'PM-000045', 0, 5000.00, 0, 0, 0, 2, 0, 0, 0);
INSERT INTO PostAR (AccountLink, TxDate, Description, Reference, Debit, Credit, fForeignDebit, fForeignCredit, Tax_Amount, TrCodeID, iCurrencyID, Outstanding, fExchangeRate)
  VALUES (3, '2026-10-05', N'Tuition (USD)', N'INV1004', 18500.00, 0, 1000.00, 0, 0, 1, 1, 18500.00, 18.5);
INSERT INTO PostAR (AccountLink, TxDate, Description, Reference, Debit, Credit, fForeignDebit, fForeignCredit, Tax_Amount, TrCodeID, iCurrencyID, Outstanding, fExchangeRate)
  VALUES (3, '2026-11-02', N'Payment USD', N'UP-000130', 0, 9250.00, 0, 500.00, 0, 4, 1, 0, 18.5);
INSERT INTO PostAR (AccountLink, TxDate, Description, Reference, Debit, Credit, fForeignDebit, fForeignCredit, Tax_Amount, TrCodeID, iCurrencyID, Outstanding, fExchangeRate)
  VALUES (4, '2026-11-01', N'Transport November', N'INV1005', 920.00, 0, 0, 0, 120.00, 1, 0, 920.00, 0);

-- Invoice lines behind INV1001
INSERT INTO InvNum (InvNumber, AccountID) VALUES (N'INV1001', 1);
INSERT INTO StkItem (Code) VALUES (N'FEES-T4');
INSERT INTO _btblInvoiceLines (iInvoiceID, cDescription, fQuantity, fUnitPriceIncl, fQuantityLineTotIncl, fQuantityLineTaxAmount, fTaxRate, iLedgerAccountID, iStockCodeID)
  VALUES (1, N'Tuition term 4', 1, 10350.00, 10350.00, 1350.00, 15, 4, 1);
INSERT INTO _btblInvoiceLines (iInvoiceID, cDescription, fQuantity, fUnitPriceIncl, fQuantityLineTotIncl, fQuantityLineTaxAmount, fTaxRate, iLedgerAccountID, iStockCodeID)
  VALUES (1, N'Books', 2, 575.00, 1150.00, 150.00, 15, 4, NULL);
GO

-- == SDK posting path rows ==
-- What the SDK (007) needs to find in a company database when it opens a session and posts:
-- the system rows its connection reads (product version 12, company ID, head-office branch), the
-- company's commencement date and exchange-rate precision, the financial year of the periods above,
-- the system, AR and tax defaults, tax types, customer groups with their debtors control accounts,
-- the administrator agent, exchange-rate history, exchange profit/loss accounts and codes, and a GL journal
-- transaction code; on the rows above it marks the GL accounts active, puts the customers in their groups
-- with their ledger balances, sets the receipt codes' two legs and the foreign invoices' foreign outstanding.
-- Rows made by hand; no licence registration anywhere.
USE SampleCo;
IF EXISTS (SELECT 1 FROM _etblSystemDefaults) RETURN;   -- loaded already

IF NOT EXISTS (SELECT 1 FROM _etblSystem WHERE cIdentity = N'Ver_App') INSERT INTO _etblSystem (cIdentity, cValue) VALUES (N'Ver_App', N'12.0.0');
IF NOT EXISTS (SELECT 1 FROM _etblSystem WHERE cIdentity = N'CompanyID') INSERT INTO _etblSystem (cIdentity, cValue) VALUES (N'CompanyID', N'1F0C6A52-3B7D-4E21-9A0B-5D2E8C4F7A13');
IF NOT EXISTS (SELECT 1 FROM _etblSystem WHERE cIdentity = N'CompanyBranchID') INSERT INTO _etblSystem (cIdentity, cValue) VALUES (N'CompanyBranchID', N'0');
IF NOT EXISTS (SELECT 1 FROM _etblSystem WHERE cIdentity = N'SyncOffLineProcessing') INSERT INTO _etblSystem (cIdentity, cValue) VALUES (N'SyncOffLineProcessing', N'0');

UPDATE Entities SET idEntities = 1, dCommencementDate = '2026-01-01', iExchangeRateDecimal = 4, Entities_iBranchID = 0;

-- The 2026 periods above form financial year 1, open (not purged, archived or blocked).
INSERT INTO _etblPeriodYear (bPurged, bArchived) VALUES (0, 0);
UPDATE _etblPeriod SET iYearID = 1, bBlocked = 0;

INSERT INTO _etblSystemDefaults (bAppStatsDisabled, _etblSystemDefaults_iBranchID) VALUES (0, 0);
INSERT INTO CliDef (AutoYN, AutoLength, UpperAccNo, CliDef_iBranchID) VALUES (N'N', 6, N'Y', 0);

-- Tax types (TaxRate) and the tax defaults: VAT due to the VAT control account (AccountLink 5).
INSERT INTO TaxRate (Code, Description, TaxRate, bActiveTaxType, TaxRate_iBranchID) VALUES (N'1', N'Standard rate', 15, 1, 0);
INSERT INTO TaxRate (Code, Description, TaxRate, bActiveTaxType, TaxRate_iBranchID) VALUES (N'2', N'Exempt', 0, 1, 0);
INSERT INTO _etblTaxDefaults (cTaxNumber, iTaxDueLedgerAccount, _etblTaxDefaults_iBranchID) VALUES (N'4123409876', 5, 0);

-- Customer groups: the school-fee and transport customers' debtors control accounts (AccountLink 2, 3).
INSERT INTO CliClass (Code, Description, iAccountsIDControlAcc, CliClass_iBranchID) VALUES (N'SCH', N'School fees', 2, 0);
INSERT INTO CliClass (Code, Description, iAccountsIDControlAcc, CliClass_iBranchID) VALUES (N'BUS', N'Transport', 3, 0);
UPDATE Client SET iClassID = 1 WHERE Account LIKE N'SCH%';
UPDATE Client SET iClassID = 2 WHERE Account LIKE N'BUS%';
-- Each customer's balance is the sum of its ledger (the AR posting procedure keeps it so from here on).
UPDATE Client SET DCBalance = (SELECT ISNULL(SUM(Debit - Credit), 0) FROM PostAR WHERE PostAR.AccountLink = Client.DCLink),
                  fForeignBalance = (SELECT ISNULL(SUM(fForeignDebit - fForeignCredit), 0) FROM PostAR WHERE PostAR.AccountLink = Client.DCLink);

-- Receipt codes are credit codes: they credit Account1Link (debtors control, taken over by the customer
-- group's control account) and debit Account2Link, the collection bank account (as the wizard's
-- PostingPhase and the SDK's TransactionCode.DebitAccountID read them).
UPDATE TrCodes SET Account1Link = 2, Account2Link = 1 WHERE Code IN (N'PM', N'UP') AND iModule = 5;
UPDATE TrCodes SET Account1Link = 2, Account2Link = 6 WHERE Code = N'UPU' AND iModule = 5;

-- The administrator agent every company has (Pastel.EvolutionUser may name it); no password.
INSERT INTO _rtblAgents (bSysAccount, cAgentName, cFirstName, cDisplayName, cDescription, _rtblAgents_iBranchID) VALUES (1, N'Admin', N'Admin', N'Administrator', N'System administrator', 0);

-- The GL accounts above are active (a GL line to an inactive account is refused).
UPDATE Accounts SET ActiveAccount = 1;

-- Exchange-rate history of the foreign currencies (rand per unit), read by Currency.Rates.
INSERT INTO CurrencyHist (iCurrencyID, dRateDate, fBuyRate, fSellRate, CurrencyHist_iBranchID) VALUES (1, '2026-10-01', 18.40, 18.60, 0);
INSERT INTO CurrencyHist (iCurrencyID, dRateDate, fBuyRate, fSellRate, CurrencyHist_iBranchID) VALUES (1, '2026-11-02', 18.45, 18.55, 0);
INSERT INTO CurrencyHist (iCurrencyID, dRateDate, fBuyRate, fSellRate, CurrencyHist_iBranchID) VALUES (1, '2026-12-01', 17.90, 18.10, 0);
INSERT INTO CurrencyHist (iCurrencyID, dRateDate, fBuyRate, fSellRate, CurrencyHist_iBranchID) VALUES (2, '2026-11-02', 23.10, 23.40, 0);
INSERT INTO CurrencyHist (iCurrencyID, dRateDate, fBuyRate, fSellRate, CurrencyHist_iBranchID) VALUES (2, '2026-12-01', 22.80, 23.05, 0);

-- Foreign exchange: the profit and loss accounts and AR codes that an allocation across two rates posts
-- its difference with (AR defaults and the customer groups name them); the foreign invoices' outstanding
-- in their own currency.
INSERT INTO Accounts (Master_Sub_Account, Description, iAccountType, bForeignBankAcc, ActiveAccount) VALUES (N'3550>000', N'Foreign exchange profit', 4, 0, 1);
INSERT INTO Accounts (Master_Sub_Account, Description, iAccountType, bForeignBankAcc, ActiveAccount) VALUES (N'4550>000', N'Foreign exchange loss', 2, 0, 1);
INSERT INTO TrCodes (Code, Description, iModule, DebitTrans, GLPrompt, Account1Link, Account2Link)
  VALUES (N'PEX', N'Exchange profit', 5, 1, 0, 2, (SELECT AccountLink FROM Accounts WHERE Master_Sub_Account = N'3550>000'));
INSERT INTO TrCodes (Code, Description, iModule, DebitTrans, GLPrompt, Account1Link, Account2Link)
  VALUES (N'LEX', N'Exchange loss', 5, 0, 0, 2, (SELECT AccountLink FROM Accounts WHERE Master_Sub_Account = N'4550>000'));
UPDATE CliDef SET iPEXTrCodeID = (SELECT idTrCodes FROM TrCodes WHERE Code = N'PEX' AND iModule = 5),
                  iLEXTrCodeID = (SELECT idTrCodes FROM TrCodes WHERE Code = N'LEX' AND iModule = 5);
UPDATE CliClass SET iAccountsIDProfitAcc = (SELECT AccountLink FROM Accounts WHERE Master_Sub_Account = N'3550>000'),
                    iAccountsIDLossAcc = (SELECT AccountLink FROM Accounts WHERE Master_Sub_Account = N'4550>000');
UPDATE PostAR SET fForeignOutstanding = ROUND(Outstanding / fExchangeRate, 2) WHERE iCurrencyID > 0 AND fExchangeRate > 0 AND fForeignOutstanding IS NULL;

-- GL journal code (iModule 4) for settlement journals.
INSERT INTO TrCodes (Code, Description, iModule, DebitTrans, GLPrompt, Account1Link, Account2Link) VALUES (N'JNL', N'General journal', 4, 0, 0, NULL, NULL);
GO
USE Common;
IF EXISTS (SELECT 1 FROM _etblCommonVer) RETURN;
INSERT INTO _etblCommonVer (iVersion) VALUES (1);
GO
