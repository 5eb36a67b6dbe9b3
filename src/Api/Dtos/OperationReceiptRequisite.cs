/*
 * Operation requisite of a receipt: an integer identifier, a date kept as a string, and free text
 * data. All three are set through the constructor.
 */
using Newtonsoft.Json;

namespace Brarovo.Front.Api.CloudKassir.Api.Dtos
{
    public class OperationReceiptRequisite
    {
        [JsonProperty("OperationIdentifier")]
        public int OperationIdentifier { get; set; }

        [JsonProperty("OperationDate")]
        public string OperationDate { get; set; }

        [JsonProperty("OperationData")]
        public string OperationData { get; set; }

        /// <summary>
        /// The only constructor, so Newtonsoft deserializes through it by parameter name.
        /// </summary>
        public OperationReceiptRequisite(int operationIdentifier, string operationDate, string operationData)
        {
            OperationIdentifier = operationIdentifier;
            OperationDate = operationDate;
            OperationData = operationData;
        }
    }
}
