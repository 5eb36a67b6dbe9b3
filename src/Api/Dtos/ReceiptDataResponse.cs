/*
 * Response to a receipt lookup, with the receipt in Model.
 */
using Newtonsoft.Json;

namespace Brarovo.Front.Api.CloudKassir.Api.Dtos
{
    public class ReceiptDataResponse : BaseResponse
    {
        [JsonProperty("Model")]
        public ReceiptDataResponseModel Model { get; set; }
    }
}
