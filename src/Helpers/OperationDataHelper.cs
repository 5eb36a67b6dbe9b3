/*
 * Copies outcomes from status and receipt-data responses into an OperationData record, setting its
 * final status, error text and fiscal document details.
 */
namespace Brarovo.Front.Api.CloudKassir.Helpers;

using Brarovo.Front.Api.CloudKassir.Api.Dtos;

public static class OperationDataHelper {
    public static void CopyErrorFrom(this OperationData operationData, ReceiptStatusResponse statusResponse) {
        // Only an operation still in ServerProcessing is failed by an Error or NotFound status.
        // Other statuses, and operations that have already completed, are left untouched.
        if (statusResponse.Model is ModelStatus.Error or ModelStatus.NotFound && operationData.Status == OperationStatus.ServerProcessing) {
            operationData.Status = OperationStatus.CompletedWithFailure;
            operationData.ErrorMessage = statusResponse.Message;
            operationData.ServerOperationId = null; // skip after restart
        }
    }

    public static void CopyFrom(this OperationData operationData, ReceiptDataResponse response) {
        // On failure, only the status and message change and any earlier fiscal fields stay as
        // they were. On success with a null Model or AdditionalData, the status still becomes
        // success but no fiscal data is copied.
        if (response.Success) {
            operationData.Status = OperationStatus.CompletedWithSuccess;

            var additionalData = response.Model?.AdditionalData;
            if (additionalData != null) {
                operationData.Session = additionalData.SessionNumber;
                operationData.DocumentSign = additionalData.FiscalSign;
                operationData.FnDocumentNumber = additionalData.DocumentNumber;
                operationData.DocumentDateTime = additionalData.DateTime;
                operationData.FnSerialNumber = additionalData.FiscalNumber;
            }
        } else {
            operationData.Status = OperationStatus.CompletedWithFailure;
            operationData.ErrorMessage = response.Message;
        }
    }
}
