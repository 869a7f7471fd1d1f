/*
 * Base exception for the library. Only the single-message constructor writes a trace line, when
 * the shared trace switch enables errors, while the argument overloads pass the message through
 * string.Format.
 */
using System;
using System.Diagnostics;

namespace SyreTra
{
	public class EvolutionException : Exception
	{
		#region Constructors
		public EvolutionException(string message)
			: base(message)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceError, "Exception raised: " + message);
		}
		/// <summary>
		/// An EvolutionException passed as the second argument binds here as the inner exception
		/// rather than as a format argument.
		/// </summary>
		public EvolutionException(string message, EvolutionException innerException)
			: base(message, innerException) { }
		public EvolutionException(string message, object arg0)
			: base(string.Format(message, arg0)) { }
		public EvolutionException(string message, object arg0, object arg1)
			: base(string.Format(message, arg0, arg1)) { }
		public EvolutionException(string message, object arg0, object arg1, object arg2)
			: base(string.Format(message, arg0, arg1, arg2)) { }
		public EvolutionException(string message, params object[] args)
			: base(string.Format(message, args)) { }
		#endregion
	}
}
