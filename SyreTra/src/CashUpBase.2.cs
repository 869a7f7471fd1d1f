/*
 * Passes each AgentSession constructor through unchanged with protected internal access, so
 * cash-up types load sessions exactly as AgentSession does while the base itself cannot be created
 * directly.
 */
namespace SyreTra;

using System.Runtime.InteropServices;

[ClassInterface(ClassInterfaceType.AutoDual)]
public abstract class CashUpBase : AgentSession {
	
	#region Constructors

	protected internal CashUpBase()
	{ }

	protected internal CashUpBase(int id) : base(id)
	{ }

	protected internal CashUpBase(bool cashedUp) : base(cashedUp)
	{ }

	protected internal CashUpBase(bool cashedUp, Agent agent) : base(cashedUp, agent)
	{ }

	protected internal CashUpBase(string agentName) : base(agentName)
	{ }

	protected internal CashUpBase(string agentName, string tillCode) : base(agentName, tillCode)
	{ }

	#endregion Constructors

}
