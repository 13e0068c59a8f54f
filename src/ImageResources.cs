[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
internal sealed class ImageResources {
    
    private static global::System.Resources.ResourceManager resourceMan;
    
    private static global::System.Globalization.CultureInfo resourceCulture;
    
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal ImageResources() {
    }
    
    internal static global::System.Resources.ResourceManager GetResourceManager() {
        if (object.ReferenceEquals(resourceMan, null)) {
            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(StringTable.Get(308278450), typeof(ImageResources).Assembly);
            resourceMan = temp;
        }
        return resourceMan;
    }
    
    internal static global::System.Globalization.CultureInfo GetCulture() {
        return resourceCulture;
    }
    
    internal static void SetCulture(global::System.Globalization.CultureInfo value) {
        resourceCulture = value;
    }
    
    internal static System.Drawing.Bitmap GetBitmap001() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308261829), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap002() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308278431), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap003() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308278411), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap004() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308278501), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap005() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308252826), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap006() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308253003), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap007() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308254054), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap008() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308254013), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap009() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308278506), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap010() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308278491), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap011() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308253177), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap012() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308253330), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap013() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308253559), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap014() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308256491), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap015() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308252815), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap016() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308279094), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap017() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308279078), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap018() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308253097), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap019() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308253313), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap020() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308253035), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap021() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308279062), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap022() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308279047), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap023() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308279159), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap024() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308279142), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap025() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308253430), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap026() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308279126), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap027() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308253434), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap028() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308279119), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap029() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308253285), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap030() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308279218), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap031() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308279213), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap032() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308279196), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap033() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308256442), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap034() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308279177), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap035() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308279271), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap036() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308257457), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap037() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308279251), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap038() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308279232), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap039() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308278834), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap040() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308254058), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap041() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308278830), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap042() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308278811), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap043() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308278794), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap044() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308278906), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap045() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308278869), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap046() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308278862), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static byte[] GetBytes047() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308278963), resourceCulture);
        return ((byte[])(obj));
    }
    
    internal static byte[] GetBytes048() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308278957), resourceCulture);
        return ((byte[])(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap049() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308253367), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap050() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308278916), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap051() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308254028), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap052() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308278921), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap053() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308253661), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap054() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308279032), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap055() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308252964), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap056() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308279022), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap057() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308256485), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap058() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308279000), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap059() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308252885), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap060() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308275511), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap061() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308253419), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap062() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308253400), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap063() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308275501), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap064() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308252977), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap065() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308275486), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap066() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308275464), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap067() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308275578), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap068() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308275541), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap069() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308275527), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap070() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308275632), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap071() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308275616), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap072() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308275615), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap073() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308275593), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap074() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308275710), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap075() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308252953), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap076() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308275691), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap077() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308252791), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap078() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308275653), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap079() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308256415), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap080() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308275252), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap081() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308275262), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap082() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308275247), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap083() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308275227), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap084() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308275210), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap085() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308256350), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap086() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308275300), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap087() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308253499), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap088() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308275283), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap089() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308252970), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap090() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308256387), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap091() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308275266), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap092() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308275378), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap093() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308253647), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap094() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308275369), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap095() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308275352), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap096() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308256497), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap097() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308254041), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap098() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308275336), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap099() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308275429), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap100() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308253225), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap101() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308275413), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap102() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308275396), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap103() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308276020), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap104() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308253952), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap105() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308276004), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap106() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308253028), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap107() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308252888), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap108() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308252930), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static byte[] GetBytes109() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308276008), resourceCulture);
        return ((byte[])(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap110() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308275994), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap111() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308276085), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap112() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308276088), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap113() {
        object obj = GetResourceManager().GetObject(StringTable.Get(308276078), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
}
