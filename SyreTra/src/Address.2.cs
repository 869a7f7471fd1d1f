using System;
using System.Runtime.InteropServices;
using System.Text;

namespace SyreTra
{
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class Address
  {
    /// <summary>
    /// Every setter and constructor sets this flag; only Condense and the IsDirty setter clear it.
    /// </summary>
    private bool isDirty;

    private string line1;
    private string line2;
    private string line3;
    private string line4;
    private string line5;
    private string line6;

    private string postalCode;

    /// <summary>
    /// States if any of the address lines changed and dirty flag needs to be set on the client record.
    /// </summary>
    internal bool IsDirty
    {
      get { return isDirty; }
      set { isDirty = value; }
    }

    /// <summary>
    /// Primary address line.
    /// </summary>
    public string Line1
    {
      get { return line1; }
      set
      {
        line1 = value;
        isDirty = true;
      }
    }

    /// <summary>
    /// Secondary address line.
    /// </summary>
    public string Line2
    {
      get { return line2; }
      set
      {
        line2 = value;
        isDirty = true;
      }
    }

    /// <summary>
    /// Third address line.
    /// </summary>
    public string Line3
    {
      get { return line3; }
      set
      {
        line3 = value;
        isDirty = true;
      }
    }

    /// <summary>
    /// Fourth address line.
    /// </summary>
    public string Line4
    {
      get { return line4; }
      set
      {
        line4 = value;
        isDirty = true;
      }
    }

    /// <summary>
    /// Fifth address line.
    /// </summary>
    public string Line5
    {
      get { return line5; }
      set
      {
        line5 = value;
        isDirty = true;
      }
    }

    /// <summary>
    /// Sixth address line.
    /// </summary>
    public string Line6
    {
      get { return line6; }
      set
      {
        line6 = value;
        isDirty = true;
      }
    }


    /// <summary>
    /// The postal or zip code (address line7).
    /// </summary>
    public string PostalCode
    {
      get { return postalCode; }
      set
      {
        postalCode = value;
        isDirty = true;
      }
    }

    /// <summary>
    /// Initializes a new instance.
    /// </summary>
    /// <param name="line1">Address line 1</param>
    /// <param name="line2">Address line 2</param>
    /// <param name="postalCode">The postal code or ZIP code (for the US)</param>
    public Address(string line1, string line2, string postalCode)
    {
      Line1 = line1;
      Line2 = line2;
      // Line6 is left null by this constructor.
      Line3 = string.Empty;
      Line4 = string.Empty;
      Line5 = string.Empty;
      PostalCode = postalCode;
      // The setters above already set the flag; this keeps a new instance dirty even if they
      // change.
      isDirty = true;
    }

    /// <summary>
    /// Initializes a new instance with empty strings by default.
    /// </summary>
    public Address()
    {
      Line1 = string.Empty;
      Line2 = string.Empty;
      Line3 = string.Empty;
      Line4 = string.Empty;
      Line5 = string.Empty;
      PostalCode = string.Empty;
      // Line6 stays null here as well.
      isDirty = true;
    }

    /// <summary>
    /// Initializes a new instance from an address read from the database, one line per row with the postal code last.
    /// </summary>
    /// <param name="address">The address read from the database.</param>
    public Address(string address)
    {
      // Null or empty input leaves every line null, not empty, while the instance is still marked
      // dirty.
      if (!string.IsNullOrEmpty(address))
      {
        // The last segment is always taken as the postal code. With "A", "B", "Z" joined by new
        // lines, Line1 is A, Line2 is B and PostalCode is Z. With only "A" and "1234", Line1 is A,
        // PostalCode is 1234 and Line2 stays null.
        string[] addrs = address.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
        // The fields are assigned directly, bypassing the setters, and the dirty flag is set once
        // at the end.
        if (addrs.Length > 0) this.line1 = addrs[0];
        if (addrs.Length > 2) this.line2 = addrs[1];
        if (addrs.Length > 3) this.line3 = addrs[2];
        if (addrs.Length > 4) this.line4 = addrs[3];
        if (addrs.Length > 5) this.line5 = addrs[4];
        if (addrs.Length > 6) this.line6 = addrs[5];
        if (addrs.Length > 1) this.postalCode = addrs[addrs.Length - 1];
      }

      this.isDirty = true;
    }

    /// <summary>
    /// Initializes a new instance.
    /// </summary>
    /// <param name="line1">Address line 1</param>
    /// <param name="line2">Address line 2</param>
    /// <param name="line3">Address line 3</param>
    /// <param name="line4">Address line 4</param>
    /// <param name="line5">Address line 5</param>
    /// <param name="postalCode">The postal code or ZIP code (for the US)</param>
    public Address(string line1, string line2, string line3, string line4, string line5, string postalCode)
    {
      // Line6 is not a parameter and stays null.
      Line1 = line1;
      Line2 = line2;
      Line3 = line3;
      Line4 = line4;
      Line5 = line5;
      PostalCode = postalCode;
      isDirty = true;
    }

    /// <summary>
    /// Returns Address as compact string, skipping empty lines.
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
      return ToString(true);
    }

    /// <summary>
    /// Returns Address as string.
    /// </summary>
    /// <param name="compact">if true empty lines are skipped, otherwise every line is written.</param>
    public string ToString(bool compact)
    {
      // Line6 is never written. Lines are emitted in the order Line1 to Line5, then PostalCode,
      // each followed by Environment.NewLine.
      var sb = new StringBuilder();
      // In non-compact mode every line is written even when null or empty, so the result always
      // has six line breaks.
      if (!string.IsNullOrEmpty(this.Line1) || !compact) sb.AppendLine(this.Line1);
      if (!string.IsNullOrEmpty(this.Line2) || !compact) sb.AppendLine(this.Line2);
      if (!string.IsNullOrEmpty(this.Line3) || !compact) sb.AppendLine(this.Line3);
      if (!string.IsNullOrEmpty(this.Line4) || !compact) sb.AppendLine(this.Line4);
      if (!string.IsNullOrEmpty(this.Line5) || !compact) sb.AppendLine(this.Line5);
      if (!string.IsNullOrEmpty(this.PostalCode) || !compact) sb.AppendLine(this.PostalCode);

      return sb.ToString();
    }

    /// <summary>
    /// Removes all empty lines and collapses data into the first lines.
    /// </summary>
    /// <returns>An address that does not contain empty lines or spaces between text lines.</returns>
    public Address Condense()
    {
      Address newAddress = new Address();
      // Empty entries are removed, which also drops the empty segment after the trailing newline.
      // Non-empty lines are then packed in order, so a sixth non-empty line becomes the
      // PostalCode.
      string[] lines = this.ToString().Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
      if (lines.Length > 0) newAddress.Line1 = lines[0];
      if (lines.Length > 1) newAddress.Line2 = lines[1];
      if (lines.Length > 2) newAddress.Line3 = lines[2];
      if (lines.Length > 3) newAddress.Line4 = lines[3];
      if (lines.Length > 4) newAddress.Line5 = lines[4];
      if (lines.Length > 5) newAddress.PostalCode = lines[5];
      // The setters marked the copy dirty; it is cleared so a condensed copy starts unchanged.
      newAddress.IsDirty = false;
      return newAddress;
    }
  }
}
