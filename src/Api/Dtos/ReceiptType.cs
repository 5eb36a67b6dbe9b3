/*
 * String receipt types for the register request. RegisterReceiptRequestConverter picks Income or
 * IncomeReturn by the refund flag.
 */
namespace Brarovo.Front.Api.CloudKassir.Api.Dtos
{
	public static class ReceiptType
	{
		public const string Income = "Income";
		public const string IncomeReturn = "IncomeReturn";
		public const string Expense = "Expense";
		public const string ExpenseReturn = "ExpenseReturn";
	}
}
