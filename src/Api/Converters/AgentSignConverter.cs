/*
 * Maps the agent type of a cheque sale's contractor onto the integer agent sign codes of the API
 * DTOs. It is an extension on ChequeSale, and each listed FfdAgentType value has exactly one
 * AgentSign code.
 */
using System;
using Brarovo.Front.Api.CloudKassir.Api.Dtos;
using Brarovo.Front.Api.Data.Device.Tasks;

namespace Brarovo.Front.Api.CloudKassir.Api.Converters
{
    static class AgentSignConverter
    {
        public static int? ToApiAgentSign (this ChequeSale sale)
        {
            // A sale without a contractor has no agent sign, so null is returned and the field
            // stays unset.
            if(sale.Contractor == null)
                return null;

            switch (sale.Contractor.AgentType) {
                case FfdAgentType.BankPayingAgent:
                    return AgentSign.BankPayingAgent;
                case FfdAgentType.BankPayingSubagent:
                    return AgentSign.BankPayingSubagent;
                case FfdAgentType.Payingagent:
                    return AgentSign.PayingAgent;
                case FfdAgentType.Pays:
                    return AgentSign.PayingSubagent;
                case FfdAgentType.Commissioner:
                    return AgentSign.Attorney;
                case FfdAgentType.Agent:
                    return AgentSign.CommissionAgent;
                case FfdAgentType.AnotherAgent:
                    return AgentSign.Another;
                default:
                    // Any AgentType value not listed above throws, so each new enum member needs
                    // its own case here.
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
