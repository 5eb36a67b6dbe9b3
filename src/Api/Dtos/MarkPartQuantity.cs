/*
 * Quantity as an integer fraction, for example Numerator 1 and Denominator 2 for a half.
 */
using Newtonsoft.Json;

namespace Brarovo.Front.Api.CloudKassir.Api.Dtos
{
    public class MarkPartQuantity
    {
        [JsonProperty("Numerator")]
        public int Numerator { get; set; }

        [JsonProperty("Denominator")]
        public int Denominator { get; set; }
    }
}
