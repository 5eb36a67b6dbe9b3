/*
 * Mark check result. IsValid is null when absent, and an industry requisite can come with it.
 */
using Newtonsoft.Json;

namespace Brarovo.Front.Api.CloudKassir.Api.Dtos
{
    public class ValidateMarkResponse : BaseResponse
    {
        [JsonProperty("IsValid")]
        public bool? IsValid { get; set; }

        [JsonProperty("IndustryRequisite")]
        public IndustryRequisite IndustryRequisite { get; set; }
    }
}
