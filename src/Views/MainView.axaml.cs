/*
 * The calculator's view: the resistivity, the device table and the line totals, hosted by
 * MainWindow on the desktop and set as the main view on single-view platforms.
 */
using Avalonia.Controls;

namespace Calculator.Views;

public sealed partial class MainView : UserControl
{
    public MainView() => InitializeComponent();
}
