namespace Brarovo.Front.Api.CloudKassir.Api.Dtos
{
	/// <summary>
	/// Статус запроса.
	/// </summary>
	public static class ModelStatus
	{
		/// <summary>
		/// Обработка завершена успешно.
		/// </summary>
		public const string Processed = "Processed";

		/// <summary>
		/// Обработка завершена с ошибкой.
		/// </summary>
		public const string Error = "Error";

		/// <summary>
		/// Обработка в очереди.
		/// </summary>
		public const string Queued = "Queued";

		/// <summary>
		/// Сущность не найдена (неправильный InvoiceId).
		/// </summary>
		public const string NotFound = "NotFound";
	}
}
