/*
 * Shows a smoothed frames-per-second count in the top-left corner of the screen.
 */
using UnityEngine;

public class FPSDisplay : MonoBehaviour
{
    private float deltaTime = 0.0f;

    private void Update()
    {
        // Each frame moves the stored frame time 10% toward the newest one, for example from 0.020
        // toward 0.010 it becomes 0.019.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
    }

    void OnGUI()
    {
        int w = Screen.width, h = Screen.height;

        GUIStyle style = new GUIStyle();

        // Label height is 2% and font size 3% of screen height; on a 1080-pixel screen these are
        // 21 and 32 pixels.
        Rect rect = new Rect(0, 0, w, h * 2 / 100);
        style.alignment = TextAnchor.UpperLeft;
        style.fontSize = h * 3 / 100;
        style.normal.textColor = Color.white;
        float msec = deltaTime * 1000.0f;
        float fps = 1.0f / deltaTime;
        // Only argument 1, the fps value, appears in the text, rounded to a whole number.
        string text = string.Format("{1:0.} fps", msec, fps);
        GUI.Label(rect, text, style);
        style.alignment = TextAnchor.UpperRight;
    }
}
