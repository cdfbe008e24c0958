/*
 * The address line: its cable resistivity and devices in order from the central block. Any change
 * recomputes each device's distance and resistance and the line's addresses, currents, resistance
 * and voltage drops.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace Calculator.ViewModels;

public sealed partial class MainViewModel : ObservableObject
{
    /// <summary>
    /// Holds the address line's resistivity and its devices in order from the central block, and
    /// keeps every derived value current: adding, removing or editing a device, or changing the
    /// resistivity, runs Recalculate, which renumbers the devices, gives each its running cable
    /// length and resistance, and sums the line totals. The flag below is true only while
    /// Recalculate runs, so the device notifications it raises itself are ignored.
    /// </summary>
    private bool _recalculating;

    [ObservableProperty] private double _resistivity;

    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(RemoveDeviceCommand))]
    private DeviceViewModel? _selectedDevice;

    [ObservableProperty] private int _usedAddresses;
    [ObservableProperty] private double _consumptionNormal;
    [ObservableProperty] private double _consumptionAlarm;
    [ObservableProperty] private double _lineResistance;
    [ObservableProperty] private double _voltageDropNormal;
    [ObservableProperty] private double _voltageDropAlarm;

    public MainViewModel()
    {
        // Subscribing on the collection rather than in AddDevice means a device added to Devices
        // by any caller is watched, and a removed one stops triggering recalculation.
        Devices.CollectionChanged += (_, e) =>
        {
            foreach (DeviceViewModel device in e.NewItems ?? new DeviceViewModel[0])
                device.PropertyChanged += OnDeviceChanged;
            foreach (DeviceViewModel device in e.OldItems ?? new DeviceViewModel[0])
                device.PropertyChanged -= OnDeviceChanged;
            Recalculate();
        };
    }

    public ObservableCollection<DeviceViewModel> Devices { get; } = new();

    [RelayCommand]
    private void AddDevice() => Devices.Add(new DeviceViewModel());

    [RelayCommand(CanExecute = nameof(CanRemoveDevice))]
    private void RemoveDevice() => Devices.Remove(SelectedDevice!);

    private bool CanRemoveDevice() => SelectedDevice is not null;

    partial void OnResistivityChanged(double value) => Recalculate();

    private void OnDeviceChanged(object? sender, PropertyChangedEventArgs e) => Recalculate();

    private void Recalculate()
    {
        // Setting each device's computed values raises its PropertyChanged, which lands back here.
        if (_recalculating)
            return;
        _recalculating = true;
        int addresses = 0;
        double length = 0, normal = 0, alarm = 0, dropNormal = 0, dropAlarm = 0;
        for (var i = 0; i < Devices.Count; i++)
        {
            var device = Devices[i];
            // Length is cumulative, so each device's resistance covers the cable from the block to
            // it: with resistivity 0.1 and lengths 100 then 50, the resistances are 10 and 15.
            length += device.CableLength;
            device.Number = i + 1;
            device.TotalLength = length;
            device.LineResistance = Resistivity * length;
            addresses += device.Count * device.Addresses;
            normal += device.Count * device.ConsumptionNormal;
            alarm += device.Count * device.ConsumptionAlarm;
            // Each device's current is taken across its own resistance, not the whole line's: 2
            // devices of 1 at 10 plus 3 of 2 at 15 give (20 + 90) / 1000 = 0.11.
            dropNormal += device.Count * device.ConsumptionNormal * device.LineResistance / 1000;
            dropAlarm += device.Count * device.ConsumptionAlarm * device.LineResistance / 1000;
        }
        UsedAddresses = addresses;
        ConsumptionNormal = normal;
        ConsumptionAlarm = alarm;
        LineResistance = Resistivity * length;
        VoltageDropNormal = dropNormal;
        VoltageDropAlarm = dropAlarm;
        _recalculating = false;
    }
}
