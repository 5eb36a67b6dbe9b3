/*
 * Serializable customer receipt filled by CustomerReceiptConverter. ReceiptDataResponseModel
 * extends it for responses.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brarovo.Front.Api.CloudKassir.Api.Dtos
{
    public class CustomerReceipt
    {
        [JsonProperty("Items")]
        public List<ReceiptItem> Items { get; set; }

        [JsonProperty("TaxationSystem")]
        public int? TaxationSystem { get; set; }

        [JsonProperty("Amounts")]
        public PaymentAmounts Amounts { get; set; }

        [JsonProperty("CalculationPlace")]
        public string CalculationPlace { get; set; }

        [JsonProperty("Email")]
        public string Email { get; set; }

        [JsonProperty("Phone")]
        public string Phone { get; set; }

        [JsonProperty("CustomerInfo")]
        public string CustomerInfo { get; set; }

        [JsonProperty("CustomerInn")]
        public string CustomerInn { get; set; }

        /// <summary>
        /// Nullable. The converter always sends false.
        /// </summary>
        [JsonProperty("IsBso")]
        public bool? IsBso { get; set; }

        /// <summary>
        /// Left null by the converter, which keeps agent data at item level.
        /// </summary>
        [JsonProperty("AgentSign")]
        public int? AgentSign { get; set; }

        [JsonProperty("CashierName")]
        public string CashierName { get; set; }

        /// <summary>
        /// Not assigned by CustomerReceiptConverter, so it stays null unless set elsewhere.
        /// </summary>
        [JsonProperty("AdditionalReceiptInfos")]
        public List<string> AdditionalReceiptInfos { get; set; }

        [JsonProperty("AdditionalReceiptRequisite")]
        public string AdditionalReceiptRequisite { get; set; }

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

        /// <summary>
        /// Typed as object, so any value can be assigned. Newtonsoft serializes it by its runtime
        /// type. The same holds for OperationReceiptRequisite.
        /// </summary>
        [JsonProperty("UserRequisiteData")]
        public object UserRequisiteData { get; set; }

        [JsonProperty("OperationReceiptRequisite")]
        public object OperationReceiptRequisite { get; set; }

        [JsonProperty("IndustryRequisiteCollection")]
        public List<IndustryRequisite> IndustryRequisiteCollection { get; set; }
    }
}
