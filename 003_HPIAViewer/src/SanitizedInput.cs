namespace HPIA_Viewer
{
    /// <summary>
    /// The only keys that reach the viewer's controls; every other key is blocked.
    /// </summary>
    public enum SanitizedInput
    {
        Tab,
        Up,
        Down,
        Left,
        Right,
        PageUp,
        PageDown
    }

    /// <summary>
    /// Implemented by Main and by every control that acts on keys while it is the current tab stop.
    /// </summary>
    public interface ISanitizedKeyboardInterface
    {
        bool KeyPressed(SanitizedInput WhatKey, bool Ctrl, bool Shift);
    }
}
