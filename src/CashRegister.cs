/*
 * Implements a fiscal cash register device that sends receipts to a remote HTTP API through
 * ApiClient instead of driving local hardware. Start builds the client from the current settings
 * and tests the connection. Stop disposes the client and clears it, and Setup stops the device,
 * swaps the settings and restarts it when needed, so each method that uses the API first checks
 * that a client exists. DoCheque stores its progress as JSON in the operation context. A repeated
 * call for the same operation can then resume polling, return the stored result, or reuse the
 * earlier client id rather than starting from scratch. Many other register commands return an
 * empty success result or throw DeviceException as unsupported.
 */
using Newtonsoft.Json;
using Brarovo.Front.Api.CloudKassir.Api;
using Brarovo.Front.Api.CloudKassir.Api.Converters;
using Brarovo.Front.Api.CloudKassir.Api.Dtos;
using Brarovo.Front.Api.CloudKassir.Helpers;
using Brarovo.Front.Api.CloudKassir.Resources;
using Brarovo.Front.Api.Data.Device;
using Brarovo.Front.Api.Data.Device.Results;
using Brarovo.Front.Api.Data.Device.Settings;
using Brarovo.Front.Api.Data.Device.Tasks;
using Brarovo.Front.Api.Data.Security;
using Brarovo.Front.Api.Devices;
using Brarovo.Front.Api.Exceptions;
using Brarovo.Front.Api.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Brarovo.Front.Api.CloudKassir
{
    /// <summary>
    /// One instance exists per device id and is created by the factory. It holds at most one
    /// ApiClient, and that field is null whenever the device is stopped.
    /// </summary>
    internal sealed class CashRegister : IFfdCashRegister
    {
        /// <summary>
        /// Идентификатор устройства (должен определяться при создании объекта и не быть изменяемым).
        /// </summary>
        public Guid DeviceId { get; }

        /// <summary>
        /// Название драйвера в справочнике устройств.
        /// </summary>
        public string DeviceName { get; }

        /// <summary>
        /// state and statusMessage are changed together only through SetState, and GetDeviceInfo
        /// reports them.
        /// </summary>
        private State state = State.Stopped;
        private string statusMessage = string.Empty;
        /// <summary>
        /// This wraps the host's CashRegisterSettings and is replaced by Setup. Start reads the URL
        /// and credentials from it, and the request converters also read it, so new connection
        /// values take effect only when Start builds a new ApiClient.
        /// </summary>
        private CloudKassirSettings settings;
        private bool isFfd105Version = false;

        /// <summary>
        /// This is the upper bound for each polling loop in WaitReceipt and WaitCorrectionTask.
        /// With a one-second delay between queries, it allows about five status queries before the
        /// loop stops.
        /// </summary>
        private readonly TimeSpan registerReceiptTimeout = TimeSpan.FromSeconds(5);
        private readonly string supportedDataVersion = "1";

        private ApiClient apiClient;

        /// <summary>
        /// GetCashRegisterDriverParameters returns this single static instance to every device.
        /// Every printing capability is reported as off, and all three font widths are 42
        /// characters.
        /// </summary>
        private static readonly CashRegisterDriverParameters defaultCashRegisterDriverParameters = new CashRegisterDriverParameters
        {
            CanPrintBarcode = false,
            CanPrintImage = false,
            CanPrintLogo = false,
            CanPrintQRCode = false,
            CanPrintText = false,
            CanUseFontSizes = false,
            Dpi = null,
            Font0Width = 42,
            Font1Width = 42,
            Font2Width = 42,
            IsCustomDuplicateCheckSupported = true,
        };

        public CashRegister(Guid deviceId, CashRegisterSettings settings)
        {
            // The state is set to Stopped with an empty message before validation, so
            // GetDeviceInfo falls back to the localized stopped text.
            SetState(State.Stopped);
            if (settings == null)
            {
                throw new ArgumentNullException(nameof(settings));
            }
            this.DeviceId = deviceId;
            // The settings are wrapped once here and Setup replaces the wrapper, while DeviceId
            // stays fixed for the life of the object.
            this.settings = new CloudKassirSettings(settings);
        }

        /// <summary>
        /// Получение информации о состоянии устройства.
        /// </summary>
        public DeviceInfo GetDeviceInfo()
        {
            string comment;
            // For the three handled states, a non-blank status message overrides the localized
            // default text. Any other state, such as Stopping, yields an empty comment.
            switch (state)
            {
                case State.Started:
                    comment = !string.IsNullOrWhiteSpace(statusMessage)
                        ? statusMessage
                        : CloudKassirResources.DeviceStartedState;
                    break;
                case State.Stopped:
                    comment = !string.IsNullOrWhiteSpace(statusMessage)
                        ? statusMessage
                        : CloudKassirResources.DeviceStoppedState;
                    break;
                case State.Starting:
                    comment = !string.IsNullOrWhiteSpace(statusMessage)
                        ? statusMessage
                        : CloudKassirResources.DeviceStartingState;
                    break;
                default:
                    comment = string.Empty;
                    break;
            }

            // Settings come from the current wrapper, so after Setup this reflects the newest
            // settings even when the device was not restarted.
            return new DeviceInfo
            {
                State = state,
                Comment = comment,
                Settings = settings.CashRegisterSettings,
            };
        }

        /// <summary>
        /// Метод вызывается при запуске устройства.
        /// </summary>
        public void Start()
        {
            PluginContext.Log.Info("Start");
            // Starting is set before contacting the API, so GetDeviceInfo can show it while the
            // blocking Test call runs.
            SetState(State.Starting);
            try
            {
                // The async Test call is waited on synchronously, so Start blocks the calling
                // thread until the connection check succeeds or throws.
                apiClient = new ApiClient(settings.ApiBaseUrl.Value, settings.Login.Value, settings.Password.Value);
                apiClient.Test().GetAwaiter().GetResult();
            }
            catch (Exception ex)
            {
                PluginContext.Log.Error("Failed to start with error " + ex.Message);
                // Stop disposes the half-built client and sets it to null, so later calls fail
                // CheckDeviceStarted instead of using an untested client. The error text is passed
                // on as a DeviceException, but the status message is reset by Stop.
                Stop();
                throw new DeviceException(ex.Message);
            }

            SetState(State.Started);
            PluginContext.Log.Info("Start - Ok");
        }

        /// <summary>
        /// Метод вызывается при остановке устройства.
        /// </summary>
        public void Stop()
        {
            PluginContext.Log.Info("Stop");
            SetState(State.Stopping);
            try
            {
                // The null-conditional call lets Stop run when the device was never started.
                apiClient?.Dispose();
            }
            catch (Exception)
            {
                // ignore the exception for close tcp-connection.
            }

            // The field is cleared even when Dispose threw, and CheckDeviceStarted relies on this
            // to reject calls while the device is stopped.
            this.apiClient = null;
            SetState(State.Stopped);
            PluginContext.Log.Info("Stop OK");
        }

        /// <summary>
        /// Настройки, которые будет использовать директива.
        /// </summary>
        /// <param name="newSettings">Настройки.</param>
        public void Setup(DeviceSettings newSettings)
        {
            if (newSettings == null)
            {
                throw new ArgumentNullException(nameof(newSettings));
            }
            PluginContext.Log.Info("Setup");
            // This is captured before Stop, which sets the state to Stopped. A running device is
            // therefore restarted with the new settings even when Autorun is off.
            var shouldStart = newSettings.Autorun || state == State.Started;
            Stop();

            // This is a direct cast, so a DeviceSettings of another type throws
            // InvalidCastException after the device has already been stopped.
            CashRegisterSettings cashRegisterSettings = (CashRegisterSettings)newSettings;
            settings = new CloudKassirSettings(cashRegisterSettings);

            if (shouldStart)
            {
                // If Start throws, the device stays stopped, but the new settings are already
                // stored.
                Start();
            }
            PluginContext.Log.Info("Setup OK");
        }

        /// <summary>
        /// Удаление устройства.
        /// </summary>
        public void RemoveDevice()
        {
            Stop();
        }

        /// <summary>
        /// Создание и печать чека.
        /// Если это продажа или возврат.
        /// Может не выполняется в потоке GUI.
        /// </summary>
        public CashRegisterResult DoCheque(ChequeTask chequeTask, IViewManager viewManager, IOperationDataContext context, IOperationService operationService)
        {
            PluginContext.Log.Info("DoCheque");

            // This throws InvalidOperationException when no client exists, before any context data
            // is read.
            CheckDeviceStarted();

            // This returns the stored progress for this operation, or a blank OperationData with
            // no ClientId on the first call.
            var contextData = GetOperationData(context);

            // In the resume case, an earlier call got a server id but did not finish. Polling
            // again first lets WaitReceipt copy the final receipt data into contextData before the
            // status is checked.
            if (contextData != null &&
                contextData.Status == OperationStatus.ServerProcessing &&
                contextData.ServerOperationId != null)
            {
                WaitReceipt(context, contextData, registerReceiptTimeout).GetAwaiter().GetResult();
            }

            // The receipt is already registered, so the stored fiscal data is returned without any
            // new API request.
            if (contextData != null && contextData.Status == OperationStatus.CompletedWithSuccess)
            {
                return BuildSuccessResult(contextData);
            }

            // A fresh ClientId is issued on the first attempt or after a recorded failure.
            // Otherwise, for example when the stored status is still RequestSending, the earlier
            // ClientId is sent again with the new request.
            if (contextData.ClientId == null || contextData.Status == OperationStatus.CompletedWithFailure)
            {
                contextData = CreateNewOperationData();
                // The new ClientId is saved before the network call, so it is kept in the context
                // even if the request throws.
                SetOperationData(context, contextData);
            }

            try
            {
                var receiptRequest = RegisterReceiptRequestConverter.ToRegisterReceiptApiRequest(chequeTask, settings);
                // A null Model leaves serverOperationId null. WaitReceipt then throws
                // InvalidOperationException below, and the stored status stays ServerProcessing.
                string serverOperationId = apiClient.RegisterReceipt(receiptRequest, contextData.ClientId).GetAwaiter().GetResult().Model?.Id;

                contextData.ServerOperationId = serverOperationId;
                // ServerProcessing together with a server id is the combination that the resume
                // check at the top of this method looks for on a repeated call.
                contextData.Status = OperationStatus.ServerProcessing;
                SetOperationData(context, contextData);
            }
            catch (Exception)
            {
                // Any failure while building or sending the request marks the operation as failed,
                // so the next call starts over with a new ClientId.
                SetCompletedWithFailureStatus(context, contextData);
                throw;
            }

            PluginContext.Log.Info("DoCheque - Waiting result");
            // Exceptions thrown while polling propagate without changing the stored status, so a
            // retry resumes waiting on the same server id.
            WaitReceipt(context, contextData, registerReceiptTimeout).GetAwaiter().GetResult();
            // The context is saved again so that the stored data matches what is returned or
            // thrown next.
            SetOperationData(context, contextData);
            // Only the two completed statuses produce an outcome here, a result or a
            // DeviceException. Any other status left after polling gives
            // InvalidOperationException.
            var model = BuildResultOrThrow(contextData);
            PluginContext.Log.Info("DoCheque - Ok");

            return model;
        }

        /// <summary>
        /// Получение данных о фискальном регистраторе.
        /// </summary>
        public CashRegisterResult GetCashRegisterData()
        {
            // К сожалению, этот метод вызывается даже тогда, когда он не указан в списке поддерживаемых
            return BuildSuccessResult();
        }

        /// <summary>
        /// Печать Z-отчета на фискальном регистраторе.
        /// Может не выполняется в потоке GUI.
        /// </summary>
        public CashRegisterResult DoZReport(ICafeSession cafeSession, ZReportTask task, IUser cashier, IViewManager viewManager)
        {
            // This reports success without contacting the API, and the result carries no fiscal
            // fields.
            return BuildSuccessResult();
        }

        /// <summary>
        /// Получить статус фискального регистратора.
        /// </summary>
        public CashRegisterStatus GetCashRegisterStatus(GetCashRegisterStatusTask task)
        {
            // This status object is built without any API request.
            return new CashRegisterStatus();
        }

        /// <summary>
        /// Печать X-отчета на фискальном регистраторе.
        /// Может не выполняется в потоке GUI.
        /// </summary>
        public CashRegisterResult DoXReport(XReportTask task, IUser cashier, IViewManager viewManager)
        {
            return BuildSuccessResult();
        }

        /// <summary>
        /// Выполнение команд по печати текста на фискальном регистраторе.
        /// </summary>
        public CashRegisterResult PrintText(PrintTextTask task, IUser cashier)
        {
            return BuildSuccessResult();
        }

        /// <summary>
        /// Печать команды открытия смены на фискальном регистраторе.
        /// Может не выполняется в потоке GUI.
        /// </summary>
        public CashRegisterResult DoOpenSession(OpenSessionTask task, IUser cashier, IViewManager viewManager)
        {
            return BuildSuccessResult();
        }

        /// <summary>
        /// Печать чека внесения.
        /// Может не выполняется в потоке GUI.
        /// </summary>
        public CashRegisterResult DoPayIn(PayInTask task, IUser cashier, IViewManager viewManager)
        {
            throw new DeviceException(CloudKassirResources.ErrorPayInOutNotSupported);
        }

        /// <summary>
        /// Печать чека расхода.
        /// Может не выполняется в потоке GUI.
        /// </summary>
        public CashRegisterResult DoPayOut(PayOutTask task, IUser cashier, IViewManager viewManager)
        {
            throw new DeviceException(CloudKassirResources.ErrorPayInOutNotSupported);
        }

        /// <summary>
        /// Открытие денежного ящика.
        /// </summary>
        public void OpenDrawer(IUser cashier, IViewManager viewManager)
        {
        }

        /// <summary>
        /// Получить информацию о состоянии денежного ящика.
        /// </summary>
        public bool IsDrawerOpened()
        {
            // No drawer state is tracked, so the drawer is always reported as open.
            return true;
        }

        /// <summary>
        /// Получить информацию о возможностях драйвера и устройства.
        /// </summary>
        public QueryInfoResult GetQueryInfo()
        {
            // This returns the same static payment and tax lists that the factory puts into the
            // default settings, together with an empty command list.
            return new QueryInfoResult
            {
                CapQueryElectronicJournalByLastSession = false,
                PaymentTypesInfo = PaymentTypes,
                TaxesInfo = TaxItems,
                SupportedCommands = new List<SupportedCommand>()
            };
        }

        /// <summary>
        /// Выполнение команд.
        /// </summary>
        public DirectIoResult DirectIo(DirectIoTask task, IUser cashier)
        {
            throw new DeviceException(CloudKassirResources.ErrorOperationNotSupported);
        }

        /// <summary>
        /// Печать счета.
        /// </summary>
        public CashRegisterResult DoBillCheque(BillTask billTask, IViewManager viewManager)
        {
            throw new DeviceException(CloudKassirResources.ErrorOperationNotSupported);
        }

        /// <summary>
        /// Бездействие покупателя.
        /// </summary>
        public void CustomerDisplayIdle(TimeSpan timeToIdle)
        {
            throw new DeviceException(CloudKassirResources.ErrorOperationNotSupported);
        }

        /// <summary>
        /// Печать текста на дисплее покупателя.
        /// </summary>
        public void CustomerDisplayText(CustomerDisplayTextTask task)
        {
            throw new DeviceException(CloudKassirResources.ErrorOperationNotSupported);
        }

        /// <summary>
        /// Возможности драйвера при печати на фискальном регистраторе.
        /// </summary>
        public CashRegisterDriverParameters GetCashRegisterDriverParameters()
        {
            return defaultCashRegisterDriverParameters;
        }

        /// <summary>
        /// Проверка КМ на сервере ОИСМ по ФФД1.2
        /// </summary>
        public CheckFfd12MarkingResult CheckFfd12Marking(CheckFfd12MarkingTask task, IUser cashier)
        {
            PluginContext.Log.Info("CheckFfd12Marking");
            CheckDeviceStarted();

            // A missing sale, missing FFD 1.2 data or an empty code all end in the same
            // DeviceException.
            string markingCode = task.ChequeSale?.Ffd12?.MarkingCode;
            if (string.IsNullOrEmpty(markingCode))
            {
                throw new DeviceException(CloudKassirResources.ErrorMarkingCodeNotSpecified);
            }

            // The taxpayer id from the settings is sent together with the marking code.
            ValidateMarkRequest request = new ValidateMarkRequest(
                settings.TaxpayerId.Value, markingCode);
            ValidateMarkResponse validateMarkResponse = apiClient.ValidateMark(request).GetAwaiter().GetResult();
            CheckFfd12MarkingResult result = new CheckFfd12MarkingResult();

            // For a request-level failure, the server message is put into a localized format and
            // flagged as an online validation error.
            if (!validateMarkResponse.Success)
            {
                result.IsOnlineValidationError = true;
                result.OnlineValidationErrorDescription = string.Format(
                    CloudKassirResources.ErrorSendMarkRequestFormat, validateMarkResponse.Message);
            }
            else
            {
                // A successful request that has no verdict is also reported as a validation error,
                // using the raw server message.
                if (validateMarkResponse.IsValid == null)
                {
                    result.IsOnlineValidationError = true;
                    result.OnlineValidationErrorDescription = validateMarkResponse.Message;
                }
                else if (validateMarkResponse.IsValid.Value)
                {
                    result.OnlineValidateResult = 15; // Код КМ успешно проверен
                }
                else
                {
                    result.OnlineValidateResult = 5; // Отказ ОИСМ. Условия по применению кода маркировки КМ не выполнены
                }
            }

            return result;
        }

        /// <summary>
        /// Формат ФФД 1.0
        /// </summary>
        public void DoFfd10Correction(Ffd10CorrectionTask task, IUser cashier, IViewManager viewManager)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Формат ФФД 1.1
        /// </summary>
        public void DoFfd11Correction(Ffd11CorrectionTask task, IUser cashier, IViewManager viewManager)
        {
            CheckDeviceStarted();

            // Unlike DoCheque, nothing is stored in an operation context, so each call sends a new
            // correction request.
            var correctionRequest = CorrectionReceiptRequestConverter.ToApiCorrectionReceipt(task, settings);
            // If the response, its model or its id is missing, the method returns without polling
            // and without an error.
            string serverOperationId = apiClient.CorrectionReceipt(correctionRequest).GetAwaiter().GetResult()?.Model?.Id;
            if (!string.IsNullOrEmpty(serverOperationId))
            {
                WaitCorrectionTask(serverOperationId, registerReceiptTimeout).GetAwaiter().GetResult();
            }
        }

        /// <summary>
        /// Фискальные теги документа.
        /// </summary>
        /// <returns></returns>
        public FiscalTagsResult GetDocumentFiscalTags(GetFiscalTagsTask task, IUser cashier)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Only the null client marks the device as not started. The state field is not consulted.
        /// </summary>
        private void CheckDeviceStarted()
        {
            if (apiClient == null)
            {
                throw new InvalidOperationException(CloudKassirResources.ErrorDeviceNotStarted);
            }
        }

        /// <summary>
        /// This polls once per second while the status stays Queued, and a zero timeout means
        /// polling without limit. With the 5-second timeout, queries run at about 0, 1, 2, 3 and 4
        /// seconds. If the status is still Queued after that, CheckThrowError reports a timeout.
        /// </summary>
        private async Task WaitReceipt(IOperationDataContext context, OperationData contextData, TimeSpan timeout)
        {
            CheckDeviceStarted();

            if (string.IsNullOrEmpty(contextData.ServerOperationId))
            {
                throw new InvalidOperationException();
            }

            string serverOperationId = contextData.ServerOperationId;

            var stopwatch = System.Diagnostics.Stopwatch.StartNew();
            var delayInterval = TimeSpan.FromSeconds(1);
            ReceiptStatusResponse receiptStatus = null;
            while (timeout == TimeSpan.Zero || stopwatch.Elapsed < timeout)
            {
                receiptStatus = apiClient.GetReceiptStatus(
                    new GetReceiptRequest(serverOperationId)).GetAwaiter().GetResult();
                if (receiptStatus.Model != ModelStatus.Queued)
                {
                    break;
                }
                await Task.Delay(delayInterval);
            }

            // receiptStatus stays null only if the loop body never ran, for example with a
            // negative timeout.
            if (receiptStatus == null)
            {
                throw new InvalidOperationException();
            }

            // CheckThrowError throws only for Queued and NotFound. Error and any other
            // non-Processed status fall through to the data request.
            if (receiptStatus.Model != ModelStatus.Processed)
            {
                // other checks are performed in CheckThrowError
                CheckThrowError(receiptStatus);
            }

            // Receipt data is used whenever the server returns it, whatever the status. Only when
            // it is null is the error copied from the status response. Otherwise contextData is
            // left as it was.
            var model = apiClient.GetReceiptData(
                new GetReceiptRequest(serverOperationId)).GetAwaiter().GetResult();
            if (model != null)
            {
                contextData.CopyFrom(model);
                SetOperationData(context, contextData);
                return;
            }

            if (receiptStatus.Model == ModelStatus.Error || receiptStatus.Model == ModelStatus.NotFound)
            {
                contextData.CopyErrorFrom(receiptStatus);
                SetOperationData(context, contextData);
            }
        }

        /// <summary>
        /// This uses the same polling scheme as WaitReceipt, but calls the correction endpoints.
        /// The outcome is only logged and is not stored anywhere.
        /// </summary>
        private async Task WaitCorrectionTask(string serverOperationId, TimeSpan timeout)
        {
            CheckDeviceStarted();

            if (string.IsNullOrEmpty(serverOperationId))
            {
                throw new InvalidOperationException();
            }

            var stopwatch = System.Diagnostics.Stopwatch.StartNew();
            var delayInterval = TimeSpan.FromSeconds(1);
            ReceiptStatusResponse receiptStatus = null;
            while (timeout == TimeSpan.Zero || stopwatch.Elapsed < timeout)
            {
                receiptStatus = apiClient.GetCorrectionStatus(
                    new GetReceiptRequest(serverOperationId)).GetAwaiter().GetResult();
                if (receiptStatus.Model != ModelStatus.Queued)
                {
                    break;
                }
                await Task.Delay(delayInterval);
            }

            if (receiptStatus == null)
            {
                throw new InvalidOperationException();
            }

            if (receiptStatus.Model != ModelStatus.Processed)
            {
                // other checks are performed in CheckThrowError
                CheckThrowError(receiptStatus);
            }

            CorrectionReceiptResponseModel model = apiClient.GetCorrectionData(
                new GetReceiptRequest(serverOperationId)).GetAwaiter().GetResult()?.Model;
            if (model != null)
            {
                PluginContext.Log.Info($"Correction receipt printed: " +
                    $"DeviceNumber={model.DeviceNumber}, DocumentNumber={model.DocumentNumber}, FnSerialNumber={model.FiscalNumber}," +
                    $"FiscalSign={model.FiscalSign}");
                return;
            }

            // Missing data is logged as a warning and not thrown, so the correction call still
            // returns normally.
            PluginContext.Log.Warn("Correction receipt data not available.");
        }

        /// <summary>
        /// Each state change also replaces the status message and clears it when none is passed.
        /// </summary>
        private void SetState(State newState, string message = "")
        {
            state = newState;
            statusMessage = message;
        }

        /// <summary>
        /// The context holds OperationData as a JSON string. Both an empty string and a JSON null
        /// yield a new blank object, so callers never receive null.
        /// </summary>
        private OperationData GetOperationData(IOperationDataContext context)
        {
            var data = context.GetCustomData();
            OperationData contextData = null;
            if (!string.IsNullOrEmpty(data))
            {
                contextData = JsonConvert.DeserializeObject<OperationData>(data);
            }
            return contextData ?? new OperationData();
        }

        /// <summary>
        /// This overwrites the whole stored string each time, and every progress change in DoCheque
        /// goes through here.
        /// </summary>
        public void SetOperationData(IOperationDataContext context, OperationData data)
        {
            var contextData = JsonConvert.SerializeObject(data);
            context.SetCustomData(contextData);
        }

        public void SetCompletedWithFailureStatus(IOperationDataContext context, OperationData data)
        {
            data.Status = OperationStatus.CompletedWithFailure;
            SetOperationData(context, data);
        }

        /// <summary>
        /// A new random GUID string identifies the request to the API. DoCheque keeps the
        /// RequestSending status until a server id is stored.
        /// </summary>
        public OperationData CreateNewOperationData()
        {
            return new OperationData
            {
                ClientId = Guid.NewGuid().ToString(),
                Status = OperationStatus.RequestSending,
            };
        }

        /// <summary>
        /// This throws only for Queued, meaning the poll ran out of time, and for NotFound. Any
        /// other status returns normally.
        /// </summary>
        private void CheckThrowError(ReceiptStatusResponse response)
        {
            if (response.Model == ModelStatus.Queued)
            {
                throw new DeviceException(CloudKassirResources.ErrorOperationTimeout);
            }
            if (response.Model == ModelStatus.NotFound)
            {
                throw new DeviceException(CloudKassirResources.ErrorReceiptNotFoundOnServer);
            }
        }

        private CashRegisterResult BuildResultOrThrow(OperationData data)
        {
            if (data.Status == OperationStatus.CompletedWithSuccess)
            {
                return BuildSuccessResult(data);
            }
            if (data.Status == OperationStatus.CompletedWithFailure)
            {
                throw new DeviceException(
                    CloudKassirResources.OperationErrorFormat, data.ErrorMessage);
            }

            throw new InvalidOperationException($"Unexpected status: {data.Status}");
        }

        /// <summary>
        /// This maps the stored receipt fields onto the host's result type. CashIsMoneyUpdated is
        /// false on every result this class builds.
        /// </summary>
        private CashRegisterResult BuildSuccessResult(OperationData data)
        {
            return new CashRegisterResult(
                session: data.Session,
                fiscalNumber: data.FnDocumentNumber,
                dateTime: data.DocumentDateTime,
                fiscalSign: data.DocumentSign,
                sessionPeriod: data.FnSerialNumber) // the actual content of this field is SessionPeriodNumber (FN Serial Number)
            {
                CashIsMoneyUpdated = false
            };
        }

        /// <summary>
        /// This blank result has no fiscal fields and is used by the commands that do no server
        /// work.
        /// </summary>
        private CashRegisterResult BuildSuccessResult()
        {
            return new CashRegisterResult
            {
                CashIsMoneyUpdated = false
            };
        }

        /// <summary>
        /// Список форм оплаты.
        /// </summary>
        public static FiscalRegisterPaymentType CardFiscalRegisterPaymentType = new FiscalRegisterPaymentType
        {
            Id = "1",
            Name = CloudKassirResources.CardPaymentType
        };
        /// <summary>
        /// The ids are compared exactly with a payment's PaymentRegisterId in GetPaymentType. The
        /// card entry is the same instance that is returned for default non-cash payments.
        /// </summary>
        public static List<FiscalRegisterPaymentType> PaymentTypes = new List<FiscalRegisterPaymentType>()
        {
            new FiscalRegisterPaymentType{Id = "0", Name = CloudKassirResources.CashPaymentType},
            CardFiscalRegisterPaymentType,
            new FiscalRegisterPaymentType{Id = "2", Name = CloudKassirResources.PrepaymentPaymentType},
            new FiscalRegisterPaymentType{Id = "3", Name = CloudKassirResources.CreditPaymentType},
            new FiscalRegisterPaymentType{Id = "4", Name = CloudKassirResources.ConsiderationPaymentType}
        };

        /// <summary>
        /// A default non-cash payment maps to the card entry whatever its register id is. Otherwise
        /// the id must match an entry exactly: "3" returns the credit type, and an id not in the
        /// list, such as "7", throws DeviceException.
        /// </summary>
        public static FiscalRegisterPaymentType GetPaymentType(ChequePayment chequePayment)
        {
            if (chequePayment.IsDefaultNonCash)
            {
                return CardFiscalRegisterPaymentType;
            }

            FiscalRegisterPaymentType fiscalRegisterPaymentType = PaymentTypes.SingleOrDefault(
                item => item.Id == chequePayment.PaymentRegisterId);
            if (fiscalRegisterPaymentType == null)
            {
                throw new DeviceException(
                    CloudKassirResources.ErrorPaymentIdNotFoundFormat, chequePayment.PaymentRegisterId);
            }
            return fiscalRegisterPaymentType;
        }

        /// <summary>
        /// Справочник НДС.
        /// </summary>
        public static List<FiscalRegisterTaxItem> TaxItems = new List<FiscalRegisterTaxItem>
        {
            new FiscalRegisterTaxItem("0", true, false, 0, CloudKassirResources.Vat0),
            new FiscalRegisterTaxItem("10", true, false, 10, CloudKassirResources.Vat10),
            new FiscalRegisterTaxItem("20", true, false, 20, CloudKassirResources.Vat20),
            new FiscalRegisterTaxItem("110", true, true, 10, CloudKassirResources.Vat110),
            new FiscalRegisterTaxItem("120", true, true, 20, CloudKassirResources.Vat120),
            new FiscalRegisterTaxItem("none", false, false, 0, CloudKassirResources.NoTaxable)
        };
    }
}
