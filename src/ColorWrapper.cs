/*
 * Maps a SwitchColor value to the Unity color with the same name.
 */
using UnityEngine;

public static class ColorWrapper 
{
    public static Color EnumToColor(SwitchColor switchColor)
    {
        // Any SwitchColor value without a branch below returns this white default, so the White
        // branch yields the same result as no match.
        Color result = Color.white;

        if (switchColor == SwitchColor.White)
        {
            result = Color.white;
        }
        else if (switchColor == SwitchColor.Red)
        {
            result = Color.red;
        }
        else if (switchColor == SwitchColor.Blue)
        {
            result = Color.blue;
        }
        else if (switchColor == SwitchColor.Green)
        {
            result = Color.green;
        }
        else if (switchColor == SwitchColor.Yellow)
        {
            result = Color.yellow;
        }
        else if (switchColor == SwitchColor.Cyan)
        {
            result = Color.cyan;
        }
        else if (switchColor == SwitchColor.Magenta)
        {
            result = Color.magenta;
        }

        return result;
    }
}
