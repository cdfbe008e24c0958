/*
 * The main window: loads its XAML and titles itself with ProgramName and the assembly's version.
 */
using Avalonia.Controls;

namespace Calculator.Views;

public sealed partial class MainWindow : Window
{
    public MainWindow()
    {
        InitializeComponent();
        Title = string.Format((string)this.FindResource("ProgramName")!, GetType().Assembly.GetName().Version);
    }
}
