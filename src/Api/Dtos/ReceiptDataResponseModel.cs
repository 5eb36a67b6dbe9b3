/*
 * A returned receipt: the customer receipt fields plus AdditionalData with fiscal details.
 */
using Newtonsoft.Json;

namespace Brarovo.Front.Api.CloudKassir.Api.Dtos
{
    public class ReceiptDataResponseModel : CustomerReceipt
    {
        [JsonProperty("AdditionalData")]
        public AdditionalDataResponseModel AdditionalData { get; set; }
    }
}
