/*
 * Response to a correction receipt request, with the receipt echoed back in Model.
 */
using Newtonsoft.Json;

namespace Brarovo.Front.Api.CloudKassir.Api.Dtos
{
    public class CorrectionDataResponse : BaseResponse
    {
        [JsonProperty("Model")]
        public CorrectionReceiptResponseModel Model { get; set; }
    }
}
