namespace Brarovo.Front.Api.CloudKassir
{
	/// <summary>
	/// Values are fiscal tag codes and are compared directly with FiscalTag.Code.
	/// </summary>
	public enum FiscalTags
	{
		/// <summary>
		/// Дополнительный реквизит пользователя
		/// </summary>
		AdditionalUserRequisite = 1084,

		/// <summary>
		/// Наименование дополнительного реквизита пользователя
		/// </summary>
		UserRequisiteCode = 1085,

		/// <summary>
		/// Значение дополнительного реквизита пользователя
		/// </summary>
		UserRequisiteValue = 1086,

		/// <summary>
		/// Дополнительный реквизит предмета расчета
		/// </summary>
		AdditionalSaleObjectRequisite = 1191,

		/// <summary>
		/// Отраслевой реквизит чека
		/// </summary>
		IndustryRequisite = 1260,

		/// <summary>
		/// Код нормативно-правового акта, рекомендации
		/// </summary>
		IndustryRequisiteCode = 1262,

		/// <summary>
		/// Дата нормативно-правового акта, рекомендации
		/// </summary>
		IndustryRequisiteDocumentDate = 1263,

		/// <summary>
		/// Номер нормативно-правового акта, рекомендации
		/// </summary>
		IndustryRequisiteDocumentNumber = 1264,

		/// <summary>
		/// Значение отраслевого реквизита (ОГРН (ОГРНИП))
		/// </summary>
		IndustryRequisiteRequisiteValue = 1265,

		/// <summary>
		/// Код товара, тег в позиции чека
		/// </summary>
		MarkingCode = 2000
	}
}
