/*
 * Stand-in for the licensed DeltaDesign theme that App.axaml names: it only hands on to Avalonia's
 * Fluent theme, so the requested theme variant is styled.
 */
using Avalonia.Styling;
using Avalonia.Themes.Fluent;

namespace Eremex.AvaloniaUI.Themes.DeltaDesign;

public sealed class DeltaDesignTheme : Styles
{
    public DeltaDesignTheme() => Add(new FluentTheme());
}
