/*
 * Outer request object that carries the correction receipt data under a single JSON key.
 */
using Newtonsoft.Json;

namespace Brarovo.Front.Api.CloudKassir.Api.Dtos
{
    public class CorrectionReceiptRequest
    {
        [JsonProperty("CorrectionReceiptData")]
        public CorrectionReceiptData CorrectionReceiptData { get; set; }

        /// <summary>
        /// Holds the data reference as given; the constructor does no copying or validation.
        /// </summary>
        public CorrectionReceiptRequest(CorrectionReceiptData correctionReceiptData)
        {
            CorrectionReceiptData = correctionReceiptData;
        }
    }
}
