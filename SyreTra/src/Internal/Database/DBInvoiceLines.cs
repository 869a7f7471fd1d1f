/*
 * Maps rows of the _btblInvoiceLines table onto an object whose typed properties read and write
 * entries of the base class's field collections, keyed by the column-name constants. The
 * constructor declares every column with a default whose .NET type matches the cast in that
 * column's getter, and marks idInvoiceLines as the key. Reads go through Get(string), which fills
 * the fields from one row; GetRecord and Get(long) only build a key criterion and hand it on.
 * Insert, Update and Delete turn the writable, modified or key field names into parameterized SQL,
 * and enlist in DatabaseContext.DBTransaction whenever it is set. Dates equal to Defaults.NullDate
 * are written as SQL NULL, and NULL dates are read back as Defaults.NullDate.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace SyreTra.Internal.Database
{
    /// <summary>
    /// Each instance holds one row's values, and the properties below read and write base-class
    /// collections by column name. The static and instance methods at the end of the class are the
    /// ones that build and run SQL, so a sequence of setters followed by Insert or Update is the
    /// normal way to change a line.
    /// </summary>
    internal class DBInvoiceLines : RecordWrapperBase, ICacheable
    {
        /// <summary>
        /// The database Keys
        /// </summary>
        public const string IDINVOICELINES = "idInvoiceLines";
        public long idInvoiceLines
        {
            get
            {
                // Convert.ToInt64 accepts any boxed numeric type, so this getter works whether the
                // stored key is an int, a long or a decimal, and a null entry gives 0, the same as
                // the declared default. A direct (long) cast would throw InvalidCastException for
                // anything but a boxed long.
                return System.Convert.ToInt64(readOnlyFields[IDINVOICELINES]);
            }
            set
            {
                // The setter takes a long, so a value stored through it is always a boxed long.
                // After Insert the generated key is written into rawFields, not through this
                // setter.
                readOnlyFields[IDINVOICELINES] = value;
            }
        }

        /// <summary>
        /// Every SQL statement below places this name between square brackets. The constructor also
        /// passes it to the base class as tableName.
        /// </summary>
        public const string TABLENAME = "_btblInvoiceLines";

        public const string IINVOICEID = "iInvoiceID";
        public long iInvoiceID
        {
            get
            {
                // iInvoiceID, iOrigLineID, iGrvLineID, iLinkedLineID and iSOLinkedPOLineID are the
                // long-typed columns besides the key. All of them read through Convert.ToInt64
                // rather than an unboxing cast, so a boxed int or decimal in the entry still
                // converts.
                return System.Convert.ToInt64(fields[IINVOICEID]);
            }
            set
            {
                fields[IINVOICEID] = value;
            }
        }

        public const string IORIGLINEID = "iOrigLineID";
        public long iOrigLineID
        {
            get
            {
                return System.Convert.ToInt64(fields[IORIGLINEID]);
            }
            set
            {
                fields[IORIGLINEID] = value;
            }
        }

        public const string IGRVLINEID = "iGrvLineID";
        public long iGrvLineID
        {
            get
            {
                return System.Convert.ToInt64(fields[IGRVLINEID]);
            }
            set
            {
                fields[IGRVLINEID] = value;
            }
        }

        public const string ILINEDOCKETMODE = "iLineDocketMode";
        public int iLineDocketMode
        {
            get
            {
                // Int properties unbox with a plain (int) cast, which succeeds only when the
                // stored object is a boxed Int32. A boxed long or short, or DBNull from a NULL
                // column, makes the getter throw InvalidCastException.
                return (int)fields[ILINEDOCKETMODE];
            }
            set
            {
                fields[ILINEDOCKETMODE] = value;
            }
        }

        public const string CDESCRIPTION = "cDescription";
        public string cDescription
        {
            get
            {
                // A (string) cast passes null through unchanged, but it throws
                // InvalidCastException if the entry holds DBNull.
                return (string)fields[CDESCRIPTION];
            }
            set
            {
                // The length check runs before anything is stored, so when it throws, the previous
                // value stays in place. A value of exactly 100 characters is accepted and one of
                // 101 throws.
                if (value == null) { fields[CDESCRIPTION] = string.Empty; } else
                if (value.Length > 100)
                    throw new EvolutionDatabaseException(
                        "Property value could not be set. Database field 'cDescription' in table '_btblInvoiceLines'" +
                        " accepts a maximum character length of 100.");
                fields[CDESCRIPTION] = value ?? string.Empty;
            }
        }

        public const string IUNITSOFMEASURESTOCKINGID = "iUnitsOfMeasureStockingID";
        public int iUnitsOfMeasureStockingID
        {
            get
            {
                return (int)fields[IUNITSOFMEASURESTOCKINGID];
            }
            set
            {
                fields[IUNITSOFMEASURESTOCKINGID] = value;
            }
        }

        public const string IUNITSOFMEASURECATEGORYID = "iUnitsOfMeasureCategoryID";
        public int iUnitsOfMeasureCategoryID
        {
            get
            {
                return (int)fields[IUNITSOFMEASURECATEGORYID];
            }
            set
            {
                fields[IUNITSOFMEASURECATEGORYID] = value;
            }
        }

        public const string IUNITSOFMEASUREID = "iUnitsOfMeasureID";
        public int iUnitsOfMeasureID
        {
            get
            {
                return (int)fields[IUNITSOFMEASUREID];
            }
            set
            {
                fields[IUNITSOFMEASUREID] = value;
            }
        }

        public const string FQUANTITY = "fQuantity";
        public double fQuantity
        {
            get
            {
                // Double getters unbox with (double), so the stored object must be a boxed Double.
                // The constructor's 0.0 defaults satisfy that, while a default written as 0 would
                // be a boxed int and make this getter throw InvalidCastException.
                return (double)fields[FQUANTITY];
            }
            set
            {
                fields[FQUANTITY] = value;
            }
        }

        public const string FQTYCHANGE = "fQtyChange";
        public double fQtyChange
        {
            get
            {
                return (double)fields[FQTYCHANGE];
            }
            set
            {
                fields[FQTYCHANGE] = value;
            }
        }

        public const string FQTYTOPROCESS = "fQtyToProcess";
        public double fQtyToProcess
        {
            get
            {
                return (double)fields[FQTYTOPROCESS];
            }
            set
            {
                fields[FQTYTOPROCESS] = value;
            }
        }

        public const string FQTYLASTPROCESS = "fQtyLastProcess";
        public double fQtyLastProcess
        {
            get
            {
                return (double)fields[FQTYLASTPROCESS];
            }
            set
            {
                fields[FQTYLASTPROCESS] = value;
            }
        }

        public const string FQTYPROCESSED = "fQtyProcessed";
        public double fQtyProcessed
        {
            get
            {
                return (double)fields[FQTYPROCESSED];
            }
            set
            {
                fields[FQTYPROCESSED] = value;
            }
        }

        public const string FQTYRESERVED = "fQtyReserved";
        public double fQtyReserved
        {
            get
            {
                return (double)fields[FQTYRESERVED];
            }
            set
            {
                fields[FQTYRESERVED] = value;
            }
        }

        public const string FQTYRESERVEDCHANGE = "fQtyReservedChange";
        public double fQtyReservedChange
        {
            get
            {
                return (double)fields[FQTYRESERVEDCHANGE];
            }
            set
            {
                fields[FQTYRESERVEDCHANGE] = value;
            }
        }

        public const string CLINENOTES = "cLineNotes";
        public string cLineNotes
        {
            get
            {
                return (string)fields[CLINENOTES];
            }
            set
            {
                if (value == null) { fields[CLINENOTES] = string.Empty; } else
                if (value.Length > 2147483647)
                    throw new EvolutionDatabaseException(
                        "Property value could not be set. Database field 'cLineNotes' in table '_btblInvoiceLines'" +
                        " accepts a maximum character length of 2147483647.");
                fields[CLINENOTES] = value ?? string.Empty;
            }
        }

        public const string FUNITPRICEEXCL = "fUnitPriceExcl";
        /// <summary>
        /// Each setter writes only its own entry. The class never derives fUnitPriceIncl from
        /// fUnitPriceExcl and fTaxRate, nor any line total from a price and a quantity, so callers
        /// must keep related amounts consistent themselves before calling Insert or Update.
        /// </summary>
        public double fUnitPriceExcl
        {
            get
            {
                return (double)fields[FUNITPRICEEXCL];
            }
            set
            {
                fields[FUNITPRICEEXCL] = value;
            }
        }

        public const string FUNITPRICEINCL = "fUnitPriceIncl";
        public double fUnitPriceIncl
        {
            get
            {
                return (double)fields[FUNITPRICEINCL];
            }
            set
            {
                fields[FUNITPRICEINCL] = value;
            }
        }

        public const string IUNITPRICEOVERRIDEREASONID = "iUnitPriceOverrideReasonID";
        public int iUnitPriceOverrideReasonID
        {
            get
            {
                return (int)fields[IUNITPRICEOVERRIDEREASONID];
            }
            set
            {
                fields[IUNITPRICEOVERRIDEREASONID] = value;
            }
        }

        public const string FUNITCOST = "fUnitCost";
        public double fUnitCost
        {
            get
            {
                return (double)fields[FUNITCOST];
            }
            set
            {
                fields[FUNITCOST] = value;
            }
        }

        public const string FLINEDISCOUNT = "fLineDiscount";
        public double fLineDiscount
        {
            get
            {
                return (double)fields[FLINEDISCOUNT];
            }
            set
            {
                fields[FLINEDISCOUNT] = value;
            }
        }

        public const string ILINEDISCOUNTREASONID = "iLineDiscountReasonID";
        public int iLineDiscountReasonID
        {
            get
            {
                return (int)fields[ILINEDISCOUNTREASONID];
            }
            set
            {
                fields[ILINEDISCOUNTREASONID] = value;
            }
        }

        public const string IRETURNREASONID = "iReturnReasonID";
        public int iReturnReasonID
        {
            get
            {
                return (int)fields[IRETURNREASONID];
            }
            set
            {
                fields[IRETURNREASONID] = value;
            }
        }

        public const string FTAXRATE = "fTaxRate";
        /// <summary>
        /// No range is enforced on the rate. Whatever double the caller supplies, including a
        /// negative one, is stored and later written exactly as given.
        /// </summary>
        public double fTaxRate
        {
            get
            {
                return (double)fields[FTAXRATE];
            }
            set
            {
                fields[FTAXRATE] = value;
            }
        }

        public const string BISSERIALITEM = "bIsSerialItem";
        public bool bIsSerialItem
        {
            get
            {
                // Bool getters unbox with (bool), so the entry must hold a boxed Boolean. The
                // constructor's false defaults satisfy that.
                return (bool)fields[BISSERIALITEM];
            }
            set
            {
                fields[BISSERIALITEM] = value;
            }
        }

        public const string BISWHSEITEM = "bIsWhseItem";
        public bool bIsWhseItem
        {
            get
            {
                return (bool)fields[BISWHSEITEM];
            }
            set
            {
                fields[BISWHSEITEM] = value;
            }
        }

        public const string FADDCOST = "fAddCost";
        public double fAddCost
        {
            get
            {
                return (double)fields[FADDCOST];
            }
            set
            {
                fields[FADDCOST] = value;
            }
        }

        public const string CTRADEINITEM = "cTradeinItem";
        public string cTradeinItem
        {
            get
            {
                return (string)fields[CTRADEINITEM];
            }
            set
            {
                // cTradeinItem and cPromotionCode both allow 20 characters. A 20-character value
                // is stored and a 21-character value throws before the field changes.
                if (value == null) { fields[CTRADEINITEM] = string.Empty; } else
                if (value.Length > 20)
                    throw new EvolutionDatabaseException(
                        "Property value could not be set. Database field 'cTradeinItem' in table '_btblInvoiceLines'" +
                        " accepts a maximum character length of 20.");
                fields[CTRADEINITEM] = value ?? string.Empty;
            }
        }

        public const string ISTOCKCODEID = "iStockCodeID";
        public int iStockCodeID
        {
            get
            {
                return (int)fields[ISTOCKCODEID];
            }
            set
            {
                fields[ISTOCKCODEID] = value;
            }
        }

        public const string IJOBID = "iJobID";
        public int iJobID
        {
            get
            {
                return (int)fields[IJOBID];
            }
            set
            {
                fields[IJOBID] = value;
            }
        }

        public const string IWAREHOUSEID = "iWarehouseID";
        public int iWarehouseID
        {
            get
            {
                return (int)fields[IWAREHOUSEID];
            }
            set
            {
                fields[IWAREHOUSEID] = value;
            }
        }

        public const string ITAXTYPEID = "iTaxTypeID";
        public int iTaxTypeID
        {
            get
            {
                return (int)fields[ITAXTYPEID];
            }
            set
            {
                fields[ITAXTYPEID] = value;
            }
        }

        public const string IPRICELISTNAMEID = "iPriceListNameID";
        public int iPriceListNameID
        {
            get
            {
                return (int)fields[IPRICELISTNAMEID];
            }
            set
            {
                fields[IPRICELISTNAMEID] = value;
            }
        }

        /// <summary>
        /// From here the line amounts repeat one pattern. Each of Quantity, QtyChange,
        /// QtyToProcess, QtyLastProcess and QtyProcessed has six doubles (TotIncl, TotExcl,
        /// TotInclNoDisc, TotExclNoDisc, TaxAmount, TaxAmountNoDisc), and the whole block of thirty
        /// repeats again with a Foreign suffix. None of them is computed here: each is stored and
        /// written exactly as set.
        /// </summary>
        public const string FQUANTITYLINETOTINCL = "fQuantityLineTotIncl";
        public double fQuantityLineTotIncl
        {
            get
            {
                return (double)fields[FQUANTITYLINETOTINCL];
            }
            set
            {
                fields[FQUANTITYLINETOTINCL] = value;
            }
        }

        public const string FQUANTITYLINETOTEXCL = "fQuantityLineTotExcl";
        public double fQuantityLineTotExcl
        {
            get
            {
                return (double)fields[FQUANTITYLINETOTEXCL];
            }
            set
            {
                fields[FQUANTITYLINETOTEXCL] = value;
            }
        }

        public const string FQUANTITYLINETOTINCLNODISC = "fQuantityLineTotInclNoDisc";
        public double fQuantityLineTotInclNoDisc
        {
            get
            {
                return (double)fields[FQUANTITYLINETOTINCLNODISC];
            }
            set
            {
                fields[FQUANTITYLINETOTINCLNODISC] = value;
            }
        }

        public const string FQUANTITYLINETOTEXCLNODISC = "fQuantityLineTotExclNoDisc";
        public double fQuantityLineTotExclNoDisc
        {
            get
            {
                return (double)fields[FQUANTITYLINETOTEXCLNODISC];
            }
            set
            {
                fields[FQUANTITYLINETOTEXCLNODISC] = value;
            }
        }

        public const string FQUANTITYLINETAXAMOUNT = "fQuantityLineTaxAmount";
        public double fQuantityLineTaxAmount
        {
            get
            {
                return (double)fields[FQUANTITYLINETAXAMOUNT];
            }
            set
            {
                fields[FQUANTITYLINETAXAMOUNT] = value;
            }
        }

        public const string FQUANTITYLINETAXAMOUNTNODISC = "fQuantityLineTaxAmountNoDisc";
        public double fQuantityLineTaxAmountNoDisc
        {
            get
            {
                return (double)fields[FQUANTITYLINETAXAMOUNTNODISC];
            }
            set
            {
                fields[FQUANTITYLINETAXAMOUNTNODISC] = value;
            }
        }

        public const string FQTYCHANGELINETOTINCL = "fQtyChangeLineTotIncl";
        public double fQtyChangeLineTotIncl
        {
            get
            {
                return (double)fields[FQTYCHANGELINETOTINCL];
            }
            set
            {
                fields[FQTYCHANGELINETOTINCL] = value;
            }
        }

        public const string FQTYCHANGELINETOTEXCL = "fQtyChangeLineTotExcl";
        public double fQtyChangeLineTotExcl
        {
            get
            {
                return (double)fields[FQTYCHANGELINETOTEXCL];
            }
            set
            {
                fields[FQTYCHANGELINETOTEXCL] = value;
            }
        }

        public const string FQTYCHANGELINETOTINCLNODISC = "fQtyChangeLineTotInclNoDisc";
        public double fQtyChangeLineTotInclNoDisc
        {
            get
            {
                return (double)fields[FQTYCHANGELINETOTINCLNODISC];
            }
            set
            {
                fields[FQTYCHANGELINETOTINCLNODISC] = value;
            }
        }

        public const string FQTYCHANGELINETOTEXCLNODISC = "fQtyChangeLineTotExclNoDisc";
        public double fQtyChangeLineTotExclNoDisc
        {
            get
            {
                return (double)fields[FQTYCHANGELINETOTEXCLNODISC];
            }
            set
            {
                fields[FQTYCHANGELINETOTEXCLNODISC] = value;
            }
        }

        public const string FQTYCHANGELINETAXAMOUNT = "fQtyChangeLineTaxAmount";
        public double fQtyChangeLineTaxAmount
        {
            get
            {
                return (double)fields[FQTYCHANGELINETAXAMOUNT];
            }
            set
            {
                fields[FQTYCHANGELINETAXAMOUNT] = value;
            }
        }

        public const string FQTYCHANGELINETAXAMOUNTNODISC = "fQtyChangeLineTaxAmountNoDisc";
        public double fQtyChangeLineTaxAmountNoDisc
        {
            get
            {
                return (double)fields[FQTYCHANGELINETAXAMOUNTNODISC];
            }
            set
            {
                fields[FQTYCHANGELINETAXAMOUNTNODISC] = value;
            }
        }

        public const string FQTYTOPROCESSLINETOTINCL = "fQtyToProcessLineTotIncl";
        public double fQtyToProcessLineTotIncl
        {
            get
            {
                return (double)fields[FQTYTOPROCESSLINETOTINCL];
            }
            set
            {
                fields[FQTYTOPROCESSLINETOTINCL] = value;
            }
        }

        public const string FQTYTOPROCESSLINETOTEXCL = "fQtyToProcessLineTotExcl";
        public double fQtyToProcessLineTotExcl
        {
            get
            {
                return (double)fields[FQTYTOPROCESSLINETOTEXCL];
            }
            set
            {
                fields[FQTYTOPROCESSLINETOTEXCL] = value;
            }
        }

        public const string FQTYTOPROCESSLINETOTINCLNODISC = "fQtyToProcessLineTotInclNoDisc";
        public double fQtyToProcessLineTotInclNoDisc
        {
            get
            {
                return (double)fields[FQTYTOPROCESSLINETOTINCLNODISC];
            }
            set
            {
                fields[FQTYTOPROCESSLINETOTINCLNODISC] = value;
            }
        }

        public const string FQTYTOPROCESSLINETOTEXCLNODISC = "fQtyToProcessLineTotExclNoDisc";
        public double fQtyToProcessLineTotExclNoDisc
        {
            get
            {
                return (double)fields[FQTYTOPROCESSLINETOTEXCLNODISC];
            }
            set
            {
                fields[FQTYTOPROCESSLINETOTEXCLNODISC] = value;
            }
        }

        public const string FQTYTOPROCESSLINETAXAMOUNT = "fQtyToProcessLineTaxAmount";
        public double fQtyToProcessLineTaxAmount
        {
            get
            {
                return (double)fields[FQTYTOPROCESSLINETAXAMOUNT];
            }
            set
            {
                fields[FQTYTOPROCESSLINETAXAMOUNT] = value;
            }
        }

        public const string FQTYTOPROCESSLINETAXAMOUNTNODISC = "fQtyToProcessLineTaxAmountNoDisc";
        public double fQtyToProcessLineTaxAmountNoDisc
        {
            get
            {
                return (double)fields[FQTYTOPROCESSLINETAXAMOUNTNODISC];
            }
            set
            {
                fields[FQTYTOPROCESSLINETAXAMOUNTNODISC] = value;
            }
        }

        public const string FQTYLASTPROCESSLINETOTINCL = "fQtyLastProcessLineTotIncl";
        public double fQtyLastProcessLineTotIncl
        {
            get
            {
                return (double)fields[FQTYLASTPROCESSLINETOTINCL];
            }
            set
            {
                fields[FQTYLASTPROCESSLINETOTINCL] = value;
            }
        }

        public const string FQTYLASTPROCESSLINETOTEXCL = "fQtyLastProcessLineTotExcl";
        public double fQtyLastProcessLineTotExcl
        {
            get
            {
                return (double)fields[FQTYLASTPROCESSLINETOTEXCL];
            }
            set
            {
                fields[FQTYLASTPROCESSLINETOTEXCL] = value;
            }
        }

        public const string FQTYLASTPROCESSLINETOTINCLNODISC = "fQtyLastProcessLineTotInclNoDisc";
        public double fQtyLastProcessLineTotInclNoDisc
        {
            get
            {
                return (double)fields[FQTYLASTPROCESSLINETOTINCLNODISC];
            }
            set
            {
                fields[FQTYLASTPROCESSLINETOTINCLNODISC] = value;
            }
        }

        public const string FQTYLASTPROCESSLINETOTEXCLNODISC = "fQtyLastProcessLineTotExclNoDisc";
        public double fQtyLastProcessLineTotExclNoDisc
        {
            get
            {
                return (double)fields[FQTYLASTPROCESSLINETOTEXCLNODISC];
            }
            set
            {
                fields[FQTYLASTPROCESSLINETOTEXCLNODISC] = value;
            }
        }

        public const string FQTYLASTPROCESSLINETAXAMOUNT = "fQtyLastProcessLineTaxAmount";
        public double fQtyLastProcessLineTaxAmount
        {
            get
            {
                return (double)fields[FQTYLASTPROCESSLINETAXAMOUNT];
            }
            set
            {
                fields[FQTYLASTPROCESSLINETAXAMOUNT] = value;
            }
        }

        public const string FQTYLASTPROCESSLINETAXAMOUNTNODISC = "fQtyLastProcessLineTaxAmountNoDisc";
        public double fQtyLastProcessLineTaxAmountNoDisc
        {
            get
            {
                return (double)fields[FQTYLASTPROCESSLINETAXAMOUNTNODISC];
            }
            set
            {
                fields[FQTYLASTPROCESSLINETAXAMOUNTNODISC] = value;
            }
        }

        public const string FQTYPROCESSEDLINETOTINCL = "fQtyProcessedLineTotIncl";
        public double fQtyProcessedLineTotIncl
        {
            get
            {
                return (double)fields[FQTYPROCESSEDLINETOTINCL];
            }
            set
            {
                fields[FQTYPROCESSEDLINETOTINCL] = value;
            }
        }

        public const string FQTYPROCESSEDLINETOTEXCL = "fQtyProcessedLineTotExcl";
        public double fQtyProcessedLineTotExcl
        {
            get
            {
                return (double)fields[FQTYPROCESSEDLINETOTEXCL];
            }
            set
            {
                fields[FQTYPROCESSEDLINETOTEXCL] = value;
            }
        }

        public const string FQTYPROCESSEDLINETOTINCLNODISC = "fQtyProcessedLineTotInclNoDisc";
        public double fQtyProcessedLineTotInclNoDisc
        {
            get
            {
                return (double)fields[FQTYPROCESSEDLINETOTINCLNODISC];
            }
            set
            {
                fields[FQTYPROCESSEDLINETOTINCLNODISC] = value;
            }
        }

        public const string FQTYPROCESSEDLINETOTEXCLNODISC = "fQtyProcessedLineTotExclNoDisc";
        public double fQtyProcessedLineTotExclNoDisc
        {
            get
            {
                return (double)fields[FQTYPROCESSEDLINETOTEXCLNODISC];
            }
            set
            {
                fields[FQTYPROCESSEDLINETOTEXCLNODISC] = value;
            }
        }

        public const string FQTYPROCESSEDLINETAXAMOUNT = "fQtyProcessedLineTaxAmount";
        public double fQtyProcessedLineTaxAmount
        {
            get
            {
                return (double)fields[FQTYPROCESSEDLINETAXAMOUNT];
            }
            set
            {
                fields[FQTYPROCESSEDLINETAXAMOUNT] = value;
            }
        }

        public const string FQTYPROCESSEDLINETAXAMOUNTNODISC = "fQtyProcessedLineTaxAmountNoDisc";
        public double fQtyProcessedLineTaxAmountNoDisc
        {
            get
            {
                return (double)fields[FQTYPROCESSEDLINETAXAMOUNTNODISC];
            }
            set
            {
                fields[FQTYPROCESSEDLINETAXAMOUNTNODISC] = value;
            }
        }

        /// <summary>
        /// The Foreign unit prices and costs sit beside the domestic ones with no conversion
        /// between them. The class holds no exchange rate, so each side must be set separately.
        /// </summary>
        public const string FUNITPRICEEXCLFOREIGN = "fUnitPriceExclForeign";
        public double fUnitPriceExclForeign
        {
            get
            {
                return (double)fields[FUNITPRICEEXCLFOREIGN];
            }
            set
            {
                fields[FUNITPRICEEXCLFOREIGN] = value;
            }
        }

        public const string FUNITPRICEINCLFOREIGN = "fUnitPriceInclForeign";
        public double fUnitPriceInclForeign
        {
            get
            {
                return (double)fields[FUNITPRICEINCLFOREIGN];
            }
            set
            {
                fields[FUNITPRICEINCLFOREIGN] = value;
            }
        }

        public const string FUNITCOSTFOREIGN = "fUnitCostForeign";
        public double fUnitCostForeign
        {
            get
            {
                return (double)fields[FUNITCOSTFOREIGN];
            }
            set
            {
                fields[FUNITCOSTFOREIGN] = value;
            }
        }

        public const string FADDCOSTFOREIGN = "fAddCostForeign";
        public double fAddCostForeign
        {
            get
            {
                return (double)fields[FADDCOSTFOREIGN];
            }
            set
            {
                fields[FADDCOSTFOREIGN] = value;
            }
        }

        /// <summary>
        /// The thirty Foreign line amounts mirror the thirty domestic ones above, name for name.
        /// Adding a column to one set does not add it to the other.
        /// </summary>
        public const string FQUANTITYLINETOTINCLFOREIGN = "fQuantityLineTotInclForeign";
        public double fQuantityLineTotInclForeign
        {
            get
            {
                return (double)fields[FQUANTITYLINETOTINCLFOREIGN];
            }
            set
            {
                fields[FQUANTITYLINETOTINCLFOREIGN] = value;
            }
        }

        public const string FQUANTITYLINETOTEXCLFOREIGN = "fQuantityLineTotExclForeign";
        public double fQuantityLineTotExclForeign
        {
            get
            {
                return (double)fields[FQUANTITYLINETOTEXCLFOREIGN];
            }
            set
            {
                fields[FQUANTITYLINETOTEXCLFOREIGN] = value;
            }
        }

        public const string FQUANTITYLINETOTINCLNODISCFOREIGN = "fQuantityLineTotInclNoDiscForeign";
        public double fQuantityLineTotInclNoDiscForeign
        {
            get
            {
                return (double)fields[FQUANTITYLINETOTINCLNODISCFOREIGN];
            }
            set
            {
                fields[FQUANTITYLINETOTINCLNODISCFOREIGN] = value;
            }
        }

        public const string FQUANTITYLINETOTEXCLNODISCFOREIGN = "fQuantityLineTotExclNoDiscForeign";
        public double fQuantityLineTotExclNoDiscForeign
        {
            get
            {
                return (double)fields[FQUANTITYLINETOTEXCLNODISCFOREIGN];
            }
            set
            {
                fields[FQUANTITYLINETOTEXCLNODISCFOREIGN] = value;
            }
        }

        public const string FQUANTITYLINETAXAMOUNTFOREIGN = "fQuantityLineTaxAmountForeign";
        public double fQuantityLineTaxAmountForeign
        {
            get
            {
                return (double)fields[FQUANTITYLINETAXAMOUNTFOREIGN];
            }
            set
            {
                fields[FQUANTITYLINETAXAMOUNTFOREIGN] = value;
            }
        }

        public const string FQUANTITYLINETAXAMOUNTNODISCFOREIGN = "fQuantityLineTaxAmountNoDiscForeign";
        public double fQuantityLineTaxAmountNoDiscForeign
        {
            get
            {
                return (double)fields[FQUANTITYLINETAXAMOUNTNODISCFOREIGN];
            }
            set
            {
                fields[FQUANTITYLINETAXAMOUNTNODISCFOREIGN] = value;
            }
        }

        public const string FQTYCHANGELINETOTINCLFOREIGN = "fQtyChangeLineTotInclForeign";
        public double fQtyChangeLineTotInclForeign
        {
            get
            {
                return (double)fields[FQTYCHANGELINETOTINCLFOREIGN];
            }
            set
            {
                fields[FQTYCHANGELINETOTINCLFOREIGN] = value;
            }
        }

        public const string FQTYCHANGELINETOTEXCLFOREIGN = "fQtyChangeLineTotExclForeign";
        public double fQtyChangeLineTotExclForeign
        {
            get
            {
                return (double)fields[FQTYCHANGELINETOTEXCLFOREIGN];
            }
            set
            {
                fields[FQTYCHANGELINETOTEXCLFOREIGN] = value;
            }
        }

        public const string FQTYCHANGELINETOTINCLNODISCFOREIGN = "fQtyChangeLineTotInclNoDiscForeign";
        public double fQtyChangeLineTotInclNoDiscForeign
        {
            get
            {
                return (double)fields[FQTYCHANGELINETOTINCLNODISCFOREIGN];
            }
            set
            {
                fields[FQTYCHANGELINETOTINCLNODISCFOREIGN] = value;
            }
        }

        public const string FQTYCHANGELINETOTEXCLNODISCFOREIGN = "fQtyChangeLineTotExclNoDiscForeign";
        public double fQtyChangeLineTotExclNoDiscForeign
        {
            get
            {
                return (double)fields[FQTYCHANGELINETOTEXCLNODISCFOREIGN];
            }
            set
            {
                fields[FQTYCHANGELINETOTEXCLNODISCFOREIGN] = value;
            }
        }

        public const string FQTYCHANGELINETAXAMOUNTFOREIGN = "fQtyChangeLineTaxAmountForeign";
        public double fQtyChangeLineTaxAmountForeign
        {
            get
            {
                return (double)fields[FQTYCHANGELINETAXAMOUNTFOREIGN];
            }
            set
            {
                fields[FQTYCHANGELINETAXAMOUNTFOREIGN] = value;
            }
        }

        public const string FQTYCHANGELINETAXAMOUNTNODISCFOREIGN = "fQtyChangeLineTaxAmountNoDiscForeign";
        public double fQtyChangeLineTaxAmountNoDiscForeign
        {
            get
            {
                return (double)fields[FQTYCHANGELINETAXAMOUNTNODISCFOREIGN];
            }
            set
            {
                fields[FQTYCHANGELINETAXAMOUNTNODISCFOREIGN] = value;
            }
        }

        public const string FQTYTOPROCESSLINETOTINCLFOREIGN = "fQtyToProcessLineTotInclForeign";
        public double fQtyToProcessLineTotInclForeign
        {
            get
            {
                return (double)fields[FQTYTOPROCESSLINETOTINCLFOREIGN];
            }
            set
            {
                fields[FQTYTOPROCESSLINETOTINCLFOREIGN] = value;
            }
        }

        public const string FQTYTOPROCESSLINETOTEXCLFOREIGN = "fQtyToProcessLineTotExclForeign";
        public double fQtyToProcessLineTotExclForeign
        {
            get
            {
                return (double)fields[FQTYTOPROCESSLINETOTEXCLFOREIGN];
            }
            set
            {
                fields[FQTYTOPROCESSLINETOTEXCLFOREIGN] = value;
            }
        }

        public const string FQTYTOPROCESSLINETOTINCLNODISCFOREIGN = "fQtyToProcessLineTotInclNoDiscForeign";
        public double fQtyToProcessLineTotInclNoDiscForeign
        {
            get
            {
                return (double)fields[FQTYTOPROCESSLINETOTINCLNODISCFOREIGN];
            }
            set
            {
                fields[FQTYTOPROCESSLINETOTINCLNODISCFOREIGN] = value;
            }
        }

        public const string FQTYTOPROCESSLINETOTEXCLNODISCFOREIGN = "fQtyToProcessLineTotExclNoDiscForeign";
        public double fQtyToProcessLineTotExclNoDiscForeign
        {
            get
            {
                return (double)fields[FQTYTOPROCESSLINETOTEXCLNODISCFOREIGN];
            }
            set
            {
                fields[FQTYTOPROCESSLINETOTEXCLNODISCFOREIGN] = value;
            }
        }

        public const string FQTYTOPROCESSLINETAXAMOUNTFOREIGN = "fQtyToProcessLineTaxAmountForeign";
        public double fQtyToProcessLineTaxAmountForeign
        {
            get
            {
                return (double)fields[FQTYTOPROCESSLINETAXAMOUNTFOREIGN];
            }
            set
            {
                fields[FQTYTOPROCESSLINETAXAMOUNTFOREIGN] = value;
            }
        }

        public const string FQTYTOPROCESSLINETAXAMOUNTNODISCFOREIGN = "fQtyToProcessLineTaxAmountNoDiscForeign";
        public double fQtyToProcessLineTaxAmountNoDiscForeign
        {
            get
            {
                return (double)fields[FQTYTOPROCESSLINETAXAMOUNTNODISCFOREIGN];
            }
            set
            {
                fields[FQTYTOPROCESSLINETAXAMOUNTNODISCFOREIGN] = value;
            }
        }

        public const string FQTYLASTPROCESSLINETOTINCLFOREIGN = "fQtyLastProcessLineTotInclForeign";
        public double fQtyLastProcessLineTotInclForeign
        {
            get
            {
                return (double)fields[FQTYLASTPROCESSLINETOTINCLFOREIGN];
            }
            set
            {
                fields[FQTYLASTPROCESSLINETOTINCLFOREIGN] = value;
            }
        }

        public const string FQTYLASTPROCESSLINETOTEXCLFOREIGN = "fQtyLastProcessLineTotExclForeign";
        public double fQtyLastProcessLineTotExclForeign
        {
            get
            {
                return (double)fields[FQTYLASTPROCESSLINETOTEXCLFOREIGN];
            }
            set
            {
                fields[FQTYLASTPROCESSLINETOTEXCLFOREIGN] = value;
            }
        }

        public const string FQTYLASTPROCESSLINETOTINCLNODISCFOREIGN = "fQtyLastProcessLineTotInclNoDiscForeign";
        public double fQtyLastProcessLineTotInclNoDiscForeign
        {
            get
            {
                return (double)fields[FQTYLASTPROCESSLINETOTINCLNODISCFOREIGN];
            }
            set
            {
                fields[FQTYLASTPROCESSLINETOTINCLNODISCFOREIGN] = value;
            }
        }

        public const string FQTYLASTPROCESSLINETOTEXCLNODISCFOREIGN = "fQtyLastProcessLineTotExclNoDiscForeign";
        public double fQtyLastProcessLineTotExclNoDiscForeign
        {
            get
            {
                return (double)fields[FQTYLASTPROCESSLINETOTEXCLNODISCFOREIGN];
            }
            set
            {
                fields[FQTYLASTPROCESSLINETOTEXCLNODISCFOREIGN] = value;
            }
        }

        public const string FQTYLASTPROCESSLINETAXAMOUNTFOREIGN = "fQtyLastProcessLineTaxAmountForeign";
        public double fQtyLastProcessLineTaxAmountForeign
        {
            get
            {
                return (double)fields[FQTYLASTPROCESSLINETAXAMOUNTFOREIGN];
            }
            set
            {
                fields[FQTYLASTPROCESSLINETAXAMOUNTFOREIGN] = value;
            }
        }

        public const string FQTYLASTPROCESSLINETAXAMOUNTNODISCFOREIGN = "fQtyLastProcessLineTaxAmountNoDiscForeign";
        public double fQtyLastProcessLineTaxAmountNoDiscForeign
        {
            get
            {
                return (double)fields[FQTYLASTPROCESSLINETAXAMOUNTNODISCFOREIGN];
            }
            set
            {
                fields[FQTYLASTPROCESSLINETAXAMOUNTNODISCFOREIGN] = value;
            }
        }

        public const string FQTYPROCESSEDLINETOTINCLFOREIGN = "fQtyProcessedLineTotInclForeign";
        public double fQtyProcessedLineTotInclForeign
        {
            get
            {
                return (double)fields[FQTYPROCESSEDLINETOTINCLFOREIGN];
            }
            set
            {
                fields[FQTYPROCESSEDLINETOTINCLFOREIGN] = value;
            }
        }

        public const string FQTYPROCESSEDLINETOTEXCLFOREIGN = "fQtyProcessedLineTotExclForeign";
        public double fQtyProcessedLineTotExclForeign
        {
            get
            {
                return (double)fields[FQTYPROCESSEDLINETOTEXCLFOREIGN];
            }
            set
            {
                fields[FQTYPROCESSEDLINETOTEXCLFOREIGN] = value;
            }
        }

        public const string FQTYPROCESSEDLINETOTINCLNODISCFOREIGN = "fQtyProcessedLineTotInclNoDiscForeign";
        public double fQtyProcessedLineTotInclNoDiscForeign
        {
            get
            {
                return (double)fields[FQTYPROCESSEDLINETOTINCLNODISCFOREIGN];
            }
            set
            {
                fields[FQTYPROCESSEDLINETOTINCLNODISCFOREIGN] = value;
            }
        }

        public const string FQTYPROCESSEDLINETOTEXCLNODISCFOREIGN = "fQtyProcessedLineTotExclNoDiscForeign";
        public double fQtyProcessedLineTotExclNoDiscForeign
        {
            get
            {
                return (double)fields[FQTYPROCESSEDLINETOTEXCLNODISCFOREIGN];
            }
            set
            {
                fields[FQTYPROCESSEDLINETOTEXCLNODISCFOREIGN] = value;
            }
        }

        public const string FQTYPROCESSEDLINETAXAMOUNTFOREIGN = "fQtyProcessedLineTaxAmountForeign";
        public double fQtyProcessedLineTaxAmountForeign
        {
            get
            {
                return (double)fields[FQTYPROCESSEDLINETAXAMOUNTFOREIGN];
            }
            set
            {
                fields[FQTYPROCESSEDLINETAXAMOUNTFOREIGN] = value;
            }
        }

        public const string FQTYPROCESSEDLINETAXAMOUNTNODISCFOREIGN = "fQtyProcessedLineTaxAmountNoDiscForeign";
        public double fQtyProcessedLineTaxAmountNoDiscForeign
        {
            get
            {
                return (double)fields[FQTYPROCESSEDLINETAXAMOUNTNODISCFOREIGN];
            }
            set
            {
                fields[FQTYPROCESSEDLINETAXAMOUNTNODISCFOREIGN] = value;
            }
        }

        public const string ILINEREPID = "iLineRepID";
        /// <summary>
        /// Like the other int properties, these ID columns are plain values here. Nothing in this
        /// class checks that the referenced row exists before Insert or Update writes them.
        /// </summary>
        public int iLineRepID
        {
            get
            {
                return (int)fields[ILINEREPID];
            }
            set
            {
                fields[ILINEREPID] = value;
            }
        }

        public const string ILINEPROJECTID = "iLineProjectID";
        public int iLineProjectID
        {
            get
            {
                return (int)fields[ILINEPROJECTID];
            }
            set
            {
                fields[ILINEPROJECTID] = value;
            }
        }

        public const string ILEDGERACCOUNTID = "iLedgerAccountID";
        public int iLedgerAccountID
        {
            get
            {
                return (int)fields[ILEDGERACCOUNTID];
            }
            set
            {
                fields[ILEDGERACCOUNTID] = value;
            }
        }

        public const string IMODULE = "iModule";
        public int iModule
        {
            get
            {
                return (int)fields[IMODULE];
            }
            set
            {
                fields[IMODULE] = value;
            }
        }

        public const string BCHARGECOM = "bChargeCom";
        public bool bChargeCom
        {
            get
            {
                return (bool)fields[BCHARGECOM];
            }
            set
            {
                fields[BCHARGECOM] = value;
            }
        }

        public const string BISLOTITEM = "bIsLotItem";
        public bool bIsLotItem
        {
            get
            {
                return (bool)fields[BISLOTITEM];
            }
            set
            {
                fields[BISLOTITEM] = value;
            }
        }

        public const string IMFPID = "iMFPID";
        public int iMFPID
        {
            get
            {
                return (int)fields[IMFPID];
            }
            set
            {
                fields[IMFPID] = value;
            }
        }

        public const string ILINEID = "iLineID";
        public int iLineID
        {
            get
            {
                return (int)fields[ILINEID];
            }
            set
            {
                fields[ILINEID] = value;
            }
        }

        public const string ILINKEDLINEID = "iLinkedLineID";
        public long iLinkedLineID
        {
            get
            {
                return System.Convert.ToInt64(fields[ILINKEDLINEID]);
            }
            set
            {
                fields[ILINKEDLINEID] = value;
            }
        }

        public const string FQTYLINKEDUSED = "fQtyLinkedUsed";
        public double fQtyLinkedUsed
        {
            get
            {
                return (double)fields[FQTYLINKEDUSED];
            }
            set
            {
                fields[FQTYLINKEDUSED] = value;
            }
        }

        public const string FUNITPRICEINCLORIG = "fUnitPriceInclOrig";
        /// <summary>
        /// The four Orig price columns are separate stored values. Setting fUnitPriceIncl,
        /// fUnitPriceExcl or their Foreign forms leaves them untouched.
        /// </summary>
        public double fUnitPriceInclOrig
        {
            get
            {
                return (double)fields[FUNITPRICEINCLORIG];
            }
            set
            {
                fields[FUNITPRICEINCLORIG] = value;
            }
        }

        public const string FUNITPRICEEXCLORIG = "fUnitPriceExclOrig";
        public double fUnitPriceExclOrig
        {
            get
            {
                return (double)fields[FUNITPRICEEXCLORIG];
            }
            set
            {
                fields[FUNITPRICEEXCLORIG] = value;
            }
        }

        public const string FUNITPRICEINCLFOREIGNORIG = "fUnitPriceInclForeignOrig";
        public double fUnitPriceInclForeignOrig
        {
            get
            {
                return (double)fields[FUNITPRICEINCLFOREIGNORIG];
            }
            set
            {
                fields[FUNITPRICEINCLFOREIGNORIG] = value;
            }
        }

        public const string FUNITPRICEEXCLFOREIGNORIG = "fUnitPriceExclForeignOrig";
        public double fUnitPriceExclForeignOrig
        {
            get
            {
                return (double)fields[FUNITPRICEEXCLFOREIGNORIG];
            }
            set
            {
                fields[FUNITPRICEEXCLFOREIGNORIG] = value;
            }
        }

        public const string IDELIVERYMETHODID = "iDeliveryMethodID";
        public int iDeliveryMethodID
        {
            get
            {
                return (int)fields[IDELIVERYMETHODID];
            }
            set
            {
                fields[IDELIVERYMETHODID] = value;
            }
        }

        public const string FQTYDELIVER = "fQtyDeliver";
        public double fQtyDeliver
        {
            get
            {
                return (double)fields[FQTYDELIVER];
            }
            set
            {
                fields[FQTYDELIVER] = value;
            }
        }

        public const string DDELIVERYDATE = "dDeliveryDate";
        /// <summary>
        /// This is one of only three date columns. It is the only one with a setter; the created
        /// and modified dates further down are getter-only.
        /// </summary>
        public DateTime dDeliveryDate
        {
            get
            {
                // A NULL column comes back as Defaults.NullDate, which Insert and Update turn back
                // into DBNull. A NULL date therefore survives a read-modify-write round trip
                // unchanged.
                if(fields[DDELIVERYDATE] == System.DBNull.Value) 
                    return SyreTra.Defaults.NullDate;
                else
                return (DateTime)fields[DDELIVERYDATE];
            }
            set
            {
                // The setter stores any DateTime as given. Only a value exactly equal to
                // Defaults.NullDate is sent as NULL, so a date that differs from it by even one
                // tick is written as a real date.
                fields[DDELIVERYDATE] = value;
            }
        }

        public const string IDELIVERYSTATUS = "iDeliveryStatus";
        public int iDeliveryStatus
        {
            get
            {
                return (int)fields[IDELIVERYSTATUS];
            }
            set
            {
                fields[IDELIVERYSTATUS] = value;
            }
        }

        public const string FQTYFORDELIVERY = "fQtyForDelivery";
        public double fQtyForDelivery
        {
            get
            {
                return (double)fields[FQTYFORDELIVERY];
            }
            set
            {
                fields[FQTYFORDELIVERY] = value;
            }
        }

        public const string BPROMOTIONAPPLIED = "bPromotionApplied";
        public bool bPromotionApplied
        {
            get
            {
                return (bool)fields[BPROMOTIONAPPLIED];
            }
            set
            {
                fields[BPROMOTIONAPPLIED] = value;
            }
        }

        public const string FPROMOTIONPRICEEXCL = "fPromotionPriceExcl";
        public double fPromotionPriceExcl
        {
            get
            {
                return (double)fields[FPROMOTIONPRICEEXCL];
            }
            set
            {
                fields[FPROMOTIONPRICEEXCL] = value;
            }
        }

        public const string FPROMOTIONPRICEINCL = "fPromotionPriceIncl";
        public double fPromotionPriceIncl
        {
            get
            {
                return (double)fields[FPROMOTIONPRICEINCL];
            }
            set
            {
                fields[FPROMOTIONPRICEINCL] = value;
            }
        }

        public const string CPROMOTIONCODE = "cPromotionCode";
        public string cPromotionCode
        {
            get
            {
                return (string)fields[CPROMOTIONCODE];
            }
            set
            {
                // The same 20-character rule as cTradeinItem applies here. The exception names the
                // column and table so the caller can tell which field failed.
                if (value == null) { fields[CPROMOTIONCODE] = string.Empty; } else
                if (value.Length > 20)
                    throw new EvolutionDatabaseException(
                        "Property value could not be set. Database field 'cPromotionCode' in table '_btblInvoiceLines'" +
                        " accepts a maximum character length of 20.");
                fields[CPROMOTIONCODE] = value ?? string.Empty;
            }
        }

        public const string ISOLINKEDPOLINEID = "iSOLinkedPOLineID";
        public long iSOLinkedPOLineID
        {
            get
            {
                return System.Convert.ToInt64(fields[ISOLINKEDPOLINEID]);
            }
            set
            {
                fields[ISOLINKEDPOLINEID] = value;
            }
        }

        public const string FLENGTH = "fLength";
        /// <summary>
        /// Length, width and height are stored independently. Nothing here multiplies them together
        /// or into fQuantity.
        /// </summary>
        public double fLength
        {
            get
            {
                return (double)fields[FLENGTH];
            }
            set
            {
                fields[FLENGTH] = value;
            }
        }

        public const string FWIDTH = "fWidth";
        public double fWidth
        {
            get
            {
                return (double)fields[FWIDTH];
            }
            set
            {
                fields[FWIDTH] = value;
            }
        }

        public const string FHEIGHT = "fHeight";
        public double fHeight
        {
            get
            {
                return (double)fields[FHEIGHT];
            }
            set
            {
                fields[FHEIGHT] = value;
            }
        }

        public const string IPIECES = "iPieces";
        /// <summary>
        /// The piece counts are ints, unlike the double quantities they sit beside. A value read
        /// from the database must arrive as Int32 for these getters to unbox it.
        /// </summary>
        public int iPieces
        {
            get
            {
                return (int)fields[IPIECES];
            }
            set
            {
                fields[IPIECES] = value;
            }
        }

        public const string IPIECESTOPROCESS = "iPiecesToProcess";
        public int iPiecesToProcess
        {
            get
            {
                return (int)fields[IPIECESTOPROCESS];
            }
            set
            {
                fields[IPIECESTOPROCESS] = value;
            }
        }

        public const string IPIECESLASTPROCESS = "iPiecesLastProcess";
        public int iPiecesLastProcess
        {
            get
            {
                return (int)fields[IPIECESLASTPROCESS];
            }
            set
            {
                fields[IPIECESLASTPROCESS] = value;
            }
        }

        public const string IPIECESPROCESSED = "iPiecesProcessed";
        public int iPiecesProcessed
        {
            get
            {
                return (int)fields[IPIECESPROCESSED];
            }
            set
            {
                fields[IPIECESPROCESSED] = value;
            }
        }

        public const string IPIECESRESERVED = "iPiecesReserved";
        public int iPiecesReserved
        {
            get
            {
                return (int)fields[IPIECESRESERVED];
            }
            set
            {
                fields[IPIECESRESERVED] = value;
            }
        }

        public const string IPIECESDELIVER = "iPiecesDeliver";
        public int iPiecesDeliver
        {
            get
            {
                return (int)fields[IPIECESDELIVER];
            }
            set
            {
                fields[IPIECESDELIVER] = value;
            }
        }

        public const string IPIECESFORDELIVERY = "iPiecesForDelivery";
        public int iPiecesForDelivery
        {
            get
            {
                return (int)fields[IPIECESFORDELIVERY];
            }
            set
            {
                fields[IPIECESFORDELIVERY] = value;
            }
        }

        public const string FQUANTITYUR = "fQuantityUR";
        /// <summary>
        /// The UR-suffixed quantities parallel the plain ones from fQuantity through
        /// fQtyLinkedUsed. They are declared and stored separately, so changing fQuantity leaves
        /// fQuantityUR as it was.
        /// </summary>
        public double fQuantityUR
        {
            get
            {
                return (double)fields[FQUANTITYUR];
            }
            set
            {
                fields[FQUANTITYUR] = value;
            }
        }

        public const string FQTYCHANGEUR = "fQtyChangeUR";
        public double fQtyChangeUR
        {
            get
            {
                return (double)fields[FQTYCHANGEUR];
            }
            set
            {
                fields[FQTYCHANGEUR] = value;
            }
        }

        public const string FQTYTOPROCESSUR = "fQtyToProcessUR";
        public double fQtyToProcessUR
        {
            get
            {
                return (double)fields[FQTYTOPROCESSUR];
            }
            set
            {
                fields[FQTYTOPROCESSUR] = value;
            }
        }

        public const string FQTYLASTPROCESSUR = "fQtyLastProcessUR";
        public double fQtyLastProcessUR
        {
            get
            {
                return (double)fields[FQTYLASTPROCESSUR];
            }
            set
            {
                fields[FQTYLASTPROCESSUR] = value;
            }
        }

        public const string FQTYPROCESSEDUR = "fQtyProcessedUR";
        public double fQtyProcessedUR
        {
            get
            {
                return (double)fields[FQTYPROCESSEDUR];
            }
            set
            {
                fields[FQTYPROCESSEDUR] = value;
            }
        }

        public const string FQTYRESERVEDUR = "fQtyReservedUR";
        public double fQtyReservedUR
        {
            get
            {
                return (double)fields[FQTYRESERVEDUR];
            }
            set
            {
                fields[FQTYRESERVEDUR] = value;
            }
        }

        public const string FQTYRESERVEDCHANGEUR = "fQtyReservedChangeUR";
        public double fQtyReservedChangeUR
        {
            get
            {
                return (double)fields[FQTYRESERVEDCHANGEUR];
            }
            set
            {
                fields[FQTYRESERVEDCHANGEUR] = value;
            }
        }

        public const string FQTYDELIVERUR = "fQtyDeliverUR";
        public double fQtyDeliverUR
        {
            get
            {
                return (double)fields[FQTYDELIVERUR];
            }
            set
            {
                fields[FQTYDELIVERUR] = value;
            }
        }

        public const string FQTYFORDELIVERYUR = "fQtyForDeliveryUR";
        public double fQtyForDeliveryUR
        {
            get
            {
                return (double)fields[FQTYFORDELIVERYUR];
            }
            set
            {
                fields[FQTYFORDELIVERYUR] = value;
            }
        }

        public const string FQTYLINKEDUSEDUR = "fQtyLinkedUsedUR";
        public double fQtyLinkedUsedUR
        {
            get
            {
                return (double)fields[FQTYLINKEDUSEDUR];
            }
            set
            {
                fields[FQTYLINKEDUSEDUR] = value;
            }
        }

        public const string IPIECESLINKEDUSED = "iPiecesLinkedUsed";
        public int iPiecesLinkedUsed
        {
            get
            {
                return (int)fields[IPIECESLINKEDUSED];
            }
            set
            {
                fields[IPIECESLINKEDUSED] = value;
            }
        }

        public const string ISALESWHSEID = "iSalesWhseID";
        public int iSalesWhseID
        {
            get
            {
                return (int)fields[ISALESWHSEID];
            }
            set
            {
                fields[ISALESWHSEID] = value;
            }
        }

        public const string _BTBLINVOICELINES_IBRANCHID = "_btblInvoiceLines_iBranchID";
        /// <summary>
        /// This is the column the constructor hands to the base class as branchIDFieldName. Unlike
        /// the audit columns that follow, it has a setter.
        /// </summary>
        public int _btblInvoiceLines_iBranchID
        {
            get
            {
                return (int)fields[_BTBLINVOICELINES_IBRANCHID];
            }
            set
            {
                fields[_BTBLINVOICELINES_IBRANCHID] = value;
            }
        }

        public const string _BTBLINVOICELINES_DCREATEDDATE = "_btblInvoiceLines_dCreatedDate";
        /// <summary>
        /// The audit columns from here through _btblInvoiceLines_iModifiedAgentID have getters
        /// only. Code outside the class has no typed way to assign them, so their values come from
        /// what the base class holds after a read.
        /// </summary>
        public DateTime _btblInvoiceLines_dCreatedDate
        {
            get
            {
                // A NULL creation date maps to Defaults.NullDate in the same way as dDeliveryDate
                // does.
                if(fields[_BTBLINVOICELINES_DCREATEDDATE] == System.DBNull.Value) 
                    return SyreTra.Defaults.NullDate;
                else
                return (DateTime)fields[_BTBLINVOICELINES_DCREATEDDATE];
            }
        }

        public const string _BTBLINVOICELINES_DMODIFIEDDATE = "_btblInvoiceLines_dModifiedDate";
        public DateTime _btblInvoiceLines_dModifiedDate
        {
            get
            {
                if(fields[_BTBLINVOICELINES_DMODIFIEDDATE] == System.DBNull.Value) 
                    return SyreTra.Defaults.NullDate;
                else
                return (DateTime)fields[_BTBLINVOICELINES_DMODIFIEDDATE];
            }
        }

        public const string _BTBLINVOICELINES_ICREATEDBRANCHID = "_btblInvoiceLines_iCreatedBranchID";
        public int _btblInvoiceLines_iCreatedBranchID
        {
            get
            {
                // The agent and branch audit IDs unbox with (int), so a NULL column stored as
                // DBNull would make these getters throw InvalidCastException.
                return (int)fields[_BTBLINVOICELINES_ICREATEDBRANCHID];
            }
        }

        public const string _BTBLINVOICELINES_IMODIFIEDBRANCHID = "_btblInvoiceLines_iModifiedBranchID";
        public int _btblInvoiceLines_iModifiedBranchID
        {
            get
            {
                return (int)fields[_BTBLINVOICELINES_IMODIFIEDBRANCHID];
            }
        }

        public const string _BTBLINVOICELINES_ICREATEDAGENTID = "_btblInvoiceLines_iCreatedAgentID";
        public int _btblInvoiceLines_iCreatedAgentID
        {
            get
            {
                return (int)fields[_BTBLINVOICELINES_ICREATEDAGENTID];
            }
        }

        public const string _BTBLINVOICELINES_IMODIFIEDAGENTID = "_btblInvoiceLines_iModifiedAgentID";
        public int _btblInvoiceLines_iModifiedAgentID
        {
            get
            {
                return (int)fields[_BTBLINVOICELINES_IMODIFIEDAGENTID];
            }
        }

        public const string IMAJORINDUSTRYCODEID = "iMajorIndustryCodeID";
        public int iMajorIndustryCodeID
        {
            get
            {
                return (int)fields[IMAJORINDUSTRYCODEID];
            }
            set
            {
                fields[IMAJORINDUSTRYCODEID] = value;
            }
        }

        public const string ICANCELLATIONREASONID = "iCancellationReasonID";
        public int iCancellationReasonID
        {
            get
            {
                return (int)fields[ICANCELLATIONREASONID];
            }
            set
            {
                fields[ICANCELLATIONREASONID] = value;
            }
        }

        public const string BREVERSECHARGEAPPLIED = "bReverseChargeApplied";
        public bool bReverseChargeApplied
        {
            get
            {
                return (bool)fields[BREVERSECHARGEAPPLIED];
            }
            set
            {
                fields[BREVERSECHARGEAPPLIED] = value;
            }
        }

        public const string FRECOMMENDEDRETAILPRICE = "fRecommendedRetailPrice";
        /// <summary>
        /// fRecommendedRetailPrice is the last column declared. A new column needs a constant, a
        /// property and a Declare call in the constructor whose default has the type the getter
        /// casts to.
        /// </summary>
        public double fRecommendedRetailPrice
        {
            get
            {
                return (double)fields[FRECOMMENDEDRETAILPRICE];
            }
            set
            {
                fields[FRECOMMENDEDRETAILPRICE] = value;
            }
        }

        /// <summary>
        /// Builds an unloaded record in which every column already has a default. A getter can be
        /// called on a new instance before any Get; for example, fQuantity returns 0.0 and
        /// cDescription returns an empty string.
        /// </summary>
        public DBInvoiceLines()
        {
            // The message is written only when the trace switch is at Verbose level.
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,
                "Creating InvoiceLines");

            // The default's type fixes the type each getter unboxes: 0L for long, 0 for int, 0.0
            // for double, false for bool, string.Empty for strings and Defaults.NullDate for
            // dates. A mismatch shows up as InvalidCastException on the first read.
            fieldManager.Declare(IDINVOICELINES, 0L);
            fieldManager.Declare(IINVOICEID, 0L);
            fieldManager.Declare(IORIGLINEID, 0L);
            fieldManager.Declare(IGRVLINEID, 0L);
            fieldManager.Declare(ILINEDOCKETMODE, 0);
            fieldManager.Declare(CDESCRIPTION, string.Empty);
            fieldManager.Declare(IUNITSOFMEASURESTOCKINGID, 0);
            fieldManager.Declare(IUNITSOFMEASURECATEGORYID, 0);
            fieldManager.Declare(IUNITSOFMEASUREID, 0);
            // The 0.0 literal is a double. Writing 0 here would box an int and break the (double)
            // cast in the fQuantity getter.
            fieldManager.Declare(FQUANTITY, 0.0);
            fieldManager.Declare(FQTYCHANGE, 0.0);
            fieldManager.Declare(FQTYTOPROCESS, 0.0);
            fieldManager.Declare(FQTYLASTPROCESS, 0.0);
            fieldManager.Declare(FQTYPROCESSED, 0.0);
            fieldManager.Declare(FQTYRESERVED, 0.0);
            fieldManager.Declare(FQTYRESERVEDCHANGE, 0.0);
            fieldManager.Declare(CLINENOTES, string.Empty);
            fieldManager.Declare(FUNITPRICEEXCL, 0.0);
            fieldManager.Declare(FUNITPRICEINCL, 0.0);
            fieldManager.Declare(IUNITPRICEOVERRIDEREASONID, 0);
            fieldManager.Declare(FUNITCOST, 0.0);
            fieldManager.Declare(FLINEDISCOUNT, 0.0);
            fieldManager.Declare(ILINEDISCOUNTREASONID, 0);
            fieldManager.Declare(IRETURNREASONID, 0);
            fieldManager.Declare(FTAXRATE, 0.0);
            fieldManager.Declare(BISSERIALITEM, false);
            fieldManager.Declare(BISWHSEITEM, false);
            fieldManager.Declare(FADDCOST, 0.0);
            fieldManager.Declare(CTRADEINITEM, string.Empty);
            fieldManager.Declare(ISTOCKCODEID, 0);
            fieldManager.Declare(IJOBID, 0);
            fieldManager.Declare(IWAREHOUSEID, 0);
            fieldManager.Declare(ITAXTYPEID, 0);
            fieldManager.Declare(IPRICELISTNAMEID, 0);
            fieldManager.Declare(FQUANTITYLINETOTINCL, 0.0);
            fieldManager.Declare(FQUANTITYLINETOTEXCL, 0.0);
            fieldManager.Declare(FQUANTITYLINETOTINCLNODISC, 0.0);
            fieldManager.Declare(FQUANTITYLINETOTEXCLNODISC, 0.0);
            fieldManager.Declare(FQUANTITYLINETAXAMOUNT, 0.0);
            fieldManager.Declare(FQUANTITYLINETAXAMOUNTNODISC, 0.0);
            fieldManager.Declare(FQTYCHANGELINETOTINCL, 0.0);
            fieldManager.Declare(FQTYCHANGELINETOTEXCL, 0.0);
            fieldManager.Declare(FQTYCHANGELINETOTINCLNODISC, 0.0);
            fieldManager.Declare(FQTYCHANGELINETOTEXCLNODISC, 0.0);
            fieldManager.Declare(FQTYCHANGELINETAXAMOUNT, 0.0);
            fieldManager.Declare(FQTYCHANGELINETAXAMOUNTNODISC, 0.0);
            fieldManager.Declare(FQTYTOPROCESSLINETOTINCL, 0.0);
            fieldManager.Declare(FQTYTOPROCESSLINETOTEXCL, 0.0);
            fieldManager.Declare(FQTYTOPROCESSLINETOTINCLNODISC, 0.0);
            fieldManager.Declare(FQTYTOPROCESSLINETOTEXCLNODISC, 0.0);
            fieldManager.Declare(FQTYTOPROCESSLINETAXAMOUNT, 0.0);
            fieldManager.Declare(FQTYTOPROCESSLINETAXAMOUNTNODISC, 0.0);
            fieldManager.Declare(FQTYLASTPROCESSLINETOTINCL, 0.0);
            fieldManager.Declare(FQTYLASTPROCESSLINETOTEXCL, 0.0);
            fieldManager.Declare(FQTYLASTPROCESSLINETOTINCLNODISC, 0.0);
            fieldManager.Declare(FQTYLASTPROCESSLINETOTEXCLNODISC, 0.0);
            fieldManager.Declare(FQTYLASTPROCESSLINETAXAMOUNT, 0.0);
            fieldManager.Declare(FQTYLASTPROCESSLINETAXAMOUNTNODISC, 0.0);
            fieldManager.Declare(FQTYPROCESSEDLINETOTINCL, 0.0);
            fieldManager.Declare(FQTYPROCESSEDLINETOTEXCL, 0.0);
            fieldManager.Declare(FQTYPROCESSEDLINETOTINCLNODISC, 0.0);
            fieldManager.Declare(FQTYPROCESSEDLINETOTEXCLNODISC, 0.0);
            fieldManager.Declare(FQTYPROCESSEDLINETAXAMOUNT, 0.0);
            fieldManager.Declare(FQTYPROCESSEDLINETAXAMOUNTNODISC, 0.0);
            fieldManager.Declare(FUNITPRICEEXCLFOREIGN, 0.0);
            fieldManager.Declare(FUNITPRICEINCLFOREIGN, 0.0);
            fieldManager.Declare(FUNITCOSTFOREIGN, 0.0);
            fieldManager.Declare(FADDCOSTFOREIGN, 0.0);
            fieldManager.Declare(FQUANTITYLINETOTINCLFOREIGN, 0.0);
            fieldManager.Declare(FQUANTITYLINETOTEXCLFOREIGN, 0.0);
            fieldManager.Declare(FQUANTITYLINETOTINCLNODISCFOREIGN, 0.0);
            fieldManager.Declare(FQUANTITYLINETOTEXCLNODISCFOREIGN, 0.0);
            fieldManager.Declare(FQUANTITYLINETAXAMOUNTFOREIGN, 0.0);
            fieldManager.Declare(FQUANTITYLINETAXAMOUNTNODISCFOREIGN, 0.0);
            fieldManager.Declare(FQTYCHANGELINETOTINCLFOREIGN, 0.0);
            fieldManager.Declare(FQTYCHANGELINETOTEXCLFOREIGN, 0.0);
            fieldManager.Declare(FQTYCHANGELINETOTINCLNODISCFOREIGN, 0.0);
            fieldManager.Declare(FQTYCHANGELINETOTEXCLNODISCFOREIGN, 0.0);
            fieldManager.Declare(FQTYCHANGELINETAXAMOUNTFOREIGN, 0.0);
            fieldManager.Declare(FQTYCHANGELINETAXAMOUNTNODISCFOREIGN, 0.0);
            fieldManager.Declare(FQTYTOPROCESSLINETOTINCLFOREIGN, 0.0);
            fieldManager.Declare(FQTYTOPROCESSLINETOTEXCLFOREIGN, 0.0);
            fieldManager.Declare(FQTYTOPROCESSLINETOTINCLNODISCFOREIGN, 0.0);
            fieldManager.Declare(FQTYTOPROCESSLINETOTEXCLNODISCFOREIGN, 0.0);
            fieldManager.Declare(FQTYTOPROCESSLINETAXAMOUNTFOREIGN, 0.0);
            fieldManager.Declare(FQTYTOPROCESSLINETAXAMOUNTNODISCFOREIGN, 0.0);
            fieldManager.Declare(FQTYLASTPROCESSLINETOTINCLFOREIGN, 0.0);
            fieldManager.Declare(FQTYLASTPROCESSLINETOTEXCLFOREIGN, 0.0);
            fieldManager.Declare(FQTYLASTPROCESSLINETOTINCLNODISCFOREIGN, 0.0);
            fieldManager.Declare(FQTYLASTPROCESSLINETOTEXCLNODISCFOREIGN, 0.0);
            fieldManager.Declare(FQTYLASTPROCESSLINETAXAMOUNTFOREIGN, 0.0);
            fieldManager.Declare(FQTYLASTPROCESSLINETAXAMOUNTNODISCFOREIGN, 0.0);
            fieldManager.Declare(FQTYPROCESSEDLINETOTINCLFOREIGN, 0.0);
            fieldManager.Declare(FQTYPROCESSEDLINETOTEXCLFOREIGN, 0.0);
            fieldManager.Declare(FQTYPROCESSEDLINETOTINCLNODISCFOREIGN, 0.0);
            fieldManager.Declare(FQTYPROCESSEDLINETOTEXCLNODISCFOREIGN, 0.0);
            fieldManager.Declare(FQTYPROCESSEDLINETAXAMOUNTFOREIGN, 0.0);
            fieldManager.Declare(FQTYPROCESSEDLINETAXAMOUNTNODISCFOREIGN, 0.0);
            fieldManager.Declare(ILINEREPID, 0);
            fieldManager.Declare(ILINEPROJECTID, 0);
            fieldManager.Declare(ILEDGERACCOUNTID, 0);
            fieldManager.Declare(IMODULE, 0);
            fieldManager.Declare(BCHARGECOM, false);
            fieldManager.Declare(BISLOTITEM, false);
            fieldManager.Declare(IMFPID, 0);
            fieldManager.Declare(ILINEID, 0);
            fieldManager.Declare(ILINKEDLINEID, 0L);
            fieldManager.Declare(FQTYLINKEDUSED, 0.0);
            fieldManager.Declare(FUNITPRICEINCLORIG, 0.0);
            fieldManager.Declare(FUNITPRICEEXCLORIG, 0.0);
            fieldManager.Declare(FUNITPRICEINCLFOREIGNORIG, 0.0);
            fieldManager.Declare(FUNITPRICEEXCLFOREIGNORIG, 0.0);
            fieldManager.Declare(IDELIVERYMETHODID, 0);
            fieldManager.Declare(FQTYDELIVER, 0.0);
            // Because the default is Defaults.NullDate, a new line whose delivery date is never
            // set is written as NULL by Insert.
            fieldManager.Declare(DDELIVERYDATE, Defaults.NullDate);
            fieldManager.Declare(IDELIVERYSTATUS, 0);
            fieldManager.Declare(FQTYFORDELIVERY, 0.0);
            fieldManager.Declare(BPROMOTIONAPPLIED, false);
            fieldManager.Declare(FPROMOTIONPRICEEXCL, 0.0);
            fieldManager.Declare(FPROMOTIONPRICEINCL, 0.0);
            fieldManager.Declare(CPROMOTIONCODE, string.Empty);
            fieldManager.Declare(ISOLINKEDPOLINEID, 0L);
            fieldManager.Declare(FLENGTH, 0.0);
            fieldManager.Declare(FWIDTH, 0.0);
            fieldManager.Declare(FHEIGHT, 0.0);
            fieldManager.Declare(IPIECES, 0);
            fieldManager.Declare(IPIECESTOPROCESS, 0);
            fieldManager.Declare(IPIECESLASTPROCESS, 0);
            fieldManager.Declare(IPIECESPROCESSED, 0);
            fieldManager.Declare(IPIECESRESERVED, 0);
            fieldManager.Declare(IPIECESDELIVER, 0);
            fieldManager.Declare(IPIECESFORDELIVERY, 0);
            fieldManager.Declare(FQUANTITYUR, 0.0);
            fieldManager.Declare(FQTYCHANGEUR, 0.0);
            fieldManager.Declare(FQTYTOPROCESSUR, 0.0);
            fieldManager.Declare(FQTYLASTPROCESSUR, 0.0);
            fieldManager.Declare(FQTYPROCESSEDUR, 0.0);
            fieldManager.Declare(FQTYRESERVEDUR, 0.0);
            fieldManager.Declare(FQTYRESERVEDCHANGEUR, 0.0);
            fieldManager.Declare(FQTYDELIVERUR, 0.0);
            fieldManager.Declare(FQTYFORDELIVERYUR, 0.0);
            fieldManager.Declare(FQTYLINKEDUSEDUR, 0.0);
            fieldManager.Declare(IPIECESLINKEDUSED, 0);
            fieldManager.Declare(ISALESWHSEID, 0);
            fieldManager.Declare(_BTBLINVOICELINES_IBRANCHID, 0);
            // Until a row is loaded, both audit dates read as Defaults.NullDate through their
            // getters.
            fieldManager.Declare(_BTBLINVOICELINES_DCREATEDDATE, Defaults.NullDate);
            fieldManager.Declare(_BTBLINVOICELINES_DMODIFIEDDATE, Defaults.NullDate);
            fieldManager.Declare(_BTBLINVOICELINES_ICREATEDBRANCHID, 0);
            fieldManager.Declare(_BTBLINVOICELINES_IMODIFIEDBRANCHID, 0);
            fieldManager.Declare(_BTBLINVOICELINES_ICREATEDAGENTID, 0);
            fieldManager.Declare(_BTBLINVOICELINES_IMODIFIEDAGENTID, 0);
            fieldManager.Declare(IMAJORINDUSTRYCODEID, 0);
            fieldManager.Declare(ICANCELLATIONREASONID, 0);
            fieldManager.Declare(BREVERSECHARGEAPPLIED, false);
            fieldManager.Declare(FRECOMMENDEDRETAILPRICE, 0.0);
            // The key is declared a second time, now with the extra true argument. The first
            // declaration at the top of the list gives it the same 0L default.
            fieldManager.Declare(IDINVOICELINES, 0L , true);    // primary key

            // tableName and branchIDFieldName are base-class fields. They are set last, after
            // every column is declared.
            tableName = TABLENAME;
            branchIDFieldName = _BTBLINVOICELINES_IBRANCHID;
        }

        /// <summary>
        /// Creates and returns a DBInvoiceLines object related to the
        /// record with the given primary key.
        /// </summary>
        /// <param name="idInvoiceLines">The primary key.</param>
        /// <returns>A new DBInvoiceLines object.</returns>
        public static DBInvoiceLines GetRecord(
            long idInvoiceLines)
        {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose,
                "Creating InvoiceLines from PK");

            // Zero is the constructor's default for idInvoiceLines, so it is refused here before
            // any query runs. Negative values are not checked and go to the query like any other
            // key.
            if (idInvoiceLines==0L)
                throw new EvolutionDatabaseException("Cannot instantiate InvoiceLines with " +
                    "idInvoiceLines == 0");

            DBInvoiceLines ibean = new DBInvoiceLines();
            // Get either loads the row into the new object or throws. In both the no-row and the
            // failed-read cases the exception propagates, so no object is returned to the caller.
            ibean.Get(idInvoiceLines);
            return ibean;
        }

        /// <summary>
        /// Overrides the base class's key lookup by turning the key into a criterion string for
        /// Get(string). It adds no checks of its own; a zero key is refused only in GetRecord.
        /// </summary>
        public override void Get(
            long idInvoiceLines)
        {
            string criteria = null;

            // Example: a key of 42 gives the text idInvoiceLines = 42, wrapped in newlines and
            // tabs. A long formats without quotes or group separators, so it drops straight into
            // the where clause.
            criteria = $@"
				{IDINVOICELINES} = {idInvoiceLines} 
			";                   

            Get(criteria);
        }

        /// <summary>
        /// criteria is appended verbatim after the word where, so it must be a complete SQL
        /// predicate without that keyword. It can name only columns of _btblInvoiceLines, because
        /// no join is added.
        /// </summary>
        public override void Get(string criteria)
        {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _btblInvoiceLines");

            // dbConn is read both here and in the static methods below, so it is a static member
            // that every record object shares.
            SqlConnection conn = dbConn;

            // The select ends with a dangling where, which the criteria completes a few lines
            // down. top 1 limits the result to one row, and since there is no order by, SQL Server
            // chooses which row comes back when several match.
            SqlCommand dataCommand = new SqlCommand(
                "select top 1 * from [" + TABLENAME + "] where ", conn);
            dataCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // A null or empty criteria throws the general exception type rather than the database
            // one. This check runs before any connection is touched.
            if (string.IsNullOrEmpty(criteria))
                throw new EvolutionException("Cannot retrieve _btblInvoiceLines record without criteria");

            dataCommand.CommandText += criteria;

            // SqlCommand accepts a null connection at construction, so this check can come late.
            // It must still come before Open, which would otherwise fail with a
            // NullReferenceException.
            if(conn==null)
                throw new EvolutionDatabaseException("Record (_btblInvoiceLines) cannot be retrieved: database connection has " +
                    "not been initialised.");

            // Only a Closed connection is opened. None of the methods shown here close it, so it
            // stays open for later calls.
            if(conn.State==ConnectionState.Closed) conn.Open();

            // SqlClient refuses to run a command on a connection with a pending local transaction
            // unless the command carries that transaction. It is therefore attached whenever
            // DatabaseContext.DBTransaction is set.
            if(DatabaseContext.DBTransaction!=null) dataCommand.Transaction = DatabaseContext.DBTransaction;

            // SingleRow tells the provider that only one row is wanted, which matches the top 1 in
            // the statement.
            SqlDataReader dataReader = dataCommand.ExecuteReader(CommandBehavior.SingleRow);

            if(!dataReader.HasRows)
            {
                // The reader is closed before throwing because an open reader keeps the connection
                // busy and would make the next command on it fail.
                dataReader.Close();
                // The trimmed criteria is passed with the message, dropping the newlines and tabs
                // that Get(long) puts around the key.
                throw new EvolutionDatabaseException("InvoiceLines record with '{0}' was not found.",
                    criteria.Trim());
            }
            try
            {
                dataReader.Read();
                // readFields copies the current row into this object's collections. The finally
                // closes the reader even when that copy throws, for the same reason as the close
                // above.
                readFields(dataReader);
            }
            finally
            {
                dataReader.Close();
            }
        }

        /// <summary>
        /// Gets the ID of a record from InvoiceLines based on 
        /// the criteria parameter.
        /// </summary>
        /// <param name="criteria">The criteria as a valid SQL where clause without the keyword where.</param>
        /// <returns>ID of the record or -1 if not found.</returns>
        [System.Diagnostics.DebuggerStepThrough]
        public static long GetID(string criteria)
        {
            // A shorthand with no joins and no order. criteria must not be null, because the
            // three-argument form reads filters.Length.
            return GetID(string.Empty, criteria, string.Empty);
        }

        /// <summary>
        /// joins, filters and order are spliced into the SQL as text; each must be non-null, and an
        /// empty string drops its clause. The table is aliased core, so joins and filters can
        /// qualify its columns as core.column. DebuggerStepThrough makes the debugger step over
        /// this and the other marked methods unless a breakpoint is set inside them.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public static long GetID(string joins, string filters, string order)
        {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _btblInvoiceLines");

            SqlConnection conn = dbConn;

            // Example: GetID("", "iInvoiceID = 7", "idInvoiceLines desc") runs select top 1
            // idInvoiceLines from [_btblInvoiceLines] core where iInvoiceID = 7 order by
            // idInvoiceLines desc, which returns the highest key on that document.
            SqlCommand dataCommand = new SqlCommand(
                "select top 1 idInvoiceLines from [" + TABLENAME + "] core " + joins + (filters.Length>0 ? " where " + filters : string.Empty) + (order.Length>0 ? " order by " + order : string.Empty), conn);
            dataCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if(conn==null)
                throw new EvolutionDatabaseException("Record cannot be retrieved: database connection " +
                    "has not been initialised.");

            object result = null;
            if(conn.State==ConnectionState.Closed) conn.Open();

            if(DatabaseContext.DBTransaction!=null) dataCommand.Transaction = DatabaseContext.DBTransaction;

            // ExecuteScalar returns null when no row matches, and that becomes -1. A found key
            // arrives boxed as the column's type and is widened with Convert.ToInt64.
            result = dataCommand.ExecuteScalar();

            if (result == null)
                return -1;
            else
                return Convert.ToInt64(result);
        }

        /// <summary>
        /// Helper function to list from one table. 
        /// </summary>
        /// <param name="joins">String of table SQL joins</param>
        /// <param name="filters">The full Where clause</param>
        /// <returns>A datatable with the entire listing</returns>
        [System.Diagnostics.DebuggerStepThrough]
        public static DataTable List(string joins, string filters)
        {
            // A shorthand for the three-argument List with no order by clause.
            return List(joins, filters, string.Empty);
        }

        /// <summary>
        /// Unlike Get and GetID, this method neither checks for nor opens the connection.
        /// SqlDataAdapter.Fill opens a closed connection itself and closes it again afterwards, and
        /// it leaves an already open one open.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public static DataTable List(string joins, string filters, string order)
        {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _btblInvoiceLines");

            SqlConnection conn = dbConn;

            // select * over a join returns the columns of every joined table, so the DataTable can
            // hold more than the _btblInvoiceLines columns. Columns with the same name are renamed
            // by the adapter so that each DataTable column name stays unique.
            SqlCommand dataCommand = new SqlCommand(
                "select " + "*" + " from [" + TABLENAME + "] core " + joins+(filters.Length>0 ? " where " + filters : string.Empty) + (order.Length>0 ? " order by " + order : string.Empty), conn);
            dataCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            SqlDataAdapter dataAdapter = new SqlDataAdapter();
            DataTable dataTable = new DataTable();
            dataAdapter.SelectCommand = dataCommand;

            // The transaction is attached for the same reason as in Get. Fill uses the command as
            // built here.
            if(DatabaseContext.DBTransaction!=null) dataCommand.Transaction = DatabaseContext.DBTransaction;

            // Fill loads every matching row into memory at once. An empty result gives a DataTable
            // with its columns but no rows.
            dataAdapter.Fill(dataTable);
            return dataTable;
        }

        /// <summary>
        /// Writes every name in writableFields as a new row and stores the key that SQL Server
        /// generates. The statement is built first, the parameters are added next, and the
        /// connection is checked only after that.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public void Insert()
        {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _btblInvoiceLines");

                SqlConnection conn = dbConn;

            // The command text stays empty until the whole statement has been assembled in the
            // StringBuilder.
            SqlCommand dataCommand = new SqlCommand(string.Empty, conn);

            StringBuilder sql = new StringBuilder();

            sql.Append(
                "insert into [" + TABLENAME + "] (\n"
            );

            // first decides whether a space or a comma goes before each name, so the list never
            // starts with a comma or ends with one.
            bool first=true;

            foreach(string sqlField in writableFields.FieldNames)
            {
                if(first) sql.Append("\t ");
                else sql.Append("\t,");
                sql.Append(sqlField+"\n");
                first=false;
            }

            sql.Append(
                ")\nvalues (\n"
            );

            first=true;

            // The values list walks the same writableFields.FieldNames as the column list, so the
            // nth @parameter lines up with the nth column. Example: with iInvoiceID and
            // cDescription writable, the statement reads insert into [_btblInvoiceLines]
            // (iInvoiceID, cDescription) values (@iInvoiceID, @cDescription) select
            // scope_identity().
            foreach(string sqlField in writableFields.FieldNames)
            {
                if(first) sql.Append("\t @");
                else sql.Append("\t,@");

                sql.Append(sqlField+"\n");
                first=false;
            }

            // scope_identity() returns the identity value created in this statement's own scope,
            // so an insert made by a trigger into another table does not change the value
            // returned.
            sql.Append(")\nselect scope_identity() ");

            dataCommand.CommandText = sql.ToString();

            foreach(string sqlField in writableFields.FieldNames)
            {
                // A DateTime equal to Defaults.NullDate is sent as DBNull.Value so that the column
                // stores NULL. Every other value goes through AddWithValue, which picks the SQL
                // type from the .NET type of the boxed value.
                if(fields[sqlField] is DateTime && (DateTime)fields[sqlField] == SyreTra.Defaults.NullDate)
                    dataCommand.Parameters.AddWithValue("@" + sqlField, System.DBNull.Value);
                else
                dataCommand.Parameters.AddWithValue("@" + sqlField, fields[sqlField]);
            }

            if(conn==null)
                throw new EvolutionDatabaseException("Record (_btblInvoiceLines) cannot be inserted: database " +
                    "connection has not been initialised.");

            if(conn.State==ConnectionState.Closed) conn.Open();

            // The transaction is attached for the same reason as in Get, so the inserted row stays
            // inside any open DatabaseContext.DBTransaction.
            if(DatabaseContext.DBTransaction!=null) dataCommand.Transaction = DatabaseContext.DBTransaction;

                dataCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            // scope_identity() comes back as a decimal, hence the Convert.ToInt64. The key is
            // stored in rawFields. Unlike Update and Delete, Insert has no
            // Defaults.OutputSqlToStream path, so the statement always executes.
            rawFields[IDINVOICELINES] = Convert.ToInt64(dataCommand.ExecuteScalar());
        }

        /// <summary>
        /// Writes only the columns listed in modifiedFields, matching the row by idInvoiceLines.
        /// Columns that this object did not change keep whatever the database currently holds.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public void Update()
        {
                System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _btblInvoiceLines");

            // With no changes, the method returns before any connection work and raises nothing,
            // even if the row no longer exists.
            if(modifiedFields.Count==0) return;

                // This method takes its connection from DatabaseContext.DBConnection, while the
                // other methods use dbConn.
                SqlConnection conn = DatabaseContext.DBConnection;

            SqlCommand dataCommand = new SqlCommand(
                string.Empty, conn);

            StringBuilder sql = new StringBuilder();

            sql.Append(
                "update [" + TABLENAME + "] set\n"
            );

            bool first=true;

            // Example: with fQuantity and cDescription modified, the statement is update
            // [_btblInvoiceLines] set fQuantity = @fQuantity, cDescription = @cDescription where
            // idInvoiceLines = @idInvoiceLines.
            foreach(string sqlField in modifiedFields.FieldNames)
            {
                if(first) sql.Append("\t ");
                else sql.Append("\t,");
                sql.Append(sqlField+" = @"+sqlField+"\n");
                first=false;
            }

            sql.Append("where ");
                sql.Append("idInvoiceLines = @idInvoiceLines\n");

            dataCommand.CommandText = sql.ToString();

            foreach(string sqlField in modifiedFields.FieldNames)
            {
                // The same NullDate-to-DBNull mapping as in Insert applies here. Clearing a
                // delivery date by setting Defaults.NullDate therefore writes NULL.
                if(fields[sqlField] is DateTime && (DateTime)fields[sqlField] == SyreTra.Defaults.NullDate)
                    dataCommand.Parameters.AddWithValue("@" + sqlField, System.DBNull.Value);
                else
                dataCommand.Parameters.AddWithValue("@" + sqlField, fields[sqlField]);
            }

            // The key parameter is added after the set parameters, and its value is read through
            // fields rather than readOnlyFields.
            dataCommand.Parameters.AddWithValue("@idInvoiceLines", fields[IDINVOICELINES]);

                // The transaction and timeout are set before the connection check. A null
                // connection therefore still reaches the exception below rather than failing here.
                if(DatabaseContext.DBTransaction!=null) dataCommand.Transaction = DatabaseContext.DBTransaction;
                dataCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if(conn==null)
                throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

            if(conn.State==ConnectionState.Closed) conn.Open();

            // With Defaults.OutputSqlToStream on, the command goes to Defaults.AddCommandToStream
            // instead of executing, and no row count is checked. Otherwise, zero affected rows
            // means no row had this key, and a database exception is thrown.
            if(Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(dataCommand);
                else if(dataCommand.ExecuteNonQuery()==0)
                throw new EvolutionDatabaseException("No records affected! The original" +
                    " record has probably been removed.");

        }

        /// <summary>
        /// Deletes the row this object holds by matching every name in readOnlyFields. It does not
        /// clear or reset the object's own values afterwards.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public void Delete()
        {
                System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblInvoiceLines");

                SqlConnection conn = dbConn;

            SqlCommand dataCommand = new SqlCommand(
                string.Empty, conn);

            StringBuilder sql = new StringBuilder();

            sql.Append(
                "delete from [" + TABLENAME + "] where "
            );

            bool first=true;

            // Example: with only the key in readOnlyFields, the text is delete from
            // [_btblInvoiceLines] where idInvoiceLines = @idInvoiceLines, and each further name
            // would add and name = @name.
            foreach(string sqlField in readOnlyFields.FieldNames)
            {
                if(!first) sql.Append("\n\t and ");
                sql.Append(sqlField+" = @"+sqlField+"\n");
                first=false;
            }

            dataCommand.CommandText = sql.ToString();

            // The names come from readOnlyFields, but the values are read through fields, the same
            // collection Update uses for the key.
            foreach(string sqlField in readOnlyFields.FieldNames)
            {
                dataCommand.Parameters.AddWithValue("@" + sqlField, fields[sqlField]);
            }

            if(conn==null)
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been " +
                    "initialised.");

            if(conn.State==ConnectionState.Closed) conn.Open();

                if(DatabaseContext.DBTransaction!=null) dataCommand.Transaction = DatabaseContext.DBTransaction;
                dataCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // This ends the same way as Update: the command is streamed when
            // Defaults.OutputSqlToStream is on, and otherwise a delete that removes no row throws.
            if(Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(dataCommand);
                else if(dataCommand.ExecuteNonQuery()==0)
                throw new EvolutionDatabaseException("No records affected! The original" +
                    " record has probably been removed.");
        }

        /// <summary>
        /// Deletes by key without loading the row first. No zero check is made here, unlike in
        /// GetRecord, so a key with no row ends in the zero-rows exception.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public static void Delete(long idInvoiceLines)
        {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblInvoiceLines");

            SqlConnection conn = dbConn;

            SqlCommand dataCommand = new SqlCommand(
                string.Empty, conn);

            // The key is bound as a parameter, not formatted into the text as Get(long) does.
            dataCommand.CommandText = "delete from [" + TABLENAME + "] " +
				"\r\n\t\t\t\twhere idInvoiceLines = @idInvoiceLines ";
            
			dataCommand.Parameters.AddWithValue("@idInvoiceLines", idInvoiceLines);

            if(conn==null)
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been " +
                    "initialised.");

            if(conn.State==ConnectionState.Closed) conn.Open();

            // The transaction is attached so that the delete can be rolled back together with the
            // rest of an open DatabaseContext.DBTransaction.
            if(DatabaseContext.DBTransaction!=null) dataCommand.Transaction = DatabaseContext.DBTransaction;
                dataCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // The same streaming and zero-rows rules apply as in the instance Delete.
            if(Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(dataCommand);
                else if(dataCommand.ExecuteNonQuery()==0)
                throw new EvolutionDatabaseException("No records affected! The original" +
                    " record has probably been removed.");
        }

        public override object Clone()
        {
            // MemberwiseClone copies every field by reference, so at this point the copy still
            // shares this object's fieldManager.
            DBInvoiceLines cloned = MemberwiseClone() as DBInvoiceLines;
            // The copy is given the manager's own Clone in place of the shared reference.
            cloned.fieldManager = (FieldCollectionManager)fieldManager.Clone();
            // mapFieldManager runs after the assignment, so it works against the copy's new
            // manager. Calling it before the assignment would leave the copy working against the
            // shared manager.
            cloned.mapFieldManager();
            return cloned;
        }
    }
}
