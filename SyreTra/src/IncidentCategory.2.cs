/*
 * Wraps an incident category row whose only exposed field is its description. The description
 * constructor and FindByDescription double every single quote before building the filter, so a
 * description containing an apostrophe still matches. OnSave requires a non-empty description not
 * already used by another category, then inserts or updates by whether the ID is 0.
 */
namespace SyreTra;

using System.Data;
using SyreTra.Internal.Database;

public class IncidentCategory : BranchedRecordBase
{
	#region Constructors

	private DBIncidentCat record = new();

	public IncidentCategory(int id) => this.record.Get(id);

	/// <summary>
	/// Throws when no category has that description.
	/// </summary>
	public IncidentCategory(string description)
	{
		var id = DBIncidentCat.GetID(string.Format("cDescription = '{0}'", description?.Replace("'", "''")));
		if (id == -1)
			throw new EvolutionException(string.Format("Incident Category '{0}' not found", description));

		this.record.Get(id);
	}

	#endregion Constructors

	#region Public Properties

	public override int ID => this.record.idIncidentCat;

	public override long LongID => this.record.idIncidentCat;

	internal override int getBranchID() => this.record.BranchID;

	internal override void setBranchID(int value) => this.record.BranchID = value;

	public string Description => this.record.cDescription;

	#endregion Public Properties

	#region Public Methods

	public static int Find(string criteria) => DBIncidentCat.GetID(criteria);

	public static int FindByDescription(string description) => DBIncidentCat.GetID(string.Format("cDescription = '{0}'", description?.Replace("'", "''")));

	public static DataTable List(string criteria) => DBIncidentCat.List(string.Empty, criteria);

	/// <summary>
	/// Limits the list to the current branch through the _rtblIncidentCat_iBranchID column.
	/// </summary>
	public static DataTable _ListCurrentBranch(string criteria) => List(BranchedRecordBase.CombineBranchFilter(criteria, "_rtblIncidentCat_iBranchID"));

	#endregion Public Methods

	#region Overrides

	/// <summary>
	/// Both checks run before the insert or update, using the description currently held in the
	/// record.
	/// </summary>
	protected internal override void OnSave()
	{
		RejectEmpty(this.Description,"An incident category requires a description.");

		RejectDuplicate(
			IncidentCategory.FindByDescription(this.Description),
			new EvolutionException("Incident category '{0}' already exists.",this.Description)
		);

		if (this.ID == 0)
			this.record.Insert();
		else
			this.record.Update();
	}

	#endregion Overrides
}
