/*
 * Integer payment-method codes 1 to 7 sent with each receipt item. ReceiptItemConverter maps each
 * ChequeTransferType onto one of them.
 */
namespace Brarovo.Front.Api.CloudKassir.Api.Dtos
{
	public static class PaymentMethod
	{
		public const int FullPrepayment = 1;
		public const int PartialPrepayment = 2;
		public const int AdvancePay = 3;
		public const int FullPay = 4;
		public const int PartialPayAndCredit = 5;
		public const int Credit = 6;
		public const int CreditPayment = 7;
	}
}
