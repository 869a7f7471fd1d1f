/*
 * Describes one line of a cash-up count. It is either a denomination with a count, whose amount is
 * the denomination's multiple times the count, or a typed entry carrying a fixed amount and no
 * denomination. The amount is set only at construction, so changing Count later does not change
 * Amount.
 */
namespace SyreTra;

using System.Runtime.InteropServices;
using SyreTra.Internal.Database;

[ClassInterface(ClassInterfaceType.AutoDual)]
public class CashUpEntry
{
	#region Private Fields

	private Denomination denomination;

	private DenominationType cash;

	private CashupType type;

	private string code;

	private double count;

	private double amount;

	#endregion Private Fields

	#region Constructor

	public CashUpEntry() 
	{ }

	/// <summary>
	/// A typed entry has no denomination: cash is None, the code is empty and the count is 0.
	/// </summary>
	public CashUpEntry(CashupType type, double amount) 
	{
		this.cash = DenominationType.None;
		this.code = string.Empty;
		this.count = 0;
		this.amount = amount;
		this.type = type;
	}

	/// <summary>
	/// Stores the denomination's code rather than the object and computes the amount once; a
	/// multiple of 0.5 and a count of 20 give 10.
	/// </summary>
	public CashUpEntry(DenominationType cash, Denomination denomination, double count) 
	{
		this.cash = cash;
		this.code = denomination.Code;
		this.count = count;
		this.amount = CashUpEntry.calcAmount(denomination,count);
		this.type = CashupType.None;
	}

	#endregion Constructor
				
	#region Public Properties

	public DenominationType Cash
	{
		get => this.cash;
		set => this.cash = value;
	}

	public CashupType Type 
	{
		get => this.type;
		set => this.type = value;
	}

	/// <summary>
	/// Loaded from the stored code on first read and cached; setting it replaces both the code and
	/// the cached object.
	/// </summary>
	public Denomination Denomination 
	{
		get 
		{
			if (this.denomination == null)
				this.denomination = new Denomination(this.code);
			return this.denomination;
		}
		set 
		{
			this.code = value.Code;
			this.denomination = value;
		}
	}

	public double Count 
	{
		get => this.count;

		// Negative values clamp to 0, so assigning -3 stores 0.
		set
		{
			if (value < 0) 
			{
				this.count = 0;
				return;
			}

			this.count = value;
		}
	}

	public double Amount 
	{ 
		get => this.amount;
	}

	#endregion Public Properties

	#region Private Methods

	/// <summary>
	/// A null denomination or a negative count gives 0.
	/// </summary>
	private static double calcAmount(Denomination denomination, double count) 
	{
		if (denomination == null || count < 0)
			return 0;
		return denomination.Multiple * count;
	}

	#endregion Private Methods
}
