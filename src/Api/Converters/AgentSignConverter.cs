using System;
using Brarovo.Front.Api.Data.Device.Tasks;

namespace Brarovo.Front.Api.CloudKassir.Api.Converters
{
    /// <summary>
    /// Maps the contractor's agent type to the service's numeric agent sign.
    /// </summary>
    static class AgentSignConverter
    {
        public static int? ToApiAgentSign (this ChequeSale sale)
        {
            // A sale without a contractor has no agent sign, so null is returned.
            if(sale.Contractor == null)
                return null;

            switch (sale.Contractor.AgentType) {
                case FfdAgentType.BankPayingAgent:
                    return 0;
                case FfdAgentType.BankPayingSubagent:
                    return 1;
                case FfdAgentType.Payingagent:
                    return 2;
                case FfdAgentType.Pays:
                    return 3;
                case FfdAgentType.Commissioner:
                    return 4;
                case FfdAgentType.Agent:
                    return 5;
                case FfdAgentType.AnotherAgent:
                    return 6;
                // An agent type not listed here throws instead of sending a guessed code.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
