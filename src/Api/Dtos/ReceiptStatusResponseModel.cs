/*
 * Same shape as ReceiptStatusResponse: BaseResponse plus a string Model.
 */
using Newtonsoft.Json;

namespace Brarovo.Front.Api.CloudKassir.Api.Dtos
{
    public class ReceiptStatusResponseModel : BaseResponse
    {
        [JsonProperty("Model")]
        public string Model { get; set; }
    }
}
