/*
 * Request that checks a mark code for an organization, given the INN and the code.
 */
using Newtonsoft.Json;

namespace Brarovo.Front.Api.CloudKassir.Api.Dtos
{
    public class ValidateMarkRequest
    {
        [JsonProperty("Inn")]
        public string Inn { get; set; }

        [JsonProperty("MarkCode")]
        public string MarkCode { get; set; }

        public ValidateMarkRequest(string inn, string markCode)
        {
            Inn = inn;
            MarkCode = markCode;
        }
    }
}
