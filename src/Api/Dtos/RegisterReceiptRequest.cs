/*
 * Request to register a customer receipt. It pairs the organization INN and a type string with the
 * receipt, an invoice id and an account id.
 */
using Newtonsoft.Json;

namespace Brarovo.Front.Api.CloudKassir.Api.Dtos
{
    public class RegisterReceiptRequest
    {
        [JsonProperty("Inn")]
        public string Inn { get; set; }

        [JsonProperty("Type")]
        public string Type { get; set; }

        [JsonProperty("CustomerReceipt")]
        public CustomerReceipt CustomerReceipt { get; set; }

        [JsonProperty("InvoiceId")]
        public string InvoiceId { get; set; }

        [JsonProperty("AccountId")]
        public string AccountId { get; set; }
    }
}
