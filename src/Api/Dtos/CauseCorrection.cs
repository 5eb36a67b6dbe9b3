/*
 * Identifies the document being corrected by a date and a number, both kept as strings.
 */
using Newtonsoft.Json;

namespace Brarovo.Front.Api.CloudKassir.Api.Dtos
{
    public class CauseCorrection
    {
        [JsonProperty("CorrectionDate")]
        public string CorrectionDate { get; set; }

        [JsonProperty("CorrectionNumber")]
        public string CorrectionNumber { get; set; }

        /// <summary>
        /// This is the only constructor, so Newtonsoft fills the object through it by matching
        /// parameter names to JSON keys.
        /// </summary>
        public CauseCorrection(string correctionDate, string correctionNumber)
        {
            CorrectionDate = correctionDate;
            CorrectionNumber = correctionNumber;
        }
    }
}
