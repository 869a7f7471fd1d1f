namespace SyreTra
{
    /// <summary>
    /// Represents a error resulting from the evolution database layer.
    /// </summary>
    public class EvolutionDatabaseException : EvolutionException
    {
        #region Constructors
        /// <summary>
        /// Constructor for EvolutionDatabaseException.
        /// </summary>
        public EvolutionDatabaseException(string message) : base(message) { }
        /// <summary>
        /// Constructor for EvolutionDatabaseException.
        /// </summary>
		public EvolutionDatabaseException(string message, object arg0) : base(message, arg0) { }
        #endregion
    }

    /// <summary>
    /// Thrown when a field that is (semantically) referenced to by a record
    /// field is empty. 
    /// </summary>
    public class EvolutionNullReferenceException : EvolutionException
	{
        #region Constructors
        public EvolutionNullReferenceException(string message) : base(message) { }
        #endregion
    }

	/// <summary>
	/// Internal error used when a record is looked up and does not exist.
	/// </summary>
	internal class RecordNotExistsException : EvolutionException
	{
		public RecordNotExistsException(string message) : base(message) { }
	}

	/// <summary>
	/// Internal error used when saving would break a data integrity rule.
	/// </summary>
	internal class IntegrityViolationException : EvolutionException
	{
		public IntegrityViolationException(string message) : base(message) { }
	}
}
