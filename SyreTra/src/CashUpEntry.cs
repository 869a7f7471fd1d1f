/*
 * A plain in-memory line of a cash-up, of one of two kinds. It holds either an amount for a cashup
 * type, or a count of units of one denomination with the amount computed from that denomination's
 * multiple. It keeps the denomination's code and, when only the code is known, builds the
 * Denomination object from it on first read.
 */
using System;
using System.Runtime.InteropServices;

namespace SyreTra {

    /// <summary>
    /// Denomination Entry.
    /// <para>This class is used by the CashUp class to store information about an
    /// expected and counted value of a tender type.</para>
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class CashUpEntry {

        #region Member Variables

        private Denomination denomination;
        private DenominationType cash;
        private CashupType type;
        private string code;
        private double count;
        private double amount;

        #endregion

        #region CONSTRUCTORS / DESTRUCTOR

        public CashUpEntry() {
        }

        /// <summary>
        /// Instantiates a CashUpEntry with basic properties.
        /// </summary>
        /// <param name="type">cashup type</param>
        /// <param name="amount">numerical amount</param>
        public CashUpEntry(CashupType type, double amount) {
            // An amount-only entry: no denomination type, no code, zero count and the amount
            // given.
            cash = DenominationType.None;
            code = string.Empty;
            count = 0;
            this.amount = amount;
            this.type = type;
        }

        /// <summary>
        /// Instantiates a CashUpEntry with a given denomination specification.
        /// </summary>
        /// <param name="cash">is this a cash or cards</param>
        /// <param name="denomination">denomination object</param>
        /// <param name="count">number of units</param>
        public CashUpEntry(DenominationType cash, Denomination denomination, double count) {
            this.cash = cash;
            // Only the code is kept here; the Denomination getter rebuilds the object from it
            // later. The denomination must not be null, since its Code is read.
            code = denomination.Code;
            this.count = count;
            // A multiple of 0.5 and a count of 4 give an amount of 2.0.
            amount = calcAmount(denomination, count);
            // Denomination entries always carry cashup type None.
            type = CashupType.None;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Get/Set whether the entry relates to cash or card money
        /// </summary>
        public DenominationType Cash {
            get {
                return cash;
            }
            set {
                cash = value;
            }
        }

        public CashupType Type {
            get {
                return type;
            }
            set {
                type = value;
            }
        }

        /// <summary>
        /// Get/Set the entry's denomination details
        /// </summary>
        public Denomination Denomination {
            get {
                // Built from the stored code on first read, then cached.
                if (denomination == null)
                    denomination = new Denomination(code);
                return denomination;
            }
            set {
                // The value must not be null, since its Code is read. The code and the object are
                // stored together.
                code = value.Code;
                denomination = value;
            }
        }

        /// <summary>
        /// Get/Set number of units in given denomination
        /// </summary>
        public double Count {
            get {
                return count;
            }
            set {
                // A negative count is clamped to 0. Amount keeps the value computed at
                // construction; changing Count does not recompute it.
                if (value < 0)
                    count = 0;
                else
                    count = value;
            }
        }

        /// <summary>
        /// Get amount in given denomination
        /// </summary>
        public double Amount {
            get {
                return amount;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Calculates the amount for a number of units of the given denomination.
        /// </summary>
        /// <param name="denomination">denomination object</param>
        /// <param name="count">number of units</param>
        private static double calcAmount(Denomination denomination, double count) {
            // A null denomination or a negative count gives 0.0. Otherwise the amount is the
            // multiple times the count.
            if (denomination != null && count >= 0)
                return denomination.Multiple * count;
            else
                return 0.0;
        }

        #endregion

    }
}
