/*
 * Industry requisite entry: a code, a document date and number, and a value. Receipts, items and
 * mark validation responses all use it.
 */
using Newtonsoft.Json;

namespace Brarovo.Front.Api.CloudKassir.Api.Dtos
{
    public class IndustryRequisite
    {
        [JsonProperty("Code")]
        public string Code { get; set; }

        [JsonProperty("DocumentDate")]
        public string DocumentDate { get; set; }

        [JsonProperty("DocumentNumber")]
        public string DocumentNumber { get; set; }

        [JsonProperty("RequisiteValue")]
        public string RequisiteValue { get; set; }
    }
}
