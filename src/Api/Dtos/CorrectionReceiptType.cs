namespace Brarovo.Front.Api.CloudKassir.Api.Dtos
{
	/// <summary>
	/// Тип чека коррекции
	/// </summary>
	public static class CorrectionReceiptType
	{
		/// <summary>
		/// Приход
		/// </summary>
		public const int CorrectionIncome = 1;

		/// <summary>
		/// Возврат прихода
		/// </summary>
		public const int CorrectionIncomeRefund = 2;

		/// <summary>
		/// Расход
		/// </summary>
		public const int CorrectionExpense = 3;

		/// <summary>
		/// Возврат расхода
		/// </summary>
		public const int CorrectionExpenseRefund = 4;
	}
}
