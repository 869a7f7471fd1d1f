using System;
using System.Data;

namespace SyreTra
{
    /// <summary>
    /// Represents a Aging Term record in the data store.
    /// </summary>
    public class AgingTerm : BranchedRecordBase
    {
        #region Private fields

        private Evolution.Internal.Database.DBAgingTerm record = new Evolution.Internal.Database.DBAgingTerm();

        #endregion
        
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="AgingTerm" /> class.
        /// </summary>
        public AgingTerm()
        {
            this.record.iModule = 0;
            this.record.iAgeTypeOption = 0;
            this.record.iTermDescOption = 0;
            this.SetTermDesc(30);
            this.record.dStateCloseDate1 = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            this.record.dStateCloseDate2 = this.record.dStateCloseDate1.AddMonths(-1);
            this.record.dStateCloseDate3 = this.record.dStateCloseDate2.AddMonths(-1);
            this.record.dStateCloseDate4 = this.record.dStateCloseDate3.AddMonths(-1);
            this.record.dStateCloseDate5 = this.record.dStateCloseDate4.AddMonths(-1);
            this.record.dStateCloseDate6 = this.record.dStateCloseDate5.AddMonths(-1);
            this.record.dStateCloseDate7 = this.record.dStateCloseDate6.AddMonths(-1);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AgingTerm" /> class for the
        /// record with the specified ID.
        /// </summary>
        /// <param name="id">ID of the record to load.</param>
        public AgingTerm(int id)
        {
            this.record.Get(id);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AgingTerm"/> class.
        /// </summary>
        /// <param name="module">The module.</param>
        /// <param name="code">The code.</param>
        public AgingTerm(AgingModule module, string code)
        {
            int id = Evolution.Internal.Database.DBAgingTerm.GetID(string.Format("cCode = '{0}' AND iModule = {1}", (code ?? string.Empty).Replace("'", "''"), (int)module));

            if (id == -1)
                throw new EvolutionException("Aging terms with code '{0}' does not exist.", code);

            this.record.Get(id);
        }

        #endregion

        #region Overrides
        /// <summary>
        /// Called when this aging term record is saved.
        /// </summary>
        /// <exception cref="EvolutionException" />
        protected internal override void OnSave()
        {
            if (this.record.dStateCloseDate1 <= this.record.dStateCloseDate2)
                throw new EvolutionException("The Current Statement Closing Date cannot be before the 30 Days Statement Date.");
            if (this.record.dStateCloseDate2 <= this.record.dStateCloseDate3)
                throw new EvolutionException("The 30 Days Statement Closing Date cannot be before the 60 Days Statement Date.");
            if (this.record.dStateCloseDate3 <= this.record.dStateCloseDate4)
                throw new EvolutionException("The 60 Days Statement Closing Date cannot be before the 90 Days Statement Date.");
            if (this.record.dStateCloseDate4 <= this.record.dStateCloseDate5)
                throw new EvolutionException("The 90 Days Statement Closing Date cannot be before the 120 Days Statement Date.");
            if (this.record.dStateCloseDate5 <= this.record.dStateCloseDate6)
                throw new EvolutionException("The 120 Days Statement Closing Date cannot be before the 150 Days Statement Date.");
            if (this.record.dStateCloseDate6 <= this.record.dStateCloseDate7)
                throw new EvolutionException("The 150 Days Statement Closing Date cannot be before the 180 Days Statement Date.");
            if (ID == 0)
            {
                if (FindByCode(this.Module, this.Code) != -1)
                    throw new EvolutionException("Aging terms with code '{0}' already exists.", Code);
                this.record.Insert();
            }
            else
                this.record.Update();
        }
        #endregion

        #region Static methods

        /// <summary>
        /// List aging term records matching the supplied criteria.
        /// </summary>
        /// <param name="criteria">The criteria.</param>
        /// <returns>A <see cref="DataTable"/> of aging terms.</returns>
        public static DataTable List(string criteria)
        {
            return Evolution.Internal.Database.DBAgingTerm.List(string.Empty, criteria);
        }

        /// <summary>
        /// List aging term records matching the supplied criteria.
        /// </summary>
        /// <param name="criteria">The criteria.</param>
        /// <param name="module">The module.</param>
        /// <returns>A <see cref="DataTable"/> of aging terms.</returns>
        public static DataTable List(string criteria, AgingModule module)
        {
            if (criteria == null)
                criteria = string.Empty;
            else if (criteria.Length > 0)
                criteria += " and ";

            criteria += "iModule = " + ((int)module).ToString();

            return List(criteria);
        }

        /// <summary>
        /// Find a aging term record matching the supplied criteria and
        /// return the ID of the found record, or -1 if no match.
        /// </summary>
        /// <param name="criteria">The criteria.</param>
        /// <exception cref="DatabaseException" />
        public static int Find(string criteria)
        {
            return Evolution.Internal.Database.DBAgingTerm.GetID(criteria); //delegate to internal DBlayer
        }

        /// <summary>
        /// Find a aging term record matching the supplied criteria and
        /// return the ID of the found record, or -1 if no match.
        /// </summary>
        /// <param name="criteria">The criteria.</param>
        /// <param name="module">The module.</param>
        public static int Find(string criteria, AgingModule module)
        {
            if (criteria == null)
                criteria = string.Empty;
            else if (criteria.Length > 0)
                criteria += " and ";

            criteria += "iModule = " + ((int)module).ToString();

            return Find(criteria);
        }

        /// <summary>
        /// Find a aging term record by its module and code and
        /// return the ID of the found record, or -1 if no match.
        /// </summary>
        /// <param name="module">The module.</param>
        /// <param name="code">The code.</param>
        public static int FindByCode(AgingModule module, string code)
        {
            return Find(string.Format("cCode = '{0}'", (code ?? string.Empty).Replace("'", "''")), module);
        }

		/// <summary>
		/// Gets the aging term record with the supplied criteria.
		/// </summary>
		/// <param name="criteria">The criteria.</param>
		/// <returns>AgingTerm or <code>null</code> if no match.</returns>
		/// <exception cref="DatabaseException" />
		public static AgingTerm Get(string criteria)
		{
			int id = Find(criteria);
			if (id == -1)
				return null;

			return new AgingTerm(id);
		}

		/// <summary>
		/// Gets the aging term record with the supplied module and code.
		/// </summary>
		/// <param name="module">The module.</param>
		/// <param name="code">The code.</param>
		/// <returns>AgingTerm or <code>null</code> if no match.</returns>
		public static AgingTerm GetByCode(AgingModule module, string code)
		{
			int id = FindByCode(module, code);
			if (id == -1)
				return null;

			return new AgingTerm(id);
		}
        #endregion

        #region Internal Methods

        internal void SetTermDesc(int interval)
        {
            if (interval > 0)
            {
                this.record.cTermDesc1 = "Current";
                this.record.cTermDesc2 = string.Format("{0} Days", interval);
                this.record.cTermDesc3 = string.Format("{0} Days", interval * 2);
                this.record.cTermDesc4 = string.Format("{0} Days", interval * 3);
                this.record.cTermDesc5 = string.Format("{0} Days", interval * 4);
                this.record.cTermDesc6 = string.Format("{0} Days", interval * 5);
                this.record.cTermDesc7 = string.Format("{0} Days", interval * 6);
            }
            else
            {
                this.record.cTermDesc1 = this.record.cTermDesc2 = this.record.cTermDesc3 = this.record.cTermDesc4
                    = this.record.cTermDesc5 = this.record.cTermDesc6 = this.record.cTermDesc7 = string.Empty;
            }
        }

        internal void SetTermInterval(int interval)
        {
        	if (interval > 0)
            {
                this.record.iInterval1Days = interval;
                this.record.iInterval2Days = interval * 2;
                this.record.iInterval3Days = interval * 3;
                this.record.iInterval4Days = interval * 4;
                this.record.iInterval5Days = interval * 5;
                this.record.iInterval6Days = interval * 6;
                this.record.iInterval7Days = interval * 7;
            }
            else
            {
                this.record.iInterval1Days = this.record.iInterval2Days = this.record.iInterval3Days = this.record.iInterval4Days
                    = this.record.iInterval5Days = this.record.iInterval6Days = this.record.iInterval7Days = 0;
            }
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets the ID of this record, returns 0 if no record has been read or inserted.
        /// </summary>
        /// <value>The ID.</value>
        public override int ID
        {
            get { return this.record.iTermID; }
        }

        /// <summary>
        /// Gets the ID of this record, returns 0 if no record has been read or inserted.
        /// </summary>
        /// <value>The ID.</value>
        public override long LongID
        {
            get { return this.record.iTermID; }
        }


        /// <summary>
        /// Gets the BranchID of the current record assuming that the record is branch specific.
        /// </summary>
        /// <value>The BranchID.</value>
        internal override int getBranchID()
        {
            return record.BranchID;
        }

        /// <summary>
        /// Sets the BranchID of the current record assuming that the record is branch specific.
        /// </summary>
        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }

        /// <summary>
        /// Gets or sets the Code of the aging term.
        /// </summary>
        /// <value>The Code.</value>
        public string Code
        {
            get { return this.record.cCode; }
            set
            {
                if ((ID != 0) && (this.record.cCode != value))
                    throw new EvolutionException("The code of an existing aging term record cannot be changed");
                this.record.cCode = value;
            }
        }

        /// <summary>
        /// Gets or sets the Description of the aging term.
        /// </summary>
        /// <value>The Description.</value>
        public string Description
        {
            get { return this.record.cDescription; }
            set { this.record.cDescription = value; }
        }

        /// <summary>
        /// Gets or sets the module for the aging term
        /// </summary>
        /// <value>The module.</value>
        public AgingModule Module
        {
            get { return (AgingModule)this.record.iModule; }
            set
            {
                if (this.record.iModule == (int)value)
                    return;
                if (ID > 0)
                    throw new EvolutionException("The Module cannot be changed on an existing record");
                this.record.iModule = (int)value;
            }
        }

        /// <summary>
        /// Gets or sets the aging term description option.
        /// </summary>
        public AgingIntervalOption TermDescriptionOption
        {
            get { return (AgingIntervalOption)this.record.iTermDescOption; }
            set
            {
                if (this.record.iTermDescOption == (int)value)
                    return;
                this.record.iTermDescOption = (int)value;
                switch (value)
                {
                    case AgingIntervalOption.SevenDays:
                        this.SetTermDesc(7);
                        break;
                    case AgingIntervalOption.ThirtyDays:
                        this.SetTermDesc(30);
                        break;
                    default:
                        this.SetTermDesc(0);
                        break;
                }
            }
        }

        /// <summary>
        /// Gets or sets the current aging term description option.
        /// </summary>
        public string TermDescriptionCurrent
        {
            get { return this.record.cTermDesc1; }
            set
            {
                if (this.record.cTermDesc1 == value)
                    return;
                if (TermDescriptionOption != AgingIntervalOption.Custom)
                    throw new EvolutionException("The Term Description Current cannot be changed, as the Term Description Option is not set to Custom");
                this.record.cTermDesc1 = value;
            }
        }

        /// <summary>
        /// Gets or sets the 30 days aging term description option.
        /// </summary>
        public string TermDescription30Days
        {
            get { return this.record.cTermDesc2; }
            set
            {
                if (this.record.cTermDesc2 == value)
                    return;
                if (TermDescriptionOption != AgingIntervalOption.Custom)
                    throw new EvolutionException("The Term Description 30 Days cannot be changed, as the Term Description Option is not set to Custom");
                this.record.cTermDesc2 = value;
            }
        }

        /// <summary>
        /// Gets or sets the 60 days aging term description option.
        /// </summary>
        public string TermDescription60Days
        {
            get { return this.record.cTermDesc3; }
            set
            {
                if (this.record.cTermDesc3 == value)
                    return;
                if (TermDescriptionOption != AgingIntervalOption.Custom)
                    throw new EvolutionException("The Term Description 60 Days cannot be changed, as the Term Description Option is not set to Custom");
                this.record.cTermDesc3 = value;
            }
        }

        /// <summary>
        /// Gets or sets the 90 days aging term description option.
        /// </summary>
        public string TermDescription90Days
        {
            get { return this.record.cTermDesc4; }
            set
            {
                if (this.record.cTermDesc4 == value)
                    return;
                if (TermDescriptionOption != AgingIntervalOption.Custom)
                    throw new EvolutionException("The Term Description 90 Days cannot be changed, as the Term Description Option is not set to Custom");
                this.record.cTermDesc4 = value;
            }
        }

        /// <summary>
        /// Gets or sets the 120 days aging term description option.
        /// </summary>
        public string TermDescription120Days
        {
            get { return this.record.cTermDesc5; }
            set
            {
                if (this.record.cTermDesc5 == value)
                    return;
                if (TermDescriptionOption != AgingIntervalOption.Custom)
                    throw new EvolutionException("The Term Description 120 Days cannot be changed, as the Term Description Option is not set to Custom");
                this.record.cTermDesc5 = value;
            }
        }

        /// <summary>
        /// Gets or sets the 150 days aging term description option.
        /// </summary>
        public string TermDescription150Days
        {
            get { return this.record.cTermDesc6; }
            set
            {
                if (this.record.cTermDesc6 == value)
                    return;
                if (TermDescriptionOption != AgingIntervalOption.Custom)
                    throw new EvolutionException("The Term Description 150 Days cannot be changed, as the Term Description Option is not set to Custom");
                this.record.cTermDesc6 = value;
            }
        }

        /// <summary>
        /// Gets or sets the 180 days aging term description option.
        /// </summary>
        public string TermDescription180Days
        {
            get { return this.record.cTermDesc7; }
            set
            {
                if (this.record.cTermDesc7 == value)
                    return;
                if (TermDescriptionOption != AgingIntervalOption.Custom)
                    throw new EvolutionException("The Term Description 180 Days cannot be changed, as the Term Description Option is not set to Custom");
                this.record.cTermDesc7 = value;
            }
        }

        /// <summary>
        /// Gets or sets the aging interval option.
        /// </summary>
        public AgingIntervalOption TermIntervalOption
        {
            get { return (AgingIntervalOption)this.record.iIntervalOption; }
            set
            {
                if (this.record.iIntervalOption == (int)value)
                    return;
                this.record.iIntervalOption = (int)value;
                switch (value)
                {
                    case AgingIntervalOption.SevenDays:
                        this.SetTermInterval(7);
                        break;
                    case AgingIntervalOption.ThirtyDays:
                        this.SetTermInterval(30);
                        break;
                    default:
                        this.SetTermInterval(0);
                        break;
                }
            }
        }

        /// <summary>
        /// Gets or sets the number of days for the 1st interval aging.
        /// </summary>
        public int Interval1NumberOfDays
        {
            get { return this.record.iInterval1Days; }
            set
            {
                if (this.record.iInterval1Days == value)
                    return;
                if (TermIntervalOption != AgingIntervalOption.Custom)
                    throw new EvolutionException("The Term Interval 1 Days cannot be changed, as the Term Interval Option is not set to Custom");
                this.record.iInterval1Days = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of days for the 2nd interval aging.
        /// </summary>
        public int Interval2NumberOfDays
        {
            get { return this.record.iInterval2Days; }
            set
            {
                if (this.record.iInterval2Days == value)
                    return;
                if (TermIntervalOption != AgingIntervalOption.Custom)
                    throw new EvolutionException("The Term Interval 2 Days cannot be changed, as the Term Interval Option is not set to Custom");
                this.record.iInterval2Days = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of days for the 3rd interval aging.
        /// </summary>
        public int Interval3NumberOfDays
        {
            get { return this.record.iInterval3Days; }
            set
            {
                if (this.record.iInterval3Days == value)
                    return;
                if (TermIntervalOption != AgingIntervalOption.Custom)
                    throw new EvolutionException("The Term Interval 3 Days cannot be changed, as the Term Interval Option is not set to Custom");
                this.record.iInterval3Days = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of days for the 4th interval aging.
        /// </summary>
        public int Interval4NumberOfDays
        {
            get { return this.record.iInterval4Days; }
            set
            {
                if (this.record.iInterval4Days == value)
                    return;
                if (TermIntervalOption != AgingIntervalOption.Custom)
                    throw new EvolutionException("The Term Interval 4 Days cannot be changed, as the Term Interval Option is not set to Custom");
                this.record.iInterval4Days = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of days for the 5th interval aging.
        /// </summary>
        public int Interval5NumberOfDays
        {
            get { return this.record.iInterval5Days; }
            set
            {
                if (this.record.iInterval5Days == value)
                    return;
                if (TermIntervalOption != AgingIntervalOption.Custom)
                    throw new EvolutionException("The Term Interval 5 Days cannot be changed, as the Term Interval Option is not set to Custom");
                this.record.iInterval5Days = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of days for the 6th interval aging.
        /// </summary>
        public int Interval6NumberOfDays
        {
            get { return this.record.iInterval6Days; }
            set
            {
                if (this.record.iInterval6Days == value)
                    return;
                if (TermIntervalOption != AgingIntervalOption.Custom)
                    throw new EvolutionException("The Term Interval 6 Days cannot be changed, as the Term Interval Option is not set to Custom");
                this.record.iInterval6Days = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of days for the 7th interval aging.
        /// </summary>
        public int Interval7NumberOfDays
        {
            get { return this.record.iInterval7Days; }
            set
            {
                if (this.record.iInterval7Days == value)
                    return;
                if (TermIntervalOption != AgingIntervalOption.Custom)
                    throw new EvolutionException("The Term Interval 7 Days cannot be changed, as the Term Interval Option is not set to Custom");
                this.record.iInterval7Days = value;
            }
        }

        /// <summary>
        /// Gets or sets the age type option.
        /// </summary>
        public AgingTypeOption AgeTypeOption
        {
            get { return (AgingTypeOption)this.record.iAgeTypeOption; }
            set
            {
                if (this.record.iAgeTypeOption == (int)value)
                    return;
                this.record.iAgeTypeOption = (int)value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether auto set to period.
        /// </summary>
        public bool AutoSetToPeriod
        {
            get { return this.record.bAutoSetToPeriod; }
            set { if (this.record.bAutoSetToPeriod == value) return; this.record.bAutoSetToPeriod = value; }
        }

        /// <summary>
        /// Gets or sets the statement closing date for the current account.
        /// </summary>
        public DateTime StatementCloseDateCurrent
        {
            get { return this.record.dStateCloseDate1; }
            set { if (this.record.dStateCloseDate1 == value) return; this.record.dStateCloseDate1 = value; }
        }

        /// <summary>
        /// Gets or sets the statement closing date for the 30 days period.
        /// </summary>
        public DateTime StatementCloseDate30Days
        {
            get { return this.record.dStateCloseDate2; }
            set { if (this.record.dStateCloseDate2 == value) return; this.record.dStateCloseDate2 = value; }
        }

        /// <summary>
        /// Gets or sets the statement closing date for the 60 days period.
        /// </summary>
        public DateTime StatementCloseDate60Days
        {
            get { return this.record.dStateCloseDate3; }
            set { if (this.record.dStateCloseDate3 == value) return; this.record.dStateCloseDate3 = value; }
        }

        /// <summary>
        /// Gets or sets the statement closing date for the 90 days period.
        /// </summary>
        public DateTime StatementCloseDate90Days
        {
            get { return this.record.dStateCloseDate4; }
            set { if (this.record.dStateCloseDate4 == value) return; this.record.dStateCloseDate4 = value; }
        }

        /// <summary>
        /// Gets or sets the statement closing date for the 120 days period.
        /// </summary>
        public DateTime StatementCloseDate120Days
        {
            get { return this.record.dStateCloseDate5; }
            set { if (this.record.dStateCloseDate5 == value) return; this.record.dStateCloseDate5 = value; }
        }

        /// <summary>
        /// Gets or sets the statement closing date for the 150 days period.
        /// </summary>
        public DateTime StatementCloseDate150Days
        {
            get { return this.record.dStateCloseDate6; }
            set { if (this.record.dStateCloseDate6 == value) return; this.record.dStateCloseDate6 = value; }
        }

        /// <summary>
        /// Gets or sets the statement closing date for the 180 days period.
        /// </summary>
        public DateTime StatementCloseDate180Days
        {
            get { return this.record.dStateCloseDate7; }
            set { if (this.record.dStateCloseDate7 == value) return; this.record.dStateCloseDate7 = value; }
        }

        /// <summary>
        /// Gets or sets the aging message for current line 1.
        /// </summary>
        public string AgingMessageCurrentLine1
        {
            get { return this.record.cAge1Message1; }
            set { if (this.record.cAge1Message1 == value) return; this.record.cAge1Message1 = value; }
        }

        /// <summary>
        /// Gets or sets the aging message for current line 2.
        /// </summary>
        public string AgingMessageCurrentLine2
        {
            get { return this.record.cAge1Message2; }
            set { if (this.record.cAge1Message2 == value) return; this.record.cAge1Message2 = value; }
        }

        /// <summary>
        /// Gets or sets the aging message for 30 days line 1.
        /// </summary>
        public string AgingMessage30DaysLine1
        {
            get { return this.record.cAge2Message1; }
            set { if (this.record.cAge2Message1 == value) return; this.record.cAge2Message1 = value; }
        }

        /// <summary>
        /// Gets or sets the aging message for 30 days line 2.
        /// </summary>
        public string AgingMessage30DaysLine2
        {
            get { return this.record.cAge2Message2; }
            set { if (this.record.cAge2Message2 == value) return; this.record.cAge2Message2 = value; }
        }

        /// <summary>
        /// Gets or sets the aging message for 60 days line 1.
        /// </summary>
        public string AgingMessage60DaysLine1
        {
            get { return this.record.cAge3Message1; }
            set { if (this.record.cAge3Message1 == value) return; this.record.cAge3Message1 = value; }
        }

        /// <summary>
        /// Gets or sets the aging message for 60 days line 2.
        /// </summary>
        public string AgingMessage60DaysLine2
        {
            get { return this.record.cAge3Message2; }
            set { if (this.record.cAge3Message2 == value) return; this.record.cAge3Message2 = value; }
        }

        /// <summary>
        /// Gets or sets the aging message for 90 days line 1.
        /// </summary>
        public string AgingMessage90DaysLine1
        {
            get { return this.record.cAge4Message1; }
            set { if (this.record.cAge4Message1 == value) return; this.record.cAge4Message1 = value; }
        }

        /// <summary>
        /// Gets or sets the aging message for 90 days line 2.
        /// </summary>
        public string AgingMessage90DaysLine2
        {
            get { return this.record.cAge4Message2; }
            set { if (this.record.cAge4Message2 == value) return; this.record.cAge4Message2 = value; }
        }

        /// <summary>
        /// Gets or sets the aging message for 120 days line 1.
        /// </summary>
        public string AgingMessage120DaysLine1
        {
            get { return this.record.cAge5Message1; }
            set { if (this.record.cAge5Message1 == value) return; this.record.cAge5Message1 = value; }
        }

        /// <summary>
        /// Gets or sets the aging message for 120 days line 2.
        /// </summary>
        public string AgingMessage120DaysLine2
        {
            get { return this.record.cAge5Message2; }
            set { if (this.record.cAge5Message2 == value) return; this.record.cAge5Message2 = value; }
        }

        /// <summary>
        /// Gets or sets the aging message for 150 days line 1.
        /// </summary>
        public string AgingMessage150DaysLine1
        {
            get { return this.record.cAge6Message1; }
            set { if (this.record.cAge6Message1 == value) return; this.record.cAge6Message1 = value; }
        }

        /// <summary>
        /// Gets or sets the aging message for 150 days line 2.
        /// </summary>
        public string AgingMessage150DaysLine2
        {
            get { return this.record.cAge6Message2; }
            set { if (this.record.cAge6Message2 == value) return; this.record.cAge6Message2 = value; }
        }

        /// <summary>
        /// Gets or sets the aging message for 180 days line 1.
        /// </summary>
        public string AgingMessage180DaysLine1
        {
            get { return this.record.cAge7Message1; }
            set { if (this.record.cAge7Message1 == value) return; this.record.cAge7Message1 = value; }
        }

        /// <summary>
        /// Gets or sets the aging message for 180 days line 2.
        /// </summary>
        public string AgingMessage180DaysLine2
        {
            get { return this.record.cAge7Message2; }
            set { if (this.record.cAge7Message2 == value) return; this.record.cAge7Message2 = value; }
        }

        #endregion
    }
}
