/*
 * Name, INN and phone of a purveyor.
 */
using Newtonsoft.Json;

namespace Brarovo.Front.Api.CloudKassir.Api.Dtos
{
    public class PurveyorData
    {
        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("Inn")]
        public string Inn { get; set; }

        [JsonProperty("Phone")]
        public string Phone { get; set; }
    }
}
