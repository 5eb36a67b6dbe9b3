/*
 * Serializable body of a correction receipt. CorrectionReceiptDataConverter fills it, and
 * CorrectionReceiptResponseModel also inherits from it.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brarovo.Front.Api.CloudKassir.Api.Dtos
{
    public class CorrectionReceiptData
    {
        [JsonProperty("OrganizationInn")]
        public string OrganizationInn { get; set; }

        /// <summary>
        /// Nullable, so when the converter sets no rate the value stays null.
        /// </summary>
        [JsonProperty("VatRate")]
        public decimal? VatRate { get; set; }

        /// <summary>
        /// Holds the integer code produced by ToApiTaxationSystem.
        /// </summary>
        [JsonProperty("TaxationSystem")]
        public int? TaxationSystem { get; set; }

        /// <summary>
        /// Holds a CorrectionReceiptType code: income, or income refund when the task is a refund.
        /// </summary>
        [JsonProperty("CorrectionReceiptType")]
        public int? CorrectionReceiptType { get; set; }

        /// <summary>
        /// The date and number of the document that justifies the correction.
        /// </summary>
        [JsonProperty("CauseCorrection")]
        public CauseCorrection CauseCorrection { get; set; }

        [JsonProperty("Amounts")]
        public PaymentAmounts Amounts { get; set; }

        [JsonProperty("Items")]
        public List<ReceiptItem> Items { get; set; }

        [JsonProperty("IndustryRequisites")]
        public List<IndustryRequisite> IndustryRequisites { get; set; }

        [JsonProperty("UserRequisiteData")]
        public UserRequisiteData UserRequisiteData { get; set; }

        [JsonProperty("OperationReceiptRequisite")]
        public OperationReceiptRequisite OperationReceiptRequisite { get; set; }

        [JsonProperty("CustomerInfo")]
        public string CustomerInfo { get; set; }

        [JsonProperty("CustomerInn")]
        public string CustomerInn { get; set; }

        [JsonProperty("CustomerBirthday")]
        public string CustomerBirthday { get; set; }

        [JsonProperty("CustomerStateCode")]
        public string CustomerStateCode { get; set; }

        [JsonProperty("CustomerDocType")]
        public string CustomerDocType { get; set; }

        [JsonProperty("CustomerDoc")]
        public string CustomerDoc { get; set; }

        [JsonProperty("CustomerPlace")]
        public string CustomerPlace { get; set; }

        [JsonProperty("CustomerContactAddress")]
        public string CustomerContactAddress { get; set; }

        [JsonProperty("CashierName")]
        public string CashierName { get; set; }

        [JsonProperty("CashierInn")]
        public string CashierInn { get; set; }

        [JsonProperty("PaymentPlace")]
        public string PaymentPlace { get; set; }

        [JsonProperty("PaymentAddress")]
        public string PaymentAddress { get; set; }

        /// <summary>
        /// Holds a CorrectionType code: OwnInitiative for SelfStated reasons, Warrant otherwise.
        /// </summary>
        [JsonProperty("CorrectionType")]
        public int? CorrectionType { get; set; }

        [JsonProperty("AdditionalReceiptRequisite")]
        public string AdditionalReceiptRequisite { get; set; }
    }
}
