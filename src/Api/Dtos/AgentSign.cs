/*
 * Integer codes the API uses for an item's agent sign, from bank paying agent (0) to another agent
 * type (6).
 */
namespace Brarovo.Front.Api.CloudKassir.Api.Dtos
{
	public static class AgentSign
	{
		public const int BankPayingAgent = 0;
		public const int BankPayingSubagent = 1;
		public const int PayingAgent = 2;
		public const int PayingSubagent = 3;
		public const int Attorney = 4;
		public const int CommissionAgent = 5;
		public const int Another = 6;
	}
}
