/*
 * Status response whose Model is a plain string.
 */
using Newtonsoft.Json;

namespace Brarovo.Front.Api.CloudKassir.Api.Dtos
{
    public class ReceiptStatusResponse : BaseResponse
    {
        [JsonProperty("Model")]
        public string Model { get; set; }
    }
}
