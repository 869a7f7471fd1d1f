/*
 * Wraps one aging-terms database record, held in a DBAgingTerm, behind validated properties, and
 * offers static lookups that build SQL-style criteria strings. The descriptions and day counts for
 * seven aging buckets are either generated from a 30- or 7-day option or, under the Custom option,
 * set one by one. The option must therefore be chosen before individual values, since changing the
 * option rewrites all seven. OnSave checks that the seven statement close dates fall strictly from
 * newest to oldest, then inserts or updates. Code and module are fixed once the record has an ID.
 */
using System;
using System.Data;
using System.Collections.Generic;
using SyreTra.Internal.Database;

namespace SyreTra
{
  public class AgingTerm : BranchedRecordBase
  {
    /// <summary>
    /// Every property reads and writes this record directly, so the object holds no state of its
    /// own beyond it; Insert, Update and Get act on this one instance.
    /// </summary>
    DBAgingTerm record = new DBAgingTerm();

    /// <summary>
    /// Builds an unsaved term for module 0 with 30-day bucket descriptions; the interval option and
    /// day counts are left as the record's defaults.
    /// </summary>
    public AgingTerm()
    {
      record.iModule = 0;
      record.iAgeTypeOption = 0;
      // The option number is set directly, so the 30-day description strings are filled here too.
      record.iTermDescOption = (int)AgingIntervalOption.ThirtyDays;
      SetTermDesc(30);
      // The default close dates are the first of the current month, then the first of each of the
      // six months before it, so a new term already passes the strict ordering check in OnSave.
      record.dStateCloseDate1 = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
      record.dStateCloseDate2 = record.dStateCloseDate1.AddMonths(-1);
      record.dStateCloseDate3 = record.dStateCloseDate2.AddMonths(-1);
      record.dStateCloseDate4 = record.dStateCloseDate3.AddMonths(-1);
      record.dStateCloseDate5 = record.dStateCloseDate4.AddMonths(-1);
      record.dStateCloseDate6 = record.dStateCloseDate5.AddMonths(-1);
      record.dStateCloseDate7 = record.dStateCloseDate6.AddMonths(-1);
    }

    /// <summary>
    /// Loads an existing record by its term ID; what happens when the ID does not exist is up to
    /// DBAgingTerm.Get.
    /// </summary>
    public AgingTerm(int id)
    {
      record.Get(id);
    }

    public AgingTerm(AgingModule module, string code)
    {
      // Quotes in the code are doubled before being placed inside the quoted literal, so a code
      // such as O'Neil is matched as written; GetID returns -1 when no row matches.
      int id = DBAgingTerm.GetID(string.Format("cCode = '{0}' AND iModule = {1}", EscapeSql(code), (int)module));
      // Unlike GetByCode, which returns null, this constructor throws when the code is not found
      // in the given module.
      if (id == -1)
        throw new EvolutionException("Aging terms with code '{0}' does not exist.", code);

      record.Get(id);
    }

    /// <summary>
    /// Doubles each single quote so a value can sit inside a quoted SQL literal; null passes
    /// through as null.
    /// </summary>
    static string EscapeSql(string value)
    {
      return value == null ? null : value.Replace("'", "''");
    }

    protected internal override void OnSave()
    {
      // Each comparison uses <=, so two equal neighbouring dates are rejected as well as reversed
      // ones; the checks run from the current date down to the 180-day date and stop at the first
      // failure.
      if (record.dStateCloseDate1 <= record.dStateCloseDate2)
        throw new EvolutionException("The Current Statement Closing Date cannot be before the 30 Days Statement Date.");
      if (record.dStateCloseDate2 <= record.dStateCloseDate3)
        throw new EvolutionException("The 30 Days Statement Closing Date cannot be before the 60 Days Statement Date.");
      if (record.dStateCloseDate3 <= record.dStateCloseDate4)
        throw new EvolutionException("The 60 Days Statement Closing Date cannot be before the 90 Days Statement Date.");
      if (record.dStateCloseDate4 <= record.dStateCloseDate5)
        throw new EvolutionException("The 90 Days Statement Closing Date cannot be before the 120 Days Statement Date.");
      if (record.dStateCloseDate5 <= record.dStateCloseDate6)
        throw new EvolutionException("The 120 Days Statement Closing Date cannot be before the 150 Days Statement Date.");
      if (record.dStateCloseDate6 <= record.dStateCloseDate7)
        throw new EvolutionException("The 150 Days Statement Closing Date cannot be before the 180 Days Statement Date.");
      // An ID of 0 marks a record not yet stored; only then is the code checked for duplicates
      // within the same module before inserting.
      if (ID == 0)
      {
        if (FindByCode(this.Module, this.Code) != -1)
          throw new EvolutionException("Aging terms with code '{0}' already exists.", this.Code);
        record.Insert();
      }
      else
        record.Update();
    }

    protected internal override void OnDelete()
    {
      // Aging terms cannot be deleted through this class; any delete request ends here with an
      // exception.
      throw new NotSupportedException();
    }

    public static DataTable List(string criteria)
    {
      // Passes the caller's criteria unchanged, with an empty first argument, to the record-level
      // list query.
      return DBAgingTerm.List(string.Empty, criteria);
    }

    public static DataTable List(string criteria, AgingModule module)
    {
      // Joins the caller's criteria to a module filter: null or an empty string yields just
      // "iModule = n", while "cCode = 'A'" becomes "cCode = 'A' and iModule = n".
      if (criteria == null)
        criteria = string.Empty;
      else if (criteria.Length > 0)
        criteria += " and ";

      criteria += "iModule = " + (int)module;
      return List(criteria);
    }

    public static int Find(string criteria)
    {
      // Returns the ID of a row matching the criteria, or -1 when none does, as the callers here
      // test.
      return DBAgingTerm.GetID(criteria);
    }

    public static int Find(string criteria, AgingModule module)
    {
      // Uses the same joining rule as the module-filtered List overload, so null and empty
      // criteria both reduce to the module filter alone.
      if (criteria == null)
        criteria = string.Empty;
      else if (criteria.Length > 0)
        criteria += " and ";

      criteria += "iModule = " + (int)module;
      return AgingTerm.Find(criteria);
    }

    public static int FindByCode(AgingModule module, string code)
    {
      // Escapes the code and limits the search to one module, so the same code may exist once per
      // module; this is also the duplicate check used by OnSave.
      return Find(string.Format("cCode = '{0}'", EscapeSql(code)), module);
    }

    public static AgingTerm Get(string criteria)
    {
      // Returns null rather than throwing when nothing matches; a match is loaded again through
      // the ID constructor.
      int id = Find(criteria);
      if (id == -1)
        return null;
      
      return new AgingTerm(id);
    }

    public static AgingTerm GetByCode(AgingModule module, string code)
    {
      // Null-returning counterpart of the module-and-code constructor.
      int id = FindByCode(module, code);
      if (id == -1)
        return null;

      return new AgingTerm(id);
    }

    internal override int getBranchID()
    {
      // Supplies the branch ID to the branched base class straight from the record.
      return record.BranchID;
    }

    internal override void setBranchID(int value)
    {
      record.BranchID = value;
    }

    /// <summary>
    /// Writes the seven bucket labels: the first is always Current and bucket n gets (n-1) times
    /// the interval, so 30 gives Current, 30 Days, 60 Days up to 180 Days, and 7 gives Current, 7
    /// Days up to 42 Days. Zero or a negative interval blanks all seven labels.
    /// </summary>
    internal void SetTermDesc(int interval)
    {
      if (interval > 0)
      {
        record.cTermDesc1 = "Current";
        record.cTermDesc2 = string.Format("{0} Days", interval);
        record.cTermDesc3 = string.Format("{0} Days", (interval * 2));
        record.cTermDesc4 = string.Format("{0} Days", (interval * 3));
        record.cTermDesc5 = string.Format("{0} Days", (interval * 4));
        record.cTermDesc6 = string.Format("{0} Days", (interval * 5));
        record.cTermDesc7 = string.Format("{0} Days", (interval * 6));
      }
      else
      {
        record.cTermDesc1 =  record.cTermDesc2 =  record.cTermDesc3 =  record.cTermDesc4 =  record.cTermDesc5 =  record.cTermDesc6 =  record.cTermDesc7 = string.Empty;
      }
    }

    /// <summary>
    /// Writes the seven day counts as the interval times the bucket number, so 30 gives 30, 60 up
    /// to 210 and 7 gives 7, 14 up to 49; zero or less sets all seven to 0.
    /// </summary>
    internal void SetTermInterval(int interval)
    {
      if (interval > 0)
      {
        record.iInterval1Days = interval;
        record.iInterval2Days = (interval * 2);
        record.iInterval3Days = (interval * 3);
        record.iInterval4Days = (interval * 4);
        record.iInterval5Days = (interval * 5);
        record.iInterval6Days = (interval * 6);
        record.iInterval7Days = (interval * 7);
      }
      else
      {
        record.iInterval1Days =  record.iInterval2Days =  record.iInterval3Days =  record.iInterval4Days =  record.iInterval5Days =  record.iInterval6Days = record.iInterval7Days =  0;
      }
    }

    public override int ID
    {
      // ID and LongID both come from the record's term ID, which stays 0 until the record is
      // inserted.
      get { return record.iTermID; }
    }

    public override long LongID
    {
      get { return record.iTermID; }
    }

    public string Code
    {
      get { return record.cCode; }
      set
      {
        // A new record (ID 0) may change its code freely; once saved, assigning a different code
        // throws, while assigning the same code is accepted.
        if ((this.ID != 0) && (record.cCode != value))
          throw new EvolutionException("The code of an existing aging term record cannot be changed");
        record.cCode = value;
      }
    }

    public string Description
    {
      get { return record.cDescription; }
      set { record.cDescription = value; }
    }

    public AgingModule Module
    {
      get { return (AgingModule)record.iModule; }
      set
      {
        // Setting the current module is a no-op even on a saved record; only a different value on
        // a record with a positive ID throws.
        if (record.iModule == (int)value)
          return;
        if (this.ID > 0)
          throw new EvolutionException("The Module cannot be changed on an existing record");
        
        record.iModule = (int)value; 
      }
    }

    public AgingIntervalOption TermDescriptionOption
    {
      get { return (AgingIntervalOption)record.iTermDescOption; }
      set
      {
        // Returning early on an unchanged option matters, because otherwise reassigning Custom
        // would wipe custom descriptions.
        if (record.iTermDescOption == (int)value)
          return;
        record.iTermDescOption = (int)value;
        // ThirtyDays and SevenDays regenerate the labels; every other option, Custom included,
        // blanks all seven, so custom labels must be set after the option.
        switch (value)
        {
          case AgingIntervalOption.ThirtyDays:
            SetTermDesc(30);
            break;
          case AgingIntervalOption.SevenDays:
            SetTermDesc(7);
            break;
          default:
            SetTermDesc(0);
            break;
        }
      }
    }

    public string TermDescriptionCurrent
    {
      get { return record.cTermDesc1; }
      set
      {
        if (record.cTermDesc1 == value)
          return;
        // An assignment equal to the stored label passes even when the option is not Custom; only
        // a real change is refused. The six setters below follow the same rule for their own
        // bucket.
        if (this.TermDescriptionOption != AgingIntervalOption.Custom)
          throw new EvolutionException("The Term Description Current cannot be changed, as the " +
            "Term Description Option is not set to Custom");
        record.cTermDesc1 = value;
      }
    }

    public string TermDescription30Days
    {
      get { return record.cTermDesc2; }
      set
      {
        if (record.cTermDesc2 == value)
          return;
        if (this.TermDescriptionOption != AgingIntervalOption.Custom)
          throw new EvolutionException("The Term Description 30 Days cannot be changed, as the " +
            "Term Description Option is not set to Custom");
        record.cTermDesc2 = value;
      }
    }

    public string TermDescription60Days
    {
      get { return record.cTermDesc3; }
      set
      {
        if (record.cTermDesc3 == value)
          return;
        if (this.TermDescriptionOption != AgingIntervalOption.Custom)
          throw new EvolutionException("The Term Description 60 Days cannot be changed, as the " +
            "Term Description Option is not set to Custom");
        record.cTermDesc3 = value;
      }
    }

    public string TermDescription90Days
    {
      get { return record.cTermDesc4; }
      set
      {
        if (record.cTermDesc4 == value)
          return;
        if (this.TermDescriptionOption != AgingIntervalOption.Custom)
          throw new EvolutionException("The Term Description 90 Days cannot be changed, as the " +
            "Term Description Option is not set to Custom");
        record.cTermDesc4 = value;
      }
    }

    public string TermDescription120Days
    {
      get { return record.cTermDesc5; }
      set
      {
        if (record.cTermDesc5 == value)
          return;
        if (this.TermDescriptionOption != AgingIntervalOption.Custom)
          throw new EvolutionException("The Term Description 120 Days cannot be changed, as the " +
            "Term Description Option is not set to Custom");
        record.cTermDesc5 = value;
      }
    }

    public string TermDescription150Days
    {
      get { return record.cTermDesc6; }
      set
      {
        if (record.cTermDesc6 == value)
          return;
        if (this.TermDescriptionOption != AgingIntervalOption.Custom)
          throw new EvolutionException("The Term Description 150 Days cannot be changed, as the " +
            "Term Description Option is not set to Custom");
        record.cTermDesc6 = value;
      }
    }

    public string TermDescription180Days
    {
      get { return record.cTermDesc7; }
      set
      {
        if (record.cTermDesc7 == value)
          return;
        if (this.TermDescriptionOption != AgingIntervalOption.Custom)
          throw new EvolutionException("The Term Description 180 Days cannot be changed, as the " +
            "Term Description Option is not set to Custom");
        record.cTermDesc7 = value;
      }
    }

    public AgingIntervalOption TermIntervalOption
    {
      get { return (AgingIntervalOption)record.iIntervalOption; }
      set
      {
        // Mirrors TermDescriptionOption for the day counts, which are kept separately, so labels
        // and intervals can use different options; any option other than the two fixed ones zeroes
        // all seven counts.
        if (record.iIntervalOption == (int)value)
          return;
        record.iIntervalOption = (int)value;
        switch (value)
        {
          case AgingIntervalOption.ThirtyDays:
            SetTermInterval(30);
            break;
          case AgingIntervalOption.SevenDays:
            SetTermInterval(7);
            break;
          default:
            SetTermInterval(0);
            break;
        }
      }
    }

    public int Interval1NumberOfDays
    {
      get { return record.iInterval1Days; }
      set
      {
        if (record.iInterval1Days == value)
          return;
        // As with the labels, an unchanged value is accepted under any option, and a different
        // value only under Custom; the remaining interval setters repeat this for their own
        // bucket.
        if (this.TermIntervalOption != AgingIntervalOption.Custom)
          throw new EvolutionException("The Term Interval 1 Days cannot be changed, as the " +
            "Term Interval Option is not set to Custom");
        record.iInterval1Days = value;
      }
    }

    public int Interval2NumberOfDays
    {
      get { return record.iInterval2Days; }
      set
      {
        if (record.iInterval2Days == value)
          return;
        if (this.TermIntervalOption != AgingIntervalOption.Custom)
          throw new EvolutionException("The Term Interval 2 Days cannot be changed, as the " +
            "Term Interval Option is not set to Custom");
        record.iInterval2Days = value;
      }
    }

    public int Interval3NumberOfDays
    {
      get { return record.iInterval3Days; }
      set
      {
        if (record.iInterval3Days == value)
          return;
        if (this.TermIntervalOption != AgingIntervalOption.Custom)
          throw new EvolutionException("The Term Interval 3 Days cannot be changed, as the " +
            "Term Interval Option is not set to Custom");
        record.iInterval3Days = value;
      }
    }

    public int Interval4NumberOfDays
    {
      get { return record.iInterval4Days; }
      set
      {
        if (record.iInterval4Days == value)
          return;
        if (this.TermIntervalOption != AgingIntervalOption.Custom)
          throw new EvolutionException("The Term Interval 4 Days cannot be changed, as the " +
            "Term Interval Option is not set to Custom");
        record.iInterval4Days = value;
      }
    }

    public int Interval5NumberOfDays
    {
      get { return record.iInterval5Days; }
      set
      {
        if (record.iInterval5Days == value)
          return;
        if (this.TermIntervalOption != AgingIntervalOption.Custom)
          throw new EvolutionException("The Term Interval 5 Days cannot be changed, as the " +
            "Term Interval Option is not set to Custom");
        record.iInterval5Days = value;
      }
    }

    public int Interval6NumberOfDays
    {
      get { return record.iInterval6Days; }
      set
      {
        if (record.iInterval6Days == value)
          return;
        if (this.TermIntervalOption != AgingIntervalOption.Custom)
          throw new EvolutionException("The Term Interval 6 Days cannot be changed, as the " +
            "Term Interval Option is not set to Custom");
        record.iInterval6Days = value;
      }
    }

    public int Interval7NumberOfDays
    {
      get { return record.iInterval7Days; }
      set
      {
        if (record.iInterval7Days == value)
          return;
        if (this.TermIntervalOption != AgingIntervalOption.Custom)
          throw new EvolutionException("The Term Interval 7 Days cannot be changed, as the " +
            "Term Interval Option is not set to Custom");
        record.iInterval7Days = value;
      }
    }

    public AgingTypeOption AgeTypeOption
    {
      get { return (AgingTypeOption)record.iAgeTypeOption; }
      set
      {
        // Stored as its integer value with no range check, so any cast integer is accepted.
        if (record.iAgeTypeOption == (int)value)
          return;
        record.iAgeTypeOption = (int)value;
      }
    }

    public bool AutoSetToPeriod
    {
      get { return record.bAutoSetToPeriod; }
      set
      {
        if (record.bAutoSetToPeriod == value)
          return;
        record.bAutoSetToPeriod = value;
      }
    }

    public DateTime StatementCloseDateCurrent
    {
      get { return record.dStateCloseDate1; }
      set
      {
        // No ordering is checked when a close date is set; the seven dates are only validated
        // together in OnSave, so they may be set in any order.
        if (record.dStateCloseDate1 == value)
          return;
        record.dStateCloseDate1 = value;
      }
    }

    public DateTime StatementCloseDate30Days
    {
      get { return record.dStateCloseDate2; }
      set
      {
        if (record.dStateCloseDate2 == value)
          return;
        record.dStateCloseDate2 = value;
      }
    }

    public DateTime StatementCloseDate60Days
    {
      get { return record.dStateCloseDate3; }
      set
      {
        if (record.dStateCloseDate3 == value)
          return;
        record.dStateCloseDate3 = value;
      }
    }

    public DateTime StatementCloseDate90Days
    {
      get { return record.dStateCloseDate4; }
      set
      {
        if (record.dStateCloseDate4 == value)
          return;
        record.dStateCloseDate4 = value;
      }
    }

    public DateTime StatementCloseDate120Days
    {
      get { return record.dStateCloseDate5; }
      set
      {
        if (record.dStateCloseDate5 == value)
          return;
        record.dStateCloseDate5 = value;
      }
    }

    public DateTime StatementCloseDate150Days
    {
      get { return record.dStateCloseDate6; }
      set
      {
        if (record.dStateCloseDate6 == value)
          return;
        record.dStateCloseDate6 = value;
      }
    }

    public DateTime StatementCloseDate180Days
    {
      get { return record.dStateCloseDate7; }
      set
      {
        if (record.dStateCloseDate7 == value)
          return;
        record.dStateCloseDate7 = value;
      }
    }

    public string AgingMessageCurrentLine1
    {
      // The message lines are free text with no option rule; each bucket has two lines, numbered 1
      // to 7 on the record from Current to 180 days.
      get { return record.cAge1Message1; }
      set
      {
        if (record.cAge1Message1 == value)
          return;
        record.cAge1Message1 = value;
      }
    }

    public string AgingMessageCurrentLine2
    {
      get { return record.cAge1Message2; }
      set
      {
        if (record.cAge1Message2 == value)
          return;
        record.cAge1Message2 = value;
      }
    }

    public string AgingMessage30DaysLine1
    {
      get { return record.cAge2Message1; }
      set
      {
        if (record.cAge2Message1 == value)
          return;
        record.cAge2Message1 = value;
      }
    }

    public string AgingMessage30DaysLine2
    {
      get { return record.cAge2Message2; }
      set
      {
        if (record.cAge2Message2 == value)
          return;
        record.cAge2Message2 = value;
      }
    }

    public string AgingMessage60DaysLine1
    {
      get { return record.cAge3Message1; }
      set
      {
        if (record.cAge3Message1 == value)
          return;
        record.cAge3Message1 = value;
      }
    }

    public string AgingMessage60DaysLine2
    {
      get { return record.cAge3Message2; }
      set
      {
        if (record.cAge3Message2 == value)
          return;
        record.cAge3Message2 = value;
      }
    }

    public string AgingMessage90DaysLine1
    {
      get { return record.cAge4Message1; }
      set
      {
        if (record.cAge4Message1 == value)
          return;
        record.cAge4Message1 = value;
      }
    }

    public string AgingMessage90DaysLine2
    {
      get { return record.cAge4Message2; }
      set
      {
        if (record.cAge4Message2 == value)
          return;
        record.cAge4Message2 = value;
      }
    }

    public string AgingMessage120DaysLine1
    {
      get { return record.cAge5Message1; }
      set
      {
        if (record.cAge5Message1 == value)
          return;
        record.cAge5Message1 = value;
      }
    }

    public string AgingMessage120DaysLine2
    {
      get { return record.cAge5Message2; }
      set
      {
        if (record.cAge5Message2 == value)
          return;
        record.cAge5Message2 = value;
      }
    }

    public string AgingMessage150DaysLine1
    {
      get { return record.cAge6Message1; }
      set
      {
        if (record.cAge6Message1 == value)
          return;
        record.cAge6Message1 = value;
      }
    }

    public string AgingMessage150DaysLine2
    {
      get { return record.cAge6Message2; }
      set
      {
        if (record.cAge6Message2 == value)
          return;
        record.cAge6Message2 = value;
      }
    }

    public string AgingMessage180DaysLine1
    {
      get { return record.cAge7Message1; }
      set
      {
        if (record.cAge7Message1 == value)
          return;
        record.cAge7Message1 = value;
      }
    }

    public string AgingMessage180DaysLine2
    {
      get { return record.cAge7Message2; }
      set
      {
        if (record.cAge7Message2 == value)
          return;
        record.cAge7Message2 = value;
      }
    }
  }
}
