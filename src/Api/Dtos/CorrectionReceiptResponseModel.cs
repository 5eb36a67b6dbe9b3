/*
 * Correction receipt as returned by the service: the sent fields plus fiscal registration results.
 */
using Newtonsoft.Json;

namespace Brarovo.Front.Api.CloudKassir.Api.Dtos
{
    public class CorrectionReceiptResponseModel : CorrectionReceiptData
    {
        [JsonProperty("DeviceNumber")]
        public string DeviceNumber { get; set; }

        [JsonProperty("DocumentNumber")]
        public int? DocumentNumber { get; set; }

        [JsonProperty("FiscalNumber")]
        public string FiscalNumber { get; set; }

        [JsonProperty("FiscalSign")]
        public string FiscalSign { get; set; }

        /// <summary>
        /// An int? here, unlike the string SessionCheckNumber in AdditionalDataResponseModel.
        /// </summary>
        [JsonProperty("SessionCheckNumber")]
        public int? SessionCheckNumber { get; set; }

        [JsonProperty("SessionNumber")]
        public int? SessionNumber { get; set; }
    }
}
