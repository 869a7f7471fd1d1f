using System.Xml.Serialization;

using SyreTra.Internal;
using SyreTra.Internal.Database;

namespace SyreTra
{
	/// <summary>
	/// BranchedRecordBase is the base class for all Evolution objects that are tied to a branch.
	/// </summary>
	public abstract class BranchedRecordBase : RecordBase
	{
		internal abstract int getBranchID();
		internal abstract void setBranchID(int value);

		/// <summary>
		/// Used to get or set the branch this object relates to.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public Branch Branch
		{
			// Builds a fresh Branch holding only the stored ID, so Description and Default come
			// from an empty record unless it is loaded separately.
			get
			{
				Branch val = new Branch(new BranchRecord());
				val.setID(this.getBranchID());
				return val;
			} 
			set 
			{
				// Null clears the link by storing 0; a non-null branch must already have an ID,
				// because 0 is the value that means no branch.
				if (value != null)
				{
					if (value.ID == 0)
						throw new EvolutionException("The branch has to be initialized first.");
					this.setBranchID(value.ID);
				}
				else
					this.setBranchID(0);
			}
		}
	}
}
