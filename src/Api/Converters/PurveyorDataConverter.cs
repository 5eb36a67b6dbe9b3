/*
 * Maps a sale's contractor to the API supplier data (taxpayer ID, name, phone), or to null when
 * the sale has no contractor.
 */
using Brarovo.Front.Api.CloudKassir.Api.Dtos;
using Brarovo.Front.Api.Data.Device.Tasks;

namespace Brarovo.Front.Api.CloudKassir.Api.Converters
{
	public static class PurveyorDataConverter
	{
		public static PurveyorData ToApiPurveyorData(this ChequeSale sale)
		{
			return sale.Contractor == null
				? null
				: new PurveyorData
				{
					Inn = sale.Contractor.TaxpayerId,
					Name = sale.Contractor.Name,
					Phone = sale.Contractor.PhoneNumber
				};
		}
	}
}
