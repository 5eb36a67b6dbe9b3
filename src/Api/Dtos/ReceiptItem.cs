/*
 * Serializable receipt line. The CustomerReceipt and CorrectionReceiptData lists hold it.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brarovo.Front.Api.CloudKassir.Api.Dtos
{
    public class ReceiptItem
    {
        [JsonProperty("Label")]
        public string Label { get; set; }

        /// <summary>
        /// Price, Quantity and Amount are non-nullable decimals, so they are always serialized. A
        /// missing value reads as 0.
        /// </summary>
        [JsonProperty("Price")]
        public decimal Price { get; set; }

        [JsonProperty("Quantity")]
        public decimal Quantity { get; set; }

        /// <summary>
        /// Nullable, so an item can carry no VAT code.
        /// </summary>
        [JsonProperty("Vat")]
        public decimal? Vat { get; set; }

        [JsonProperty("Amount")]
        public decimal Amount { get; set; }

        /// <summary>
        /// Method and Object are nullable integer codes.
        /// </summary>
        [JsonProperty("Method")]
        public int? Method { get; set; }

        [JsonProperty("Object")]
        public int? Object { get; set; }

        [JsonProperty("MeasurementUnit")]
        public string MeasurementUnit { get; set; }

        [JsonProperty("Excise")]
        public decimal? Excise { get; set; }

        [JsonProperty("CountryOriginCode")]
        public string CountryOriginCode { get; set; }

        [JsonProperty("CustomsDeclarationNumber")]
        public string CustomsDeclarationNumber { get; set; }

        [JsonProperty("AgentSign")]
        public int? AgentSign { get; set; }

        /// <summary>
        /// AgentData, PurveyorData, ProductCodeData and MarkPartQuantity are typed as object.
        /// Instances such as PurveyorData or MarkPartQuantity can be assigned, and Newtonsoft
        /// serializes them by runtime type.
        /// </summary>
        [JsonProperty("AgentData")]
        public object AgentData { get; set; }

        [JsonProperty("PurveyorData")]
        public object PurveyorData { get; set; }

        [JsonProperty("AdditionalPositionInfo")]
        public string AdditionalPositionInfo { get; set; }

        [JsonProperty("SaleObjectData")]
        public string SaleObjectData { get; set; }

        [JsonProperty("IndustryRequisiteCollection")]
        public List<IndustryRequisite> IndustryRequisiteCollection { get; set; }

        [JsonProperty("ProductCodeData")]
        public object ProductCodeData { get; set; }

        [JsonProperty("MarkPartQuantity")]
        public object MarkPartQuantity { get; set; }

        [JsonProperty("RawMarkCode")]
        public string RawMarkCode { get; set; }

        [JsonProperty("GroupSeparator")]
        public string GroupSeparator { get; set; }

        [JsonProperty("UnitCode")]
        public int? UnitCode { get; set; }
    }
}
