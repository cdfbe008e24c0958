/*
 * The address-line calculation as the main window drives it: resistivity, devices added through
 * the command and typed into, then changed and removed.
 */
using Calculator.ViewModels;
using Xunit;

namespace Calculator.Tests;

/// <summary>
/// Drives a two-device line at resistivity 0.1 through the commands and checks hand-worked totals:
/// 2 devices of one address drawing 1 and 5 on 100 of cable, then 3 of two addresses drawing 2 and
/// 10 on 50, give 8 addresses, consumption 8 and 40, and resistances 10 and 15. Lengthening the
/// first cable to 200 moves both positions, so the drops become 0.04 + 0.15 and 0.2 + 0.75;
/// removing the second leaves only the first's values. Remove is enabled only while a device is
/// selected, and AssertTotals compares doubles to nine decimal places.
/// </summary>
public sealed class MainViewModelTests
{
    [Fact]
    public void TotalsFollowInputsAndRemoval()
    {
        var line = new MainViewModel { Resistivity = 0.1 };
        Assert.False(line.RemoveDeviceCommand.CanExecute(null));
        line.AddDeviceCommand.Execute(null);
        line.AddDeviceCommand.Execute(null);
        var (first, second) = (line.Devices[0], line.Devices[1]);
        (first.Count, first.ConsumptionNormal, first.ConsumptionAlarm, first.CableLength) = (2, 1, 5, 100);
        (second.Count, second.Addresses, second.ConsumptionNormal, second.ConsumptionAlarm, second.CableLength) =
            (3, 2, 2, 10, 50);

        Assert.Equal((1, 100.0, 2, 150.0), (first.Number, first.TotalLength, second.Number, second.TotalLength));
        Assert.Equal(10, first.LineResistance, 9);
        Assert.Equal(15, second.LineResistance, 9);
        AssertTotals(line, 8, 8, 40, 15, 0.11, 0.55);

        first.CableLength = 200;
        AssertTotals(line, 8, 8, 40, 25, 0.04 + 0.15, 0.2 + 0.75);

        line.SelectedDevice = second;
        line.RemoveDeviceCommand.Execute(null);
        AssertTotals(line, 2, 2, 10, 20, 0.04, 0.2);
        line.SelectedDevice = null;
        Assert.False(line.RemoveDeviceCommand.CanExecute(null));
    }

    private static void AssertTotals(MainViewModel line, int addresses, double normal, double alarm,
        double resistance, double dropNormal, double dropAlarm)
    {
        Assert.Equal(addresses, line.UsedAddresses);
        Assert.Equal(normal, line.ConsumptionNormal, 9);
        Assert.Equal(alarm, line.ConsumptionAlarm, 9);
        Assert.Equal(resistance, line.LineResistance, 9);
        Assert.Equal(dropNormal, line.VoltageDropNormal, 9);
        Assert.Equal(dropAlarm, line.VoltageDropAlarm, 9);
    }
}
