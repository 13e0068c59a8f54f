internal static class LookupStrings
{
    public static string LookupText1 = StringTable.abf(308277579);
    public static string LookupText2 = StringTable.abf(308277306);
    public static string LookupText3 = StringTable.abf(308277371);
    public static string LookupText4 = StringTable.abf(308277352);
    public static string LookupText5 = StringTable.abf(308277441);
    public static string LookupText6 = StringTable.abf(308278068);
}
