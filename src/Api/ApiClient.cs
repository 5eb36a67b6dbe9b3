/*
 * Wraps the CloudKassir HTTP API. Each public method picks a relative path and the request and
 * response types, then hands off to CallAsync. CallAsync posts the JSON body with Basic
 * credentials, logs both the request and the response, and turns each kind of failure into a
 * DeviceException. One HttpClient is shared by every call for the object's lifetime and is
 * released by Dispose, so no call should run after Dispose.
 */
namespace Brarovo.Front.Api.CloudKassir.Api;

using Newtonsoft.Json;
using Brarovo.Front.Api.CloudKassir.Api.Dtos;
using Brarovo.Front.Api.CloudKassir.Resources;
using Brarovo.Front.Api.Exceptions;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

public class ApiClient : IDisposable {
    private readonly string baseUrl;
    private readonly string login;
    private readonly string password;

    /// <summary>
    /// Makes a second Dispose call do nothing instead of disposing the HttpClient again.
    /// </summary>
    private bool disposed;

    private readonly HttpClient httpClient = new();
    /// <summary>
    /// Omits null properties from request JSON. These settings are used only for serializing;
    /// responses are parsed with default settings.
    /// </summary>
    private readonly JsonSerializerSettings jsonSerializeSettings = new() { NullValueHandling = NullValueHandling.Ignore };

    public ApiClient(string baseUrl, string login, string password) {
        this.baseUrl = baseUrl.EndsWith("/") ? baseUrl : baseUrl + "/";
        this.login = login;
        this.password = password;
    }

    public void Dispose() {
        if (disposed)
            return;

        httpClient.Dispose();

        disposed = true;
    }

    public async Task<BaseResponse> Test() {
        const string relativePath = "test";

        // Null payload means the POST has no body and no Content-Type header, but the response's
        // Success flag is still checked.
        return await CallAsync<object, BaseResponse>(relativePath, HttpMethod.Post, payload: null, xRequestId: null);
    }

    public async Task<RegisterReceiptResponse> RegisterReceipt(RegisterReceiptRequest request, string xRequestId) {
        const string relativePath = "kkt/receipt";

        // Only this call sends an X-Request-ID, which CallAsync adds only when it is non-empty.
        return await CallAsync<RegisterReceiptRequest, RegisterReceiptResponse>(relativePath, HttpMethod.Post, request, xRequestId);
    }

    public async Task<ReceiptStatusResponse> GetReceiptStatus(GetReceiptRequest request) {
        const string relativePath = "kkt/receipt/status/get";

        return await CallAsync<GetReceiptRequest, ReceiptStatusResponse>(relativePath, HttpMethod.Post, request, null);
    }

    public async Task<ReceiptStatusResponse> GetCorrectionStatus(GetReceiptRequest request) {
        const string relativePath = "kkt/correction-receipt/status/get";

        return await CallAsync<GetReceiptRequest, ReceiptStatusResponse>(relativePath, HttpMethod.Post, request, null);
    }

    public async Task<ReceiptDataResponse> GetReceiptData(GetReceiptRequest request) {
        const string relativePath = "kkt/receipt/get";

        return await CallAsync<GetReceiptRequest, ReceiptDataResponse>(relativePath, HttpMethod.Post, request, null);
    }

    public async Task<CorrectionDataResponse> GetCorrectionData(GetReceiptRequest request) {
        const string relativePath = "kkt/correction-receipt/get";

        return await CallAsync<GetReceiptRequest, CorrectionDataResponse>(relativePath, HttpMethod.Post, request, null);
    }

    public async Task<ValidateMarkResponse> ValidateMark(ValidateMarkRequest request) {
        const string relativePath = "kkt/validate-mark-code";

        // With checkSuccess false, a response whose Success is false is returned rather than
        // thrown, so the caller has to inspect it.
        return await CallAsync<ValidateMarkRequest, ValidateMarkResponse>(relativePath, HttpMethod.Post, request, null, checkSuccess: false);
    }

    public async Task<RegisterReceiptResponse> CorrectionReceipt(CorrectionReceiptRequest request) {
        const string relativePath = "kkt/correction-receipt";

        return await CallAsync<CorrectionReceiptRequest, RegisterReceiptResponse>(relativePath, HttpMethod.Post, request, null);
    }

    /// <summary>
    /// Checks run in this order: send, read body, HTTP status, empty body, parse, null result, then
    /// the Success flag. Each failure throws a DeviceException, so callers get either a parsed
    /// response or an exception.
    /// </summary>
    protected async Task<TResponse> CallAsync<TRequest, TResponse>(string relativePath, HttpMethod httpMethod, TRequest payload, string xRequestId, bool checkSuccess = true)
        where TRequest : class
        where TResponse : BaseResponse {
        var url = baseUrl + relativePath;

        var httpRequestMessage = new HttpRequestMessage(httpMethod, url);

        // Stays empty when there is no payload, so the log line then shows an empty payload.
        string requestValue = string.Empty;
        if (payload != null) {
            requestValue = JsonConvert.SerializeObject(payload, jsonSerializeSettings);
            httpRequestMessage.Content = new StringContent(requestValue, Encoding.UTF8, "application/json");
        }

        // Basic authentication over UTF-8, so a login or password with Cyrillic letters is sent as
        // it is.
        var authorizationValue = Convert.ToBase64String(Encoding.UTF8.GetBytes(login + ":" + password));
        httpRequestMessage.Headers.Add("Authorization", "Basic " + authorizationValue);

        if (!string.IsNullOrEmpty(xRequestId))
            httpRequestMessage.Headers.Add("X-Request-ID", xRequestId);

        PluginContext.Log.Info($"Request: {url}, payload: {requestValue}");

        HttpResponseMessage response;
        try {
            response = await httpClient.SendAsync(httpRequestMessage);
        } catch (Exception ex) {
            // Unwraps one level of InnerException so the error text carries the underlying cause
            // instead of the wrapper's message.
            if (ex.InnerException != null)
                ex = ex.InnerException;
            PluginContext.Log.Error($"Failed to send request: {ex.Message}");
            throw new DeviceException(CloudKassirResources.ErrorSendRequestFormat, ex.Message);
        }

        string responseValue;
        try {
            responseValue = await response.Content.ReadAsStringAsync();
            PluginContext.Log.Info($"Response: {responseValue}");
        } catch (Exception ex) {
            PluginContext.Log.Warn($"Failed to read response content: {ex.Message}");
            throw new DeviceException(CloudKassirResources.ErrorSendRequestFormat, ex.Message);
        }

        // The status is checked only after the body is read and logged, so error responses still
        // appear in the log. The exception carries only the code and reason phrase, not the body.
        if (!response.IsSuccessStatusCode)
            throw new DeviceException(CloudKassirResources.HttpErrorFormat, (int)response.StatusCode, response.ReasonPhrase);

        if (string.IsNullOrEmpty(responseValue)) {
            PluginContext.Log.Warn("Response data is empty");
            throw new DeviceException(CloudKassirResources.ErrorEmptyResponse);
        }

        TResponse result;
        try {
            result = JsonConvert.DeserializeObject<TResponse>(responseValue);
        } catch (Exception ex) {
            PluginContext.Log.Warn($"Failed to parse response data: {ex.Message}");
            throw new DeviceException(CloudKassirResources.ErrorServerDataFormat);
        }

        // A body of the JSON literal null deserializes to null without throwing, so it is caught
        // here.
        if (result == null) {
            PluginContext.Log.Warn("Failed to parse response data: empty response");
            throw new DeviceException(CloudKassirResources.ErrorServerDataFormat);
        }

        // The server's Message becomes the exception text as it stands.
        if (checkSuccess && !result.Success) {
            PluginContext.Log.Warn($"Operation could not be completed on server: {result.Message}");
            throw new DeviceException(result.Message);
        }

        return result;
    }
}
