/*
 * A user requisite as a key and value pair, set through the constructor.
 */
using Newtonsoft.Json;

namespace Brarovo.Front.Api.CloudKassir.Api.Dtos
{
    public class UserRequisiteData
    {
        [JsonProperty("RequisiteKey")]
        public string RequisiteKey { get; set; }

        [JsonProperty("RequisiteValue")]
        public string RequisiteValue { get; set; }

        /// <summary>
        /// The only constructor, so Newtonsoft deserializes through it by parameter name.
        /// </summary>
        public UserRequisiteData(string requisiteKey, string requisiteValue)
        {
            RequisiteKey = requisiteKey;
            RequisiteValue = requisiteValue;
        }
    }
}
