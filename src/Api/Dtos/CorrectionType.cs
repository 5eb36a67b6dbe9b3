namespace Brarovo.Front.Api.CloudKassir.Api.Dtos
{
	/// <summary>
	/// Тип коррекции
	/// </summary>
	public static class CorrectionType
	{
		/// <summary>
		/// Самостоятельно
		/// </summary>
		public const int OwnInitiative = 0;

		/// <summary>
		/// По предписанию
		/// </summary>
		public const int Warrant = 1;
	}
}
