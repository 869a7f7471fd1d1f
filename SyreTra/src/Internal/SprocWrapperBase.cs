/*
 * Base for stored procedure wrappers: subclasses call OnBeforeExecute with their command so
 * BeforeExecute subscribers receive its parameters before execution.
 */
using SyreTra.Internal.Database;

namespace SyreTra.Internal
{
	internal class SprocWrapperBase
	{
		public delegate void SprocExecutionEventHandler(object sender, SprocExecutionEventArgs e);

		public event SprocExecutionEventHandler BeforeExecute;

		protected void OnBeforeExecute(System.Data.SqlClient.SqlCommand cmd)
		{
			if (BeforeExecute != null)
				BeforeExecute(this, new SprocExecutionEventArgs(cmd.Parameters));
		}


	}
}
