// Stand-in for the Brarovo Front host's device results.
namespace Brarovo.Front.Api.Data.Device.Results;

using Brarovo.Front.Api.Data.Device.Settings;
using System.Collections.Generic;

public class FiscalRegisterTaxItem {
    public FiscalRegisterTaxItem(string taxId, bool isTaxable, bool isCalculated, decimal taxPercent, string name) {
        TaxId = taxId;
        IsTaxable = isTaxable;
        IsCalculated = isCalculated;
        TaxPercent = taxPercent;
        Name = name;
    }

    public string TaxId { get; }
    public bool IsTaxable { get; }
    public bool IsCalculated { get; }
    public decimal TaxPercent { get; }
    public string Name { get; }
}

/// <summary>
/// The fiscal data of a document, kept readable so the host can show it.
/// </summary>
public class CashRegisterResult {
    public CashRegisterResult() {
    }

    public CashRegisterResult(int? session, int? fiscalNumber, string dateTime, string fiscalSign, string sessionPeriod) {
        Session = session;
        FiscalNumber = fiscalNumber;
        DateTime = dateTime;
        FiscalSign = fiscalSign;
        SessionPeriod = sessionPeriod;
    }

    public int? Session { get; }
    public int? FiscalNumber { get; }
    public string DateTime { get; }
    public string FiscalSign { get; }
    public string SessionPeriod { get; }
    public bool CashIsMoneyUpdated { get; set; }
}

public class CashRegisterStatus {
}

public class CashRegisterDriverParameters {
    public bool CanPrintBarcode { get; set; }
    public bool CanPrintImage { get; set; }
    public bool CanPrintLogo { get; set; }
    public bool CanPrintQRCode { get; set; }
    public bool CanPrintText { get; set; }
    public bool CanUseFontSizes { get; set; }
    public int? Dpi { get; set; }
    public int Font0Width { get; set; }
    public int Font1Width { get; set; }
    public int Font2Width { get; set; }
    public bool IsCustomDuplicateCheckSupported { get; set; }
}

public class QueryInfoResult {
    public bool CapQueryElectronicJournalByLastSession { get; set; }
    public List<FiscalRegisterPaymentType> PaymentTypesInfo { get; set; }
    public List<FiscalRegisterTaxItem> TaxesInfo { get; set; }
    public List<SupportedCommand> SupportedCommands { get; set; }
}

public class SupportedCommand {
}

public class DirectIoResult {
}

public class FiscalTagsResult {
}

public class CheckFfd12MarkingResult {
    public bool IsOnlineValidationError { get; set; }
    public string OnlineValidationErrorDescription { get; set; }
    public int? OnlineValidateResult { get; set; }
}
