namespace Brarovo.Front.Api.CloudKassir.Helpers;

using Brarovo.Front.Api.Data.Device.Tasks;
using System;

public static class PriceHelper {
    /// <summary>
    /// CloudKassir API требует amount <= 999999.999, иначе запрос получается с ошибкой.
    /// Для весовых товаров Amount обычно равен Sum. Из-за этого воникает ошибка в API при продаже большого количества весового товара (напр., песка).
    /// Поэтому устанавливаем производим покомпонентное умножение и округление.
    /// </summary>
    public static (decimal Price, decimal Amount) GetPriceWithDiscountAndAmount(this ChequeSale sale) {
        // A fractional quantity is sent as price 1 with the sum as amount. Example: sum 12.345
        // gives price 1, amount 12.35.
        if (sale.Ffd12?.IsFractionalAmount == true) {
            var calculatedPrice = 1.0m;
            var calculatedAmount = decimal.Round(sale.Sum ?? 0, 2, MidpointRounding.AwayFromZero);
            return (calculatedPrice, calculatedAmount);
        }

        var price = decimal.Round(sale.Price ?? 0, 2, MidpointRounding.AwayFromZero);
        var amount = decimal.Round(sale.Amount ?? 0, 3, MidpointRounding.AwayFromZero);

        // The rounded price times the amount must give the line sum exactly, or the receipt would
        // not add up.
        if (Math.Round(price * amount, 2, MidpointRounding.AwayFromZero) != sale.Sum) {
            // If Amount is zero or null, this line throws DivideByZeroException.
            var recalculatedPrice = decimal.Round((sale.Sum ?? 0) / (sale.Amount ?? 0), 2, MidpointRounding.AwayFromZero);
            var resultingSum = Math.Round(recalculatedPrice * amount, 2, MidpointRounding.AwayFromZero);
            if (resultingSum == sale.Sum)
                price = recalculatedPrice;
            else {
                // Fallback when no two-decimal price fits: one unit at the whole sum. Example: sum
                // 10.00 for 3 units needs 3.333…, so the line becomes 1 × 10.00.
                amount = 1.0m;
                price = decimal.Round(sale.Sum ?? 0, 2, MidpointRounding.AwayFromZero);
            }

            PluginContext.Log.Info($"Recalculated price for \"{sale.Name}\": price={price}, quantity={amount}");
        }

        return (price, amount);
    }
}
