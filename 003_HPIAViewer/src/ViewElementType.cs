namespace HPIA_Viewer
{
    /// <summary>
    /// The type attribute of a layout.xml element.
    /// </summary>
    public enum ViewElementType
    {
        Panel,
        Control,
        Spacer,
        Include
    }
}
