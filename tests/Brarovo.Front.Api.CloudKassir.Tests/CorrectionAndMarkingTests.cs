/*
 * Checks FFD 1.1 corrections and marking-code checks end to end, from a device started against the
 * stub server to the documents and answers that come back. Every test shares one ApiServer through
 * the class fixture, so documents from other tests stay in Kkt.Documents. Each test calls
 * Host.Begin and starts its own device. The first test also reads the Lines of what Host.Begin
 * returns to find the device's log line.
 */
namespace Brarovo.Front.Api.CloudKassir.Tests;

using Brarovo.Front.Api.Data.Device.Tasks;
using Brarovo.Front.Api.Exceptions;
using System.Linq;
using Xunit;
using static ApiServer;

public class CorrectionAndMarkingTests : IClassFixture<ApiServer> {
    /// <summary>
    /// The mark is "01", then the GTIN 04601234567893, then "21", then the serial "5ABC". The first
    /// 13 GTIN digits, weighted 3,1,3,… from the right, sum to 117, so the check digit is (10 − 7)
    /// % 10 = 3, which matches.
    /// </summary>
    private const string ValidMark = "0104601234567893215ABC";

    private readonly ApiServer server;

    public CorrectionAndMarkingTests(ApiServer server) {
        this.server = server;
    }

    [Fact]
    public void CorrectionsAreRegisteredAndFiscalized() {
        var host = Host.Begin();
        var device = server.StartDevice();
        // A snapshot of the count, so that only the two documents this test adds are examined. The
        // shared fixture may already hold documents from other tests.
        var count = server.Kkt.Documents.Count;

        // The assertion below expects each Fiscal to be set as soon as these calls return. So the
        // test relies on each call waiting until the server has fiscalized the correction, which
        // takes at least the one-second delay per call.
        device.DoFfd11Correction(Correction(isRefund: true, CorrectionReason.ByOrder), null, null);
        device.DoFfd11Correction(Correction(isRefund: false, CorrectionReason.SelfStated), null, null);

        var corrections = server.Kkt.Documents.Skip(count).ToList();
        Assert.All(corrections, correction => Assert.True(correction.IsCorrection && correction.Fiscal != null));
        var data = corrections.Select(correction => correction.Request["CorrectionReceiptData"]).ToList();
        // The test expects a refund to go out as CorrectionReceiptType 2 and a sale as 1. It
        // expects ByOrder to go out as CorrectionType 1 and SelfStated as 0.
        Assert.Equal(new[] { 2, 1 }, data.Select(correction => (int)correction["CorrectionReceiptType"]));
        Assert.Equal(new[] { 1, 0 }, data.Select(correction => (int)correction["CorrectionType"]));
        // The task's DocumentNumber "12" is expected under CauseCorrection.CorrectionNumber.
        Assert.Equal("12", (string)data[0]["CauseCorrection"]["CorrectionNumber"]);
        // The expected log line uses the DeviceNumber default from Build and the DocumentNumber
        // that the server assigned to the second correction.
        Assert.Contains(host.Lines, line => line.StartsWith(
            $"INFO Correction receipt printed: DeviceNumber=0000000001023456, DocumentNumber={corrections[1].Fiscal["DocumentNumber"]},"));
    }

    [Fact]
    public void MarkingCodesAreCheckedOnline() {
        Host.Begin();
        var device = server.StartDevice();

        // The valid mark should yield 15. The mark ending in check digit 4 instead of 3 should
        // yield 5.
        Assert.Equal(15, device.CheckFfd12Marking(Marking(ValidMark), null).OnlineValidateResult);
        var wrongCheckDigit = device.CheckFfd12Marking(Marking("0104601234567894215ABC"), null);
        Assert.Equal(5, wrongCheckDigit.OnlineValidateResult);
        // The server answered with Success true and IsValid false, so the check is treated as a
        // result and not as a sending error.
        Assert.False(wrongCheckDigit.IsOnlineValidationError);
    }

    [Fact]
    public void RefusalsReachTheCashier() {
        Host.Begin();
        var device = server.StartDevice();

        var correction = Correction(isRefund: false, CorrectionReason.SelfStated);
        // The item and the cash stay at 500 while ResultSum drops to 400. The test expects the
        // server to see payments of 400 against items of 500.
        correction.ResultSum = 400m;
        var refusedCorrection = Assert.Throws<DeviceException>(() => device.DoFfd11Correction(correction, null, null));
        // The test and Kkt both format with the current culture, so the decimal separator matches
        // on any culture. DeviceException leaves the message unformatted because no arguments are
        // given.
        Assert.Equal($"Сумма оплат {400m:0.00} не равна сумме позиций {500m:0.00}", refusedCorrection.Message);

        // "77070" has 5 digits, not 10 or 12, so the server refuses the request. The device is
        // expected to report this through IsOnlineValidationError and
        // OnlineValidationErrorDescription rather than by throwing.
        var refusedMark = server.StartDevice(taxpayerId: "77070").CheckFfd12Marking(Marking(ValidMark), null);
        Assert.True(refusedMark.IsOnlineValidationError);
        Assert.Equal("Ошибка отправки запроса маркировки: ИНН «77070» должен состоять из 10 или 12 цифр", refusedMark.OnlineValidationErrorDescription);

        // The expected message is not the server's "Не задан код маркировки", so a missing code
        // must be refused by the device itself.
        var noCode = Assert.Throws<DeviceException>(() => device.CheckFfd12Marking(Marking(null), null));
        Assert.Equal("Не задана надпись для маркированного товара", noCode.Message);
    }

    /// <summary>
    /// A 500 cash cheque with one item at 500 × 1 = 500, so the sums agree unless a test changes
    /// them. It carries the date and number of the document being corrected.
    /// </summary>
    private static Ffd11CorrectionTask Correction(bool isRefund, CorrectionReason reason) => Cheque(
        new Ffd11CorrectionTask { IsRefund = isRefund, CorrectionReason = reason, DocumentDate = "01.12.2026", DocumentNumber = "12" },
        500m,
        Sale("Обед", 500m, 1m, 500m));

    /// <summary>
    /// Only the item name and the marking code are set, which is all the marking check is given.
    /// </summary>
    private static CheckFfd12MarkingTask Marking(string markingCode) => new() {
        ChequeSale = new ChequeSale { Name = "Туфли", Ffd12 = new ChequeSaleFfd12 { MarkingCode = markingCode } },
    };
}
