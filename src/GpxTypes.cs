/// <summary>
/// GPX values that the file itself may leave out.
/// </summary>
internal static class GpxTypes
{
    /// <summary>
    /// Symbol of a waypoint without a sym element: the placeholder icon.
    /// </summary>
    public const string symTypeDefault = "menu/special/00.png";
}
