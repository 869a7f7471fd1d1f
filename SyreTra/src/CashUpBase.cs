/*
 * Sits between AgentSession and CashUp and passes each constructor form to AgentSession unchanged.
 * Its constructors are protected internal, so only derived types and code in this assembly can
 * call them.
 */
using SyreTra.Internal.Database;
using System.Runtime.InteropServices;

namespace SyreTra {
    /// <summary>
    /// Cashup is the process in which various tenders are captured along with denominations and 
    /// the agent takes it to a supporting user for confirmation.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public abstract class CashUpBase : AgentSession {

        protected internal CashUpBase() {
        }

        protected internal CashUpBase(int id)
            : base(id) {
        }

        protected internal CashUpBase(bool cashedUp)
            : base(cashedUp) {
        }

        protected internal CashUpBase(bool cashedUp, Agent agent)
            : base(cashedUp, agent) {
        }

        protected internal CashUpBase(string agentName)
            : base(agentName) {
        }
        protected internal CashUpBase(string agentName, string tillCode)
            : base(agentName, tillCode) {
        }
    }
}
