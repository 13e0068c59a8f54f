/// <summary>
/// Holds six strings fetched from StringTable once, when the class is first used, as public static
/// fields that any code can read or reassign.
/// </summary>
internal static class LookupStrings
{
    public static string LookupText1 = StringTable.Get(308277579);
    public static string LookupText2 = StringTable.Get(308277306);
    public static string LookupText3 = StringTable.Get(308277371);
    public static string LookupText4 = StringTable.Get(308277352);
    public static string LookupText5 = StringTable.Get(308277441);
    public static string LookupText6 = StringTable.Get(308278068);
}
