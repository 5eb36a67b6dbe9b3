/*
 * Splits a receipt's total across payment kinds. Every amount is nullable, so a kind that is not
 * used can stay null.
 */
using Newtonsoft.Json;

namespace Brarovo.Front.Api.CloudKassir.Api.Dtos
{
    public class PaymentAmounts
    {
        [JsonProperty("Cash")]
        public decimal? Cash { get; set; }

        [JsonProperty("Electronic")]
        public decimal? Electronic { get; set; }

        [JsonProperty("AdvancePayment")]
        public decimal? AdvancePayment { get; set; }

        [JsonProperty("Credit")]
        public decimal? Credit { get; set; }

        [JsonProperty("Provision")]
        public decimal? Provision { get; set; }
    }
}
