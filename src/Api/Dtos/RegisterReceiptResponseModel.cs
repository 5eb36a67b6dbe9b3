/*
 * Id of the registered receipt, plus an error code that is null when absent.
 */
using Newtonsoft.Json;

namespace Brarovo.Front.Api.CloudKassir.Api.Dtos
{
    public class RegisterReceiptResponseModel
    {
        [JsonProperty("Id")]
        public string Id { get; set; }

        [JsonProperty("ErrorCode")]
        public int? ErrorCode { get; set; }
    }
}
