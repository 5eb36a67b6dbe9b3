/*
 * Holds the fiscal details returned with a receipt, each bound to the JSON key of the same name.
 */
using Newtonsoft.Json;

namespace Brarovo.Front.Api.CloudKassir.Api.Dtos
{
    public class AdditionalDataResponseModel
    {
        [JsonProperty("Id")]
        public string Id { get; set; }

        [JsonProperty("AccountId")]
        public string AccountId { get; set; }

        [JsonProperty("Amount")]
        public decimal Amount { get; set; }

        [JsonProperty("CalculationPlace")]
        public string CalculationPlace { get; set; }

        [JsonProperty("CashierName")]
        public string CashierName { get; set; }

        /// <summary>
        /// Kept as the raw string received. No date parsing happens on deserialization.
        /// </summary>
        [JsonProperty("DateTime")]
        public string DateTime { get; set; }

        [JsonProperty("DeviceNumber")]
        public string DeviceNumber { get; set; }

        /// <summary>
        /// Nullable, so a missing or null value in the response stays null instead of becoming 0.
        /// </summary>
        [JsonProperty("DocumentNumber")]
        public int? DocumentNumber { get; set; }

        [JsonProperty("FiscalNumber")]
        public string FiscalNumber { get; set; }

        [JsonProperty("FiscalSign")]
        public string FiscalSign { get; set; }

        [JsonProperty("InvoiceId")]
        public string InvoiceId { get; set; }

        [JsonProperty("Ofd")]
        public string Ofd { get; set; }

        [JsonProperty("OfdReceiptUrl")]
        public string OfdReceiptUrl { get; set; }

        [JsonProperty("OrganizationInn")]
        public string OrganizationInn { get; set; }

        [JsonProperty("QrCodeUrl")]
        public string QrCodeUrl { get; set; }

        [JsonProperty("RegNumber")]
        public string RegNumber { get; set; }

        [JsonProperty("SenderEmail")]
        public string SenderEmail { get; set; }

        /// <summary>
        /// A string here, while CorrectionReceiptResponseModel declares SessionCheckNumber as int?.
        /// Code reading both must convert.
        /// </summary>
        [JsonProperty("SessionCheckNumber")]
        public string SessionCheckNumber { get; set; }

        [JsonProperty("SessionNumber")]
        public int? SessionNumber { get; set; }

        [JsonProperty("SettlePlace")]
        public string SettlePlace { get; set; }

        /// <summary>
        /// Nullable for the same reason as DocumentNumber. Amount above is a plain decimal, so a
        /// missing Amount reads as 0.
        /// </summary>
        [JsonProperty("TransactionId")]
        public int? TransactionId { get; set; }

        [JsonProperty("Type")]
        public string Type { get; set; }
    }
}
