/*
 * Parses a dotted version string into major, minor and build numbers plus an optional fourth
 * field, and orders versions by folding these parts into one integer weight. The comparison
 * operators, Equals and GetHashCode all use that weight. ToString and FullVersionNumber build text
 * back from the parsed parts.
 */
using System;

namespace SyreTra
{
  /// <summary>
  /// Structure class encapsulating the fields of a version descriptor. Does not belong to a specific release.
  /// 
  /// Note: This class is used to assist with version checking and should not be publicized.
  /// </summary>
  public class EvolutionVersion
  {
    public int Major { get; internal set; }
    public int Minor { get; internal set; }
    public int Build { get; internal set; }
    public String Release { get; internal set; }

    /// <summary>
    /// Represents the build stream used to identify special versions.
    /// The build stream is the symbol that comes after the main release number (for example "ß").
    /// </summary>
    public enum SpecialBuilds
    {
      /// <summary>
      /// Normal, unstable release.
      /// </summary>
      None = -1,
      /// <summary>
      /// Beta version.  Available for testing, but not necessarily fit for commercial use.
      /// </summary>
      Beta = 0,
      /// <summary>
      /// Internal use only.
      /// </summary>
      Internal = 1
    }

    /// <summary>
    /// Corresponds to enum EvolutionVersion.SpecialBuilds.
    /// The index of each value must match the value of the corresponding enum member.
    /// This array is used to convert a character value in the specified build field to a special build stream enum field value.
    /// </summary>
    String[] SpecialBuildIndicators = new String[] { "ß", "æ" };  //sharp s symbol and danish ash symbol

    public EvolutionVersion.SpecialBuilds Special { get; internal set; }

    /// <summary>
    /// Constructs a new instance of EvolutionVersion using the specified string parameter.
    /// </summary>
    /// <param name="version">String representing a version, for example: 12.1.100ß"</param>
    public EvolutionVersion(String version)
    {
      //set default values
      Special = EvolutionVersion.SpecialBuilds.None;

      //parse string
      String[] buffer = version.Split(new Char[] { '.' });

      //version must have at least one digit
      if (buffer.Length > 0) Major = int.Parse(buffer[0]);
      // Missing parts stay 0; a part that is not a whole number makes int.Parse throw a
      // FormatException.
      if (buffer.Length > 1) Minor = int.Parse(buffer[1]);
      if (buffer.Length > 2) Build = int.Parse(buffer[2]);
      // The fourth field's position in SpecialBuildIndicators becomes Special; a value that is not
      // found gives -1, which is None.
      if (buffer.Length > 3) Special = (EvolutionVersion.SpecialBuilds)(Array.IndexOf(SpecialBuildIndicators, buffer[3]));
      // Release keeps the fourth field exactly as written for FullVersionNumber, and stays null
      // when there are three parts or fewer.
      if (buffer.Length > 3) Release = buffer[3];
    }

    /// <summary>
    /// Converts the various values in a version into a relative number showing which version is larger.
    /// </summary>
    /// <returns></returns>
    private long getWeight()
    {
      //constants:
      const long MINOR_MULTIPLIER = 100000000000;   //above any int build times 10, so no build reaches the next minor
      // The weight follows field order only while Minor stays below 100. Example:
      // 12.1.100 with Special None gives 12*10000000000000 + 1*100000000000 + 100*10 + 1 =
      // 120100000001001; Special 0 gives 120100000001000 and Special 1 gives 120100000000999, so
      // a higher Special value ranks lower within the same build.
      const long MAJOR_MULTIPLIER = MINOR_MULTIPLIER * 100;
      const long BUILD_MULTIPLIER = 10;   //special build is in this position, which creates a min of 10 possibilities between each build

      //get 'version' number.  This should never deviate from this formula
      return (Major * MAJOR_MULTIPLIER) +
             (Minor * MINOR_MULTIPLIER) +
             (Build * BUILD_MULTIPLIER) +
             (0 - (int)Special);
    }

    /// <summary>
    /// Greater-than operator for version objects.
    /// </summary>
    /// <param name="verA"></param>
    /// <param name="verB"></param>
    /// <returns></returns>
    public static bool operator >(EvolutionVersion verA, EvolutionVersion verB)
    {
      // A null operand throws a NullReferenceException, because getWeight is called on both sides.
      return (verA.getWeight() > verB.getWeight());
    }

    /// <summary>
    /// Less-than operator for version objects.
    /// </summary>
    /// <param name="verA"></param>
    /// <param name="verB"></param>
    /// <returns></returns>
    public static bool operator <(EvolutionVersion verA, EvolutionVersion verB)
    {
      return (verA.getWeight() < verB.getWeight());
    }

    public override bool Equals(object obj)
    {
      // Equality depends on the weight alone, so the Release text is not compared.
      return (obj is EvolutionVersion) && (this.getWeight() == ((EvolutionVersion)obj).getWeight());
    }

    public override int GetHashCode()
    {
      return this.getWeight().GetHashCode();
    }

    public override string ToString()
    {
      // None (-1) is tested first because it cannot index the array; any other value prints a dot
      // and the indicator at index Special.
      return String.Format("{0}.{1}.{2}{3}", Major, Minor, Build, (Special == SpecialBuilds.None) ? String.Empty : "." + SpecialBuildIndicators[(int)Special]);
    }

    /// <summary>
    /// Returns the full 4-part version number.  Usually only needed for IQY-related references.
    /// </summary>
    /// <returns></returns>
    public String FullVersionNumber()
    {
      return String.Format("{0}.{1}.{2}.{3}", Major, Minor, Build, Release);
    }
  }
}
