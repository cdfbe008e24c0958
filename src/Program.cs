/*
 * The start: configures the App with the detected platform and the bundled Inter font, then runs
 * it under the classic desktop lifetime.
 */
using System;
using Avalonia;

namespace Calculator;

internal static class Program
{
    [STAThread]
    public static void Main(string[] args) =>
        AppBuilder.Configure<App>().UsePlatformDetect().WithInterFont().StartWithClassicDesktopLifetime(args);
}
