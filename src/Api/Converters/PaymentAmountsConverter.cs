/*
 * Splits a cheque's payments into the API's cash, electronic, advance, credit and provision
 * amounts, where electronic is the sum of all card payments.
 */
using System.Linq;
using Brarovo.Front.Api.CloudKassir.Api.Dtos;
using Brarovo.Front.Api.Data.Device.Tasks;

namespace Brarovo.Front.Api.CloudKassir.Api.Converters
{
	internal static class PaymentAmountsConverter
	{
		public static PaymentAmounts ToApiAmounts(this ChequeTask chequeTask)
		{
			decimal electronicPaymentSum = chequeTask.CardPayments.Sum(payment => payment.Sum);
			// Change is everything tendered minus rounding and the result sum. For example, cash
			// 1000, card 200, other sums 0, round 0 and result 1150 give change 50, so cash
			// becomes 950. A null nullable operand makes both sums null.
			decimal? changeSum = chequeTask.CashPayment + electronicPaymentSum + chequeTask.CreditSum + chequeTask.PrepaymentSum + chequeTask.ConsiderationSum - chequeTask.RoundSum - chequeTask.ResultSum;
			decimal? cashPaymentSum = chequeTask.CashPayment - changeSum;
			return new PaymentAmounts
			{
				Cash = cashPaymentSum,
				Electronic = electronicPaymentSum,
				AdvancePayment = chequeTask.PrepaymentSum,
				Credit = chequeTask.CreditSum,
				Provision = chequeTask.ConsiderationSum
			};
		}
	}
}
