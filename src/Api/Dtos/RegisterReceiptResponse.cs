using Newtonsoft.Json;

namespace Brarovo.Front.Api.CloudKassir.Api.Dtos
{
    /// <summary>
    /// Registration response with the result in Model.
    /// </summary>
    public class RegisterReceiptResponse : BaseResponse
    {
        [JsonProperty("Model")]
        public RegisterReceiptResponseModel Model { get; set; }
    }
}
