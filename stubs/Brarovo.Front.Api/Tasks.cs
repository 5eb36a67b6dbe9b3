// Stand-in for the Brarovo Front host's device tasks: what the host asks a cash register to do.
namespace Brarovo.Front.Api.Data.Device.Tasks;

using System.Collections.Generic;

public class ChequeTask {
    public bool IsRefund { get; set; }
    public int? OrderNumber { get; set; }
    public TaxationSystem? TaxationSystem { get; set; }
    public List<ChequeSale> Sales { get; set; } = new();
    public decimal? CashPayment { get; set; }
    public List<ChequePayment> CardPayments { get; set; } = new();
    public decimal? CreditSum { get; set; }
    public decimal? PrepaymentSum { get; set; }
    public decimal? ConsiderationSum { get; set; }
    public decimal? RoundSum { get; set; }
    public decimal? ResultSum { get; set; }
    public string SettlementPlace { get; set; }
    public string OfdEmail { get; set; }
    public CustomerDetailsInfo CustomerDetailsInfo { get; set; }
    public string CashierName { get; set; }
    public string AdditionalChequeAttribute { get; set; }
}

public class CustomerDetailsInfo {
    public string Code { get; set; }
}

public class Ffd11CorrectionTask : ChequeTask {
    public CorrectionReason CorrectionReason { get; set; }
    public string DocumentDate { get; set; }
    public string DocumentNumber { get; set; }
    public string CashierTaxpayerId { get; set; }
    public string SettlementAddress { get; set; }
}

public class ChequeSale {
    public string Name { get; set; }
    public decimal? Price { get; set; }
    public decimal? Amount { get; set; }
    public decimal? Sum { get; set; }
    public decimal? Vat { get; set; }
    public string TaxId { get; set; }
    public bool IsTaxable { get; set; }
    public bool IsCalculated { get; set; }
    public string ItemCategory { get; set; }
    public ChequeTransferType TransferType { get; set; }
    public string CommodityMark { get; set; }
    public ChequeSaleFfd12 Ffd12 { get; set; }
    public Contractor Contractor { get; set; }
    public MeasuringUnit MeasuringUnit { get; set; }
    public List<FiscalTag> FiscalTags { get; set; }
}

public class ChequeSaleFfd12 {
    public string MarkingCode { get; set; }
    public bool IsFractionalAmount { get; set; }
    public int? AmountNumerator { get; set; }
    public int? AmountDenominator { get; set; }
    public int? Unit { get; set; }
}

public class Contractor {
    public FfdAgentType AgentType { get; set; }
    public string TaxpayerId { get; set; }
    public string Name { get; set; }
    public string PhoneNumber { get; set; }
}

public class MeasuringUnit {
    public string Name { get; set; }
}

public class FiscalTag {
    public int Code { get; set; }
    public string Value { get; set; }
    public List<FiscalTag> ChildTags { get; set; }
}

public class ChequePayment {
    public decimal Sum { get; set; }
    public bool IsDefaultNonCash { get; set; }
    public string PaymentRegisterId { get; set; }
}

public class CheckFfd12MarkingTask {
    public ChequeSale ChequeSale { get; set; }
}

public class ZReportTask {
}

public class XReportTask {
}

public class GetCashRegisterStatusTask {
}

public class PrintTextTask {
}

public class OpenSessionTask {
}

public class PayInTask {
}

public class PayOutTask {
}

public class DirectIoTask {
}

public class BillTask {
}

public class CustomerDisplayTextTask {
}

public class Ffd10CorrectionTask {
}

public class GetFiscalTagsTask {
}

public enum TaxationSystem {
    Osn,
    OsnIp,
    Usn6,
    Usn15,
    Envd,
    Patent,
}

public enum ChequeTransferType {
    FullPrepayment,
    PartialPrepayment,
    AdvancePay,
    FullPay,
    PartialPayAndCredit,
    Credit,
    CreditPayment,
}

public enum FfdAgentType {
    BankPayingAgent,
    BankPayingSubagent,
    Payingagent,
    Pays,
    Commissioner,
    Agent,
    AnotherAgent,
}

public enum CorrectionReason {
    SelfStated,
    ByOrder,
}
