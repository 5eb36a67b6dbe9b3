/*
 * Exercises one CloudKassir cash register against the shared in-process ApiServer fixture, which
 * records each receipt it accepts in Kkt.Documents along with the request JSON and the fiscal data
 * it returned. Each test first calls Host.Begin so the plug-in logs into a fresh Host and uses a
 * fresh OperationService. It then drives the device, mostly through DoCheque, and checks the
 * recorded request or the returned result. The OperationDataContext passed to DoCheque carries the
 * operation's client id and status between calls, which lets a repeated, resent or resumed call
 * reuse one receipt instead of creating another.
 */
namespace Brarovo.Front.Api.CloudKassir.Tests;

using Brarovo.Front.Api.Data.Device;
using Brarovo.Front.Api.Data.Device.Tasks;
using Brarovo.Front.Api.Exceptions;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Xunit;
using static ApiServer;

/// <summary>
/// One ApiServer instance serves every test in this class, so tests compare against the document
/// count taken beforehand or against the last document, never against absolute positions.
/// </summary>
public class DeviceTests : IClassFixture<ApiServer> {
    private readonly ApiServer server;

    public DeviceTests(ApiServer server) {
        this.server = server;
    }

    [Fact]
    public void DeviceStartsWithItsCredentialsAndStops() {
        // Host.Begin replaces the static log and operation service, so log lines and stored
        // operations from earlier tests cannot leak into this one.
        Host.Begin();
        var settings = server.Settings();
        var device = new CashRegisterFactory().Create(Guid.NewGuid(), settings);

        device.Setup(settings);
        Assert.Equal(State.Started, device.GetDeviceInfo().State);
        Assert.Equal("Запущено", device.GetDeviceInfo().Comment);

        // A rejected password makes Setup throw with the HTTP status text and leaves the device
        // stopped, even though it was started just before.
        var refused = Assert.Throws<DeviceException>(() => device.Setup(server.Settings(password: "неверный")));
        Assert.Equal("Ошибка HTTP (401): Unauthorized", refused.Message);
        Assert.Equal(State.Stopped, device.GetDeviceInfo().State);
        // While stopped, DoCheque fails with InvalidOperationException rather than
        // DeviceException, before anything reaches the server.
        var notStarted = Assert.Throws<InvalidOperationException>(() => device.DoCheque(Cheque(10m, Sale("Чай", 10m, 1m, 10m)), null, new OperationDataContext(), null));
        Assert.Equal("Устройство не запущено", notStarted.Message);

        // Nothing answers at this address, so the failure comes from sending the request rather
        // than from an HTTP status, and its message carries a fixed prefix.
        var unreachable = Assert.Throws<DeviceException>(() => device.Setup(server.Settings(apiBaseUrl: "http://127.0.0.1:1/api/v5/")));
        Assert.StartsWith("Ошибка отправки запроса: ", unreachable.Message);
        Assert.Equal(State.Stopped, device.GetDeviceInfo().State);

        // Setup with the good settings recovers from both failed attempts; Stop and Start then
        // toggle the state without needing settings again.
        device.Setup(settings);
        device.Stop();
        Assert.Equal(State.Stopped, device.GetDeviceInfo().State);
        device.Start();
        Assert.Equal(State.Started, device.GetDeviceInfo().State);
        device.RemoveDevice();
        Assert.Equal("Остановлено", device.GetDeviceInfo().Comment);
    }

    [Fact]
    public void SaleIsFiscalizedOnceAndItsDataHandedBack() {
        Host.Begin();
        var device = server.StartDevice();
        var cheque = Cheque(500m, Sale("Борщ", 250m, 1m, 250m), Sale("Чай", 60m, 2m, 120m));
        cheque.TaxationSystem = TaxationSystem.Usn6;
        cheque.OfdEmail = "guest@example.com";
        var context = new OperationDataContext();
        // The count is read first because the shared fixture may already hold documents from other
        // tests.
        var count = server.Kkt.Documents.Count;

        // Two sale lines go out as two items; the checks below expect Usn6 to be sent as 1, and
        // the email to be the only contact, with no phone.
        var result = device.DoCheque(cheque, null, context, null);

        var receipt = server.Kkt.Documents.Last();
        Assert.Equal(count + 1, server.Kkt.Documents.Count);
        Assert.Equal("Income", (string)receipt.Request["Type"]);
        Assert.Equal(2, receipt.Request["CustomerReceipt"]["Items"].AsArray().Count);
        Assert.Equal(1, (int)receipt.Request["CustomerReceipt"]["TaxationSystem"]);
        Assert.Equal("guest@example.com", (string)receipt.Request["CustomerReceipt"]["Email"]);
        Assert.Null((string)receipt.Request["CustomerReceipt"]["Phone"]);
        Assert.Equal(1, result.Session);
        Assert.Equal((int)receipt.Fiscal["DocumentNumber"], result.FiscalNumber);
        Assert.Equal((string)receipt.Fiscal["DateTime"], result.DateTime);
        Assert.Equal((string)receipt.Fiscal["FiscalSign"], result.FiscalSign);
        Assert.Equal("9999078902004321", result.SessionPeriod);
        Assert.False(string.IsNullOrEmpty(result.FiscalSign));

        // A second call with the same context gives back the same fiscal sign and time as the
        // first.
        var repeated = device.DoCheque(cheque, null, context, null);
        Assert.Equal(result.FiscalSign, repeated.FiscalSign);
        Assert.Equal(result.DateTime, repeated.DateTime);

        // The host lost the answer: the operation goes out again under its client id.
        var stored = JsonConvert.DeserializeObject<OperationData>(context.GetCustomData());
        var resent = new OperationDataContext();
        resent.SetCustomData(JsonConvert.SerializeObject(new OperationData { ClientId = stored.ClientId, Status = OperationStatus.RequestSending }));
        // The document count still at count + 1 shows that the resend under the stored client id
        // returned the existing receipt and did not fiscalize a new one.
        Assert.Equal(result.FiscalNumber, device.DoCheque(cheque, null, resent, null).FiscalNumber);
        Assert.Equal(count + 1, server.Kkt.Documents.Count);
    }

    [Fact]
    public void PricesAndQuantitiesAreMadeToAddUp() {
        var host = Host.Begin();
        var device = server.StartDevice();
        var sand = Sale("Песок", 24.69m, 0.5m, 12.35m);
        // The sand line is a fractional amount of one half; it is expected to go out with price 1,
        // quantity equal to its sum 12.35, and denominator 2 in MarkPartQuantity.
        sand.Ffd12 = new ChequeSaleFfd12 { IsFractionalAmount = true, AmountNumerator = 1, AmountDenominator = 2 };

        device.DoCheque(Cheque(172.35m, Sale("Суп", 99.99m, 2m, 150m), Sale("Пирог", 3.333m, 3m, 10m), sand), null, new OperationDataContext(), null);

        var items = Items(server.Kkt.Documents.Last());
        // Soup: 99.99 × 2 does not give its sum 150, so it goes out as 75 × 2. Pie: 3.333 × 3 =
        // 9.999, not 10, and it goes out as one unit at 10, which is the recalculation the log
        // line reports.
        Assert.Equal(new[] { 75m, 10m, 1m }, items.Select(item => (decimal)item["Price"]));
        Assert.Equal(new[] { 2m, 1m, 12.35m }, items.Select(item => (decimal)item["Quantity"]));
        Assert.Equal(2, (int)items[2]["MarkPartQuantity"]["Denominator"]);
        Assert.Contains($"INFO Recalculated price for \"Пирог\": price={10m}, quantity={1.0m}", host.Lines);
    }

    [Fact]
    public void VatComesFromTheTaxIdOrTheRate() {
        Host.Begin();
        var device = server.StartDevice();
        var byRate = Sale("Хлеб", 40m, 1m, 40m, taxId: null);
        byRate.Vat = 10m;
        byRate.IsTaxable = true;

        // Wine's tax id "120" goes out as Vat 120; bread has no tax id, so its Vat 10 is taken
        // from the rate because IsTaxable is set.
        device.DoCheque(Cheque(140m, Sale("Вино", 100m, 1m, 100m, taxId: "120"), byRate), null, new OperationDataContext(), null);
        Assert.Equal(new decimal?[] { 120m, 10m }, Items(server.Kkt.Documents.Last()).Select(item => (decimal?)item["Vat"]));

        byRate.Vat = 18m;
        // An unknown rate and an unknown tax id both throw, and the messages differ by which
        // source the VAT id was sought from.
        var unknownRate = Assert.Throws<DeviceException>(() => device.DoCheque(Cheque(40m, byRate), null, new OperationDataContext(), null));
        Assert.Equal("В фискальном чеке невозможно задать Id для ставки НДС \"18\"", unknownRate.Message);
        var unknownTaxId = Assert.Throws<DeviceException>(() => device.DoCheque(Cheque(40m, Sale("Хлеб", 40m, 1m, 40m, taxId: "18")), null, new OperationDataContext(), null));
        Assert.Equal("В фискальном чеке невозможно задать Id для Не облагается налогом \"18\"", unknownTaxId.Message);
    }

    [Fact]
    public void RefundIsSentWithCashNetOfChange() {
        Host.Begin();
        var device = server.StartDevice();
        // Refund of 1150, with 200 of it by card: the cash sent is 1150 − 200 = 950, that is, the
        // 1000 handed in less 50 change.
        var cheque = Cheque(1000m, Sale("Ужин", 1150m, 1m, 1150m));
        cheque.IsRefund = true;
        cheque.CardPayments.Add(new ChequePayment { Sum = 200m });

        device.DoCheque(cheque, null, new OperationDataContext(), null);

        var request = server.Kkt.Documents.Last().Request;
        Assert.Equal("IncomeReturn", (string)request["Type"]);
        Assert.Equal(950m, (decimal)request["CustomerReceipt"]["Amounts"]["Cash"]);
        Assert.Equal(200m, (decimal)request["CustomerReceipt"]["Amounts"]["Electronic"]);
    }

    [Fact]
    public void MarkingCodeCarriesItsTagsUnderFfd12() {
        Host.Begin();
        var device = server.StartDevice();
        var shoes = Sale("Туфли", 3000m, 1m, 3000m);
        // Everything before ### is the raw code; the four tag values after it, split at |||, are
        // expected in the industry requisite in this order, with the escaped colon in the last one
        // turned back into a plain colon.
        shoes.Ffd12 = new ChequeSaleFfd12 { MarkingCode = @"0104601234567893215ABC###1262:030|||1263:26.03.2022|||1264:477|||1265:mode\:1", Unit = 0 };

        device.DoCheque(Cheque(3000m, shoes), null, new OperationDataContext(), null);

        var item = Items(server.Kkt.Documents.Last())[0];
        Assert.Equal("0104601234567893215ABC", (string)item["RawMarkCode"]);
        Assert.Equal(0, (int)item["UnitCode"]);
        var requisite = item["IndustryRequisiteCollection"][0];
        Assert.Equal(new[] { "030", "26.03.2022", "477", "mode:1" },
            new[] { "Code", "DocumentDate", "DocumentNumber", "RequisiteValue" }.Select(name => (string)requisite[name]));
    }

    [Fact]
    public void ReceiptStillQueuedTimesOutAndTheNextCallResumesIt() {
        Host.Begin();
        // A separate server where the receipt stays queued long enough for the first call to give
        // up waiting; using disposes it when the test ends.
        using var slowServer = new ApiServer(6);
        var device = slowServer.StartDevice();
        var cheque = Cheque(100m, Sale("Кофе", 100m, 1m, 100m));
        var context = new OperationDataContext();

        var timeout = Assert.Throws<DeviceException>(() => device.DoCheque(cheque, null, context, null));
        Assert.Equal("Ошибка взаимодействия с кассой, истекло время ожидания", timeout.Message);

        // The same context resumes the queued receipt instead of sending another one, so the slow
        // server ends with a single document, and the result carries that document's number.
        var result = device.DoCheque(cheque, null, context, null);
        Assert.Single(slowServer.Kkt.Documents);
        Assert.Equal((int)slowServer.Kkt.Documents[0].Fiscal["DocumentNumber"], result.FiscalNumber);
    }

    [Fact]
    public void RefusedReceiptShowsTheServersMessageAndTheNextCallSendsANewOne() {
        Host.Begin();
        var device = server.StartDevice();
        var cheque = Cheque(150m, Sale("Салат", 150m, 1m, 150m));
        cheque.ResultSum = 140m;
        var context = new OperationDataContext();

        // The server refuses a payment total of 140 against item sums of 150, and its own message
        // becomes the DeviceException text.
        var refused = Assert.Throws<DeviceException>(() => device.DoCheque(cheque, null, context, null));
        Assert.Equal($"Сумма оплат {140m:0.00} не равна сумме позиций {150m:0.00}", refused.Message);
        var refusedClientId = JsonConvert.DeserializeObject<OperationData>(context.GetCustomData()).ClientId;

        cheque.ResultSum = 150m;
        Assert.NotNull(device.DoCheque(cheque, null, context, null).FiscalNumber);
        // After a refusal, the next call with the same context sends a new receipt under a new
        // client id.
        Assert.NotEqual(refusedClientId, JsonConvert.DeserializeObject<OperationData>(context.GetCustomData()).ClientId);
    }

    /// <summary>
    /// Returns the receipt's request items as a list so tests can index them and project their
    /// fields.
    /// </summary>
    private static List<JsonNode> Items(CloudKassirApi.Document receipt) =>
        receipt.Request["CustomerReceipt"]["Items"].AsArray().ToList();
}
