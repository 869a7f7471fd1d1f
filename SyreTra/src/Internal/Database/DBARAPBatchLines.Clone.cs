namespace SyreTra.Internal.Database {
	internal partial class DBARAPBatchLines {
		#region Clone
		// MemberwiseClone makes a shallow copy. The field manager is cloned and its field maps refreshed.
		public override object Clone() {
			DBARAPBatchLines result = MemberwiseClone() as DBARAPBatchLines;
			result.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			result.mapFieldManager();
			return result;
		}
		#endregion
	}
}
