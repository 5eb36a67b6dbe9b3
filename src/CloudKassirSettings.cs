namespace Brarovo.Front.Api.CloudKassir;

using Brarovo.Front.Api.CloudKassir.Resources;
using Brarovo.Front.Api.Data.Device.Results;
using Brarovo.Front.Api.Data.Device.Settings;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Типизированные настройки драйвера кассы CloudKassir.
/// </summary>
public sealed class CloudKassirSettings {
    /// <summary>
    /// Settings supplied by the host; every typed accessor below reads its values from this object.
    /// </summary>
    internal readonly CashRegisterSettings cashRegisterSettings;

    /// <summary>
    /// Конструктор.
    /// </summary>
    public CloudKassirSettings(CashRegisterSettings cashRegisterSettings) {
        this.cashRegisterSettings = cashRegisterSettings;
    }

    /// <summary>
    /// Настройки устройства.
    /// </summary>
    public CashRegisterSettings CashRegisterSettings => cashRegisterSettings;

    /// <summary>
    /// The name of each default equals the property name, so GetSetting can find the stored value
    /// under the same key.
    /// </summary>
    private readonly static DeviceStringSetting DefaultApiBaseUrl = new() {
        Name = nameof(ApiBaseUrl),
        Label = CloudKassirResources.ApiBaseUrl,
        Value = CloudKassirResources.DefaultApiBaseUrl,
    };

    private readonly static DeviceStringSetting DefaultTaxpayerId = new() {
        Name = nameof(TaxpayerId),
        Label = CloudKassirResources.TaxpayerId,
        Value = string.Empty,
    };

    private readonly static DeviceStringSetting DefaultLogin = new() {
        Name = nameof(Login),
        Label = CloudKassirResources.Login,
        Value = string.Empty,
    };

    private readonly static DeviceStringSetting DefaultPassword = new() {
        Name = nameof(Password),
        Label = CloudKassirResources.Password,
        Value = string.Empty
    };

    /// <summary>
    /// The order of this list sets the order the settings are shown in; the credentials come before
    /// the taxpayer id.
    /// </summary>
    internal readonly static List<DeviceSetting> OrderedDefaultSettings = new() {
        DefaultApiBaseUrl,
        DefaultLogin,
        DefaultPassword,
        DefaultTaxpayerId
    };

    /// <summary>
    /// Returns null when no setting has this name. A setting with this name but of another type
    /// makes the cast throw InvalidCastException.
    /// </summary>
    private T GetSetting<T>(string name)
        where T : DeviceSetting =>
        (T)cashRegisterSettings.Settings.FirstOrDefault(setting => setting.Name == name);

    /// <summary>
    /// Возвращает настройки типов оплаты фискального регистратора.
    /// <para/>
    /// Если требуется перезаписать параметры фискального регистратора на стороне плагина,
    /// установите новые значений в коллекции свойств:
    /// <see cref="Brarovo.Front.Api.Data.Device.Settings.FiscalRegisterPaymentType.FiscalRegisterName"/>
    /// и
    /// <see cref="Brarovo.Front.Api.Data.Device.Settings.FiscalRegisterPaymentType.PaymentName"/>.
    /// </summary>
    public List<FiscalRegisterPaymentType> FiscalRegisterPaymentItems =>
        cashRegisterSettings.FiscalRegisterPaymentTypes;

    /// <summary>
    /// Возвращает ставки НДС ресторана.
    /// <para/>
    /// Параметр <see cref="Brarovo.Front.Api.Data.Device.Results.FiscalRegisterTaxItem.FiscalCode"/>
    /// предназначен для передачи на кассу кодов, описывающих применяемые ставки НДС.
    /// Коды ставок НДС определяются фискальным регистратором.
    /// Для ресторанов, добавленных до v5.4, значением свойства
    /// <see cref="Brarovo.Front.Api.Data.Device.Results.FiscalRegisterTaxItem.FiscalCode"/>
    /// является <see cref="Brarovo.Front.Api.Data.Common.TaxCategory"/>.
    /// Для ресторанов, добавленных в v5.4 и выше, значение свойства
    /// <see cref="Brarovo.Front.Api.Data.Device.Results.FiscalRegisterTaxItem.FiscalCode"/>
    /// равно 1 (код идентификатора группы товаров, определяющий ставку НДС).
    /// </summary>
    public List<FiscalRegisterTaxItem> FiscalRegisterTaxItems =>
        cashRegisterSettings.FiscalRegisterTaxItems;

    /// <summary>
    /// Возвращает перечисление версий протокола ОФД.
    /// </summary>
    public DeviceCustomEnumSetting OfdProtocolVersion =>
        cashRegisterSettings.OfdProtocolVersion;

    /// <summary>
    /// Адрес API.
    /// </summary>
    public DeviceStringSetting ApiBaseUrl => GetSetting<DeviceStringSetting>(nameof(ApiBaseUrl));

    /// <summary>
    /// Идентификатор пользователя, индивидуального предпринимателя или организации в ИС ОИТ.
    /// </summary>
    public DeviceStringSetting TaxpayerId => GetSetting<DeviceStringSetting>(nameof(TaxpayerId));

    /// <summary>
    /// Логин.
    /// </summary>
    public DeviceStringSetting Login => GetSetting<DeviceStringSetting>(nameof(Login));

    /// <summary>
    /// Пароль.
    /// </summary>
    public DeviceStringSetting Password => GetSetting<DeviceStringSetting>(nameof(Password));
}
