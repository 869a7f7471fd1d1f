/*
 * Defines the library's exception type and its more specific subtypes. Messages passed together
 * with arguments are composite format strings filled in by String.Format, so literal braces in
 * such messages must be doubled.
 */
using System;
using System.Diagnostics;

namespace SyreTra
{
    public class EvolutionException : Exception
    {
        public EvolutionException(string message) : base(message)
        {
            // Only this single-message constructor writes a trace line, and only when the trace
            // switch is at error level or above.
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceError, "Exception raised: " + message);
        }
        /// <summary>
        /// A second argument typed EvolutionException binds here as the inner exception instead of
        /// being formatted into the message.
        /// </summary>
        public EvolutionException(string message, EvolutionException innerException)
            : base(message, innerException) { }

        public EvolutionException(string message, object arg0) : base(String.Format(message, arg0)) { }

        public EvolutionException(string message, object arg0, object arg1) : base(String.Format(message, arg0, arg1)) { }

        public EvolutionException(string message, object arg0, object arg1, object arg2) : base(String.Format(message, arg0, arg1, arg2)) { }

        public EvolutionException(string message, params object[] args) : base(String.Format(message, args)) { }
    }

    public class EvolutionDatabaseException : EvolutionException
    {
        public EvolutionDatabaseException(string message) : base(message) { }

        public EvolutionDatabaseException(string message, object arg0) : base(message, arg0) { }
    }

    public class EvolutionNullReferenceException : EvolutionException
    {
        public EvolutionNullReferenceException(string message) : base(message) { }
    }

    internal class RecordNotExistsException : EvolutionException
    {
        public RecordNotExistsException(string message) : base(message) { }
    }

    internal class IntegrityViolationException : EvolutionException
    {
        public IntegrityViolationException(string message) : base(message) { }
    }
}
