/*
 * Holds the state of one fiscal operation: client and server ids, status, error text and fiscal
 * document details. JsonProperty fixes the camelCase keys used when it is serialized, so renaming
 * a property keeps stored data readable.
 */
namespace Brarovo.Front.Api.CloudKassir;

using Newtonsoft.Json;

public class OperationData {
    [JsonProperty("clientId")]
    public string ClientId { get; set; }

    [JsonProperty("serverOperationId")]
    public string ServerOperationId { get; set; }

    [JsonProperty("status")]
    public OperationStatus Status { get; set; }

    [JsonProperty("errorMessage")]
    public string ErrorMessage { get; set; }

    [JsonProperty("session")]
    public int? Session { get; set; }

    [JsonProperty("serialNumber")]
    public string SerialNumber { get; set; }

    [JsonProperty("fnDocumentNumber")]
    public int? FnDocumentNumber { get; set; }

    [JsonProperty("documentDateTime")]
    public string DocumentDateTime { get; set; }

    [JsonProperty("documentSign")]
    public string DocumentSign { get; set; }

    [JsonProperty("fnSerialNumber")]
    public string FnSerialNumber { get; set; }
}
