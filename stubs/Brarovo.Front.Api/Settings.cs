// Stand-in for the Brarovo Front host's device settings card.
namespace Brarovo.Front.Api.Data.Device.Settings;

using Brarovo.Front.Api.Data.Device.Results;
using System.Collections.Generic;

public class DeviceSettings {
    public string FactoryCode { get; set; }
    public string Description { get; set; }
    public bool Autorun { get; set; }
    public List<DeviceSetting> Settings { get; set; }
}

public class CashRegisterSettings : DeviceSettings {
    public DeviceCustomEnumSetting OfdProtocolVersion { get; set; }
    public List<FiscalRegisterPaymentType> FiscalRegisterPaymentTypes { get; set; }
    public List<FiscalRegisterTaxItem> FiscalRegisterTaxItems { get; set; }
}

public class DeviceSetting {
    public string Name { get; set; }
    public string Label { get; set; }
}

public class DeviceStringSetting : DeviceSetting {
    public string Value { get; set; }
}

public class DeviceCustomEnumSetting : DeviceSetting {
    public List<DeviceCustomEnumSettingValue> Values { get; set; }
}

public class DeviceCustomEnumSettingValue {
    public string Name { get; set; }
    public bool IsDefault { get; set; }
    public string Label { get; set; }
}

public class FiscalRegisterPaymentType {
    public string Id { get; set; }
    public string Name { get; set; }
}
