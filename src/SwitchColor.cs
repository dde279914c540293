/// <summary>
/// The switch colours that ColorWrapper maps to Unity colours.
/// </summary>
public enum SwitchColor
{
    White,
    Red,
    Blue,
    Green,
    Yellow,
    Cyan,
    Magenta
}
