namespace Brarovo.Front.Api.CloudKassir
{
	/// <summary>
	/// Values start at 1, so a default of 0 matches no status.
	/// </summary>
	public enum OperationStatus
	{
		/// <summary>
		/// Отправка запроса
		/// </summary>
		RequestSending = 1,

		/// <summary>
		/// Обработка запроса на сервере
		/// </summary>
		ServerProcessing = 2,

		/// <summary>
		/// Запрос обработан с успехом
		/// </summary>
		CompletedWithSuccess = 3,

		/// <summary>
		/// Запрос обработан с ошибкой
		/// </summary>
		CompletedWithFailure = 4,
	}
}
