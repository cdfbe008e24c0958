/*
 * One row of the address line: the inputs typed for a device, and the position, distance and
 * resistance from the central block that MainViewModel's recalculation sets.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace Calculator.ViewModels;

public sealed partial class DeviceViewModel : ObservableObject
{
    [ObservableProperty] private string _name = string.Empty;
    [ObservableProperty] private int _count = 1;
    [ObservableProperty] private int _addresses = 1;
    [ObservableProperty] private double _consumptionNormal;
    [ObservableProperty] private double _consumptionAlarm;
    [ObservableProperty] private double _cableLength;

    [ObservableProperty] private int _number;
    [ObservableProperty] private double _totalLength;
    [ObservableProperty] private double _lineResistance;
}
