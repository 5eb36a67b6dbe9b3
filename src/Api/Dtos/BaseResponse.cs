/*
 * Holds the envelope fields shared by the response DTOs that derive from it. Subclasses add their
 * own payload, most as a Model property.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brarovo.Front.Api.CloudKassir.Api.Dtos
{
    public class BaseResponse
    {
        [JsonProperty("Success")]
        public bool Success { get; set; }

        /// <summary>
        /// Null when the response carries no Warnings key, so iterate it only after a null check.
        /// </summary>
        [JsonProperty("Warnings")]
        public List<ResponseWarning> Warnings { get; set; }

        [JsonProperty("InnerResult")]
        public string InnerResult { get; set; }

        [JsonProperty("Message")]
        public string Message { get; set; }
    }
}
