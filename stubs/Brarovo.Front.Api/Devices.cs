// Stand-in for the Brarovo Front host's device interfaces: the members that a cash register
// driver implements.
namespace Brarovo.Front.Api.Devices;

using Brarovo.Front.Api.Data.Device;
using Brarovo.Front.Api.Data.Device.Results;
using Brarovo.Front.Api.Data.Device.Settings;
using Brarovo.Front.Api.Data.Device.Tasks;
using Brarovo.Front.Api.Data.Security;
using Brarovo.Front.Api.UI;
using System;

public interface ICashRegisterFactory {
    string FactoryCode { get; }
    string Description { get; }
    DeviceSettings DefaultDeviceSettings { get; }
    ICashRegister Create(Guid deviceId, CashRegisterSettings settings);
}

public interface ICashRegister {
    Guid DeviceId { get; }
    string DeviceName { get; }
    DeviceInfo GetDeviceInfo();
    void Start();
    void Stop();
    void Setup(DeviceSettings newSettings);
    void RemoveDevice();
    CashRegisterResult DoCheque(ChequeTask chequeTask, IViewManager viewManager, IOperationDataContext context, IOperationService operationService);
    CashRegisterResult GetCashRegisterData();
    CashRegisterResult DoZReport(ICafeSession cafeSession, ZReportTask task, IUser cashier, IViewManager viewManager);
    CashRegisterStatus GetCashRegisterStatus(GetCashRegisterStatusTask task);
    CashRegisterResult DoXReport(XReportTask task, IUser cashier, IViewManager viewManager);
    CashRegisterResult PrintText(PrintTextTask task, IUser cashier);
    CashRegisterResult DoOpenSession(OpenSessionTask task, IUser cashier, IViewManager viewManager);
    CashRegisterResult DoPayIn(PayInTask task, IUser cashier, IViewManager viewManager);
    CashRegisterResult DoPayOut(PayOutTask task, IUser cashier, IViewManager viewManager);
    void OpenDrawer(IUser cashier, IViewManager viewManager);
    bool IsDrawerOpened();
    QueryInfoResult GetQueryInfo();
    DirectIoResult DirectIo(DirectIoTask task, IUser cashier);
    CashRegisterResult DoBillCheque(BillTask billTask, IViewManager viewManager);
    void CustomerDisplayIdle(TimeSpan timeToIdle);
    void CustomerDisplayText(CustomerDisplayTextTask task);
    CashRegisterDriverParameters GetCashRegisterDriverParameters();
}

public interface IFfdCashRegister : ICashRegister {
    CheckFfd12MarkingResult CheckFfd12Marking(CheckFfd12MarkingTask task, IUser cashier);
    void DoFfd10Correction(Ffd10CorrectionTask task, IUser cashier, IViewManager viewManager);
    void DoFfd11Correction(Ffd11CorrectionTask task, IUser cashier, IViewManager viewManager);
    FiscalTagsResult GetDocumentFiscalTags(GetFiscalTagsTask task, IUser cashier);
}
