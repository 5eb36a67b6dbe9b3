/*
 * Builds the API industry requisite from a sale's fiscal tag 1260, filling code, document date,
 * document number and value from its child tags 1262 to 1265, each read through
 * GetCustomTagOrDefault.
 */
using System.Linq;
using Brarovo.Front.Api.CloudKassir.Api.Dtos;
using Brarovo.Front.Api.CloudKassir.Helpers;
using Brarovo.Front.Api.Data.Device.Tasks;

namespace Brarovo.Front.Api.CloudKassir.Api.Converters
{
	public static class IndustryRequisiteConverter
	{
		public static IndustryRequisite GetIndustryRequisite(this ChequeSale sale)
		{
			// A null FiscalTags list or a missing tag 1260 both give null, so no requisite is sent
			// for the item.
			FiscalTag industryRequisite = sale.FiscalTags?.FirstOrDefault(item => item.Code == (int)FiscalTags.IndustryRequisite);
			return industryRequisite == null
				? null
				: new IndustryRequisite
				{
					Code = industryRequisite.ChildTags.GetCustomTagOrDefault((int)FiscalTags.IndustryRequisiteCode),
					DocumentDate = industryRequisite.ChildTags.GetCustomTagOrDefault((int)FiscalTags.IndustryRequisiteDocumentDate),
					DocumentNumber = industryRequisite.ChildTags.GetCustomTagOrDefault((int)FiscalTags.IndustryRequisiteDocumentNumber),
					RequisiteValue = industryRequisite.ChildTags.GetCustomTagOrDefault((int)FiscalTags.IndustryRequisiteRequisiteValue)
				};
		}
	}
}
