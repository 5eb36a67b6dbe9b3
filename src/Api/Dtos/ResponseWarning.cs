/*
 * A warning entry: an id with an optional error code.
 */
using Newtonsoft.Json;

namespace Brarovo.Front.Api.CloudKassir.Api.Dtos
{
    public class ResponseWarning
    {
        [JsonProperty("Id")]
        public string Id { get; set; }

        [JsonProperty("ErrorCode")]
        public int? ErrorCode { get; set; }
    }
}
