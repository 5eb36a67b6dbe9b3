/*
 * Turns a sale's FFD 1.2 fractional-amount flag into a numerator and denominator pair for the API.
 * Without the flag or the Ffd12 data it returns null, and a missing part becomes 0.
 */
using Brarovo.Front.Api.CloudKassir.Api.Dtos;
using Brarovo.Front.Api.Data.Device.Tasks;

namespace Brarovo.Front.Api.CloudKassir.Api.Converters
{
	public static class MarkPartQuantityConverter
	{
		public static MarkPartQuantity ToApiMarkPartQuantity(this ChequeSale sale)
		{
			return sale.Ffd12?.IsFractionalAmount != true
				? null
				: new MarkPartQuantity
				{
					Denominator = sale.Ffd12.AmountDenominator.GetValueOrDefault(),
					Numerator = sale.Ffd12.AmountNumerator.GetValueOrDefault()
				};
		}
	}
}
