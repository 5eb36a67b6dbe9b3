/*
 * Request body that identifies a receipt by its Id.
 */
using Newtonsoft.Json;

namespace Brarovo.Front.Api.CloudKassir.Api.Dtos
{
    public class GetReceiptRequest
    {
        [JsonProperty("Id")]
        public string Id { get; set; }

        public GetReceiptRequest(string id)
        {
            Id = id;
        }
    }
}
