/*
 * Wraps a cheque into the API's register-receipt request. Refunds become IncomeReturn and all
 * other cheques Income, the order number becomes the invoice ID, and the receipt body comes from
 * ToApiReceipt with the same settings.
 */
using Brarovo.Front.Api.CloudKassir.Api.Dtos;
using Brarovo.Front.Api.Data.Device.Tasks;

namespace Brarovo.Front.Api.CloudKassir.Api.Converters
{
	public static class RegisterReceiptRequestConverter
	{
		public static RegisterReceiptRequest ToRegisterReceiptApiRequest(this ChequeTask chequeTask, CloudKassirSettings settings)
		{
			return new RegisterReceiptRequest
			{
				Inn = settings.TaxpayerId.Value,
				Type = chequeTask.IsRefund ? ReceiptType.IncomeReturn : ReceiptType.Income,
				CustomerReceipt = chequeTask.ToApiReceipt(settings),
				InvoiceId = $"{chequeTask.OrderNumber}",
				AccountId = null // Не можем определить, к какому аккаунту привязан чек.
			};
		}
	}
}
