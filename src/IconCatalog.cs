/*
 * Builds, once per process, two static lookup tables keyed by the same resource-path strings.
 * IconIndex maps each key to a two-number menu position, and IconList holds a 24×24 image under
 * that key, so a caller can look up both by one key. All work happens in the static constructor.
 * The runtime runs it before the first access to any member. Field initializers finish before its
 * body starts, so PlaceholderImage is already loaded when the body runs. Each IconIndex entry is
 * paired with an IconList image added right after it. Three extra images go only into IconList,
 * and a debug log line reports the IconIndex count.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using log4net.Appender;
using log4net.Layout;
using log4net.Repository.Hierarchy;
using Microsoft.Win32;
using Application=System.Windows.Forms.Application;
using ColorDepth=System.Windows.Forms.ColorDepth;
using DialogResult=System.Windows.Forms.DialogResult;
using Font=System.Drawing.Font;
using Image=System.Drawing.Image;
using ImageList=System.Windows.Forms.ImageList;
using TextBox=System.Windows.Forms.TextBox;

/// <summary>
/// Icons and menu positions for the menu items.
/// </summary>
internal sealed class IconCatalog
{
	/// <summary>
	/// Menu position for each menu item.
	/// </summary>
	public static SortedDictionary<string, int[]> IconIndex = new SortedDictionary<string, int[]>();

	/// <summary>
	/// Icons for each GPX menu item.
	/// </summary>
	public static ImageList IconList = new ImageList {ColorDepth = ColorDepth.Depth16Bit, ImageSize = new Size(24, 24)};

	/// <summary>
	/// Runs as a field initializer, ahead of the static constructor body, so the constructor can
	/// change this bitmap in place before copying it into IconList. The field stays public and
	/// writable. Changing it later does not change the copy already stored in IconList.
	/// </summary>
	public static Bitmap PlaceholderImage = ImageResources.GetBitmap031();

	/// <summary>
	/// Only do this once.
	/// </summary>
	static IconCatalog()
	{
		// Turns every pixel of exactly RGB 255,0,255 into a transparent pixel of this same bitmap.
		// It must run before the copy taken for "menu/special/00.png" further down, or that copy
		// would keep the opaque colour. Pixels even one step off that colour stay opaque.
		PlaceholderImage.MakeTransparent(Color.FromArgb(255, 0, 255)); // pink

		/* Available GPX menu items. */
		{
			// Each entry is written as a pair of calls with the same key string. The first stores
			// the menu position, a two-element array, and the second stores the image.
			// SortedDictionary.Add throws ArgumentException on a repeated key. Inside a static
			// constructor that surfaces as a TypeInitializationException, and the class then stays
			// unusable for the rest of the process. So a new key must be unique across the whole
			// list.
			IconIndex.Add("menu/bbt/bbt.ico", new[] { 1, 0 });
			// Copies the resource image into a new Bitmap before storing it. The ImageList is set
			// to 24×24 and 16-bit colour, so each image is scaled and reduced to that format
			// whatever its source size. Image indexes follow call order: this is index 0, and the
			// wiki image added next is index 1.
			IconList.Images.Add("menu/bbt/bbt.ico", new Bitmap(ImageResources.GetBitmap022()));
			IconIndex.Add("menu/wiki/wiki-icon-flat.ico", new[] { 6, 0 });
			IconList.Images.Add("menu/wiki/wiki-icon-flat.ico", new Bitmap(ImageResources.GetBitmap023()));
			IconIndex.Add("menu/wiki/wiki-icon-icons8.ico", new[] { 11, 0 });
			IconList.Images.Add("menu/wiki/wiki-icon-icons8.ico", new Bitmap(ImageResources.GetBitmap024()));
			IconIndex.Add("menu/java/20191123_logo.ico", new[] { 32, 0 });
			IconList.Images.Add("menu/java/20191123_logo.ico", new Bitmap(ImageResources.GetBitmap036()));
			// Worked lookup: IconIndex["menu/thunderbird/Thunderbird-Icon.ico"] returns {42, 0}.
			// Its image is the fifth one added, so IconList.Images.IndexOfKey for the same key
			// returns 4. The two tables line up only by key, never by position. IconIndex
			// enumerates in sorted key order, not in the order of these calls.
			IconIndex.Add("menu/thunderbird/Thunderbird-Icon.ico", new[] { 42, 0 });
			IconList.Images.Add("menu/thunderbird/Thunderbird-Icon.ico", new Bitmap(ImageResources.GetBitmap085()));
			IconIndex.Add("menu/thunderbird/KYUbiXuI-400x400.ico", new[] { 42, 2 });
			IconList.Images.Add("menu/thunderbird/KYUbiXuI-400x400.ico", new Bitmap(ImageResources.GetBitmap003()));
			IconIndex.Add("menu/thunderbird/KYUbiXuI-RXdtECXA-400x400.ico", new[] { 42, 5 });
			IconList.Images.Add("menu/thunderbird/KYUbiXuI-RXdtECXA-400x400.ico", new Bitmap(ImageResources.GetBitmap033()));
			IconIndex.Add("menu/thunderbird/unnamed.ico", new[] { 42, 7 });
			IconList.Images.Add("menu/thunderbird/unnamed.ico", new Bitmap(ImageResources.GetBitmap037()));
			IconIndex.Add("menu/thunderbird/uZffb3O8_400x400.ico", new[] { 42, 10 });
			IconList.Images.Add("menu/thunderbird/uZffb3O8_400x400.ico", new Bitmap(ImageResources.GetBitmap079()));
			IconIndex.Add("menu/thunderbird/V18XRSfd_400x400.ico", new[] { 42, 11 });
			IconList.Images.Add("menu/thunderbird/V18XRSfd_400x400.ico", new Bitmap(ImageResources.GetBitmap090()));
			IconIndex.Add("menu/thunderbird/V2auYdJf_400x400.ico", new[] { 42, 12 });
			IconList.Images.Add("menu/thunderbird/V2auYdJf_400x400.ico", new Bitmap(ImageResources.GetBitmap096()));
			// The arrays here reuse the first number of earlier entries with a different second
			// number, as {42, …}, {43, …} and {44, …} do. The code never checks either number for
			// uniqueness or order. Two keys may even carry equal positions without any error.
			IconIndex.Add("menu/thunderbird/Mq4plsuZ_400x400.ico", new[] { 43, 0 });
			IconList.Images.Add("menu/thunderbird/Mq4plsuZ_400x400.ico", new Bitmap(ImageResources.GetBitmap057()));
			IconIndex.Add("menu/thunderbird/n3jJveiS_400x400.ico", new[] { 43, 3 });
			IconList.Images.Add("menu/thunderbird/n3jJveiS_400x400.ico", new Bitmap(ImageResources.GetBitmap014()));
			IconIndex.Add("menu/thunderbird/6zWghmS2_400x400.ico", new[] { 44, 1 });
			IconList.Images.Add("menu/thunderbird/6zWghmS2_400x400.ico", new Bitmap(ImageResources.GetBitmap002()));
			IconIndex.Add("menu/thunderbird/700570.ico", new[] { 44, 2 });
			IconList.Images.Add("menu/thunderbird/700570.ico", new Bitmap(ImageResources.GetBitmap064()));
			IconIndex.Add("menu/thunderbird/XKrknoEi_400x400.ico", new[] { 44, 3 });
			IconList.Images.Add("menu/thunderbird/XKrknoEi_400x400.ico", new Bitmap(ImageResources.GetBitmap055()));
			IconIndex.Add("menu/thunderbird/rthc2o76_400x400.ico", new[] { 44, 5 });
			IconList.Images.Add("menu/thunderbird/rthc2o76_400x400.ico", new Bitmap(ImageResources.GetBitmap089()));
			IconIndex.Add("menu/thunderbird/icon_2__tuE0e.ico", new[] { 44, 6 });
			IconList.Images.Add("menu/thunderbird/icon_2__tuE0e.ico", new Bitmap(ImageResources.GetBitmap075()));
			IconIndex.Add("menu/thunderbird/Z1T7JytO_400x400.ico", new[] { 44, 7 });
			IconList.Images.Add("menu/thunderbird/Z1T7JytO_400x400.ico", new Bitmap(ImageResources.GetBitmap108()));
			IconIndex.Add("menu/thunderbird/OopQOGoU_400x400.ico", new[] { 44, 8 });
			IconList.Images.Add("menu/thunderbird/OopQOGoU_400x400.ico", new Bitmap(ImageResources.GetBitmap004()));
			IconIndex.Add("menu/thunderbird/bWVzVtQo_400x400.ico", new[] { 44, 10 });
			IconList.Images.Add("menu/thunderbird/bWVzVtQo_400x400.ico", new Bitmap(ImageResources.GetBitmap106()));
			IconIndex.Add("menu/thunderbird/170076.ico", new[] { 44, 11 });
			IconList.Images.Add("menu/thunderbird/170076.ico", new Bitmap(ImageResources.GetBitmap020()));
			// The second numbers within one first number are not contiguous, so code that reads
			// these positions must not assume there are no gaps. For example, {45, 1} through {45,
			// 10} follow {44, 11}, while {44, 9} is never added.
			IconIndex.Add("menu/thunderbird/BBqclzSH_400x400.ico", new[] { 45, 1 });
			IconList.Images.Add("menu/thunderbird/BBqclzSH_400x400.ico", new Bitmap(ImageResources.GetBitmap056()));
			IconIndex.Add("menu/thunderbird/rr1vyNSA_400x400.ico", new[] { 45, 2 });
			IconList.Images.Add("menu/thunderbird/rr1vyNSA_400x400.ico", new Bitmap(ImageResources.GetBitmap006()));
			IconIndex.Add("menu/thunderbird/I-ca9LwHS.ico", new[] { 45, 3 });
			IconList.Images.Add("menu/thunderbird/I-ca9LwHS.ico", new Bitmap(ImageResources.GetBitmap063()));
			IconIndex.Add("menu/thunderbird/2doZ2BfECk0o2GAuLniD88.ico", new[] { 45, 4 });
			IconList.Images.Add("menu/thunderbird/2doZ2BfECk0o2GAuLniD88.ico", new Bitmap(ImageResources.GetBitmap018()));
			IconIndex.Add("menu/thunderbird/1bw6gBWFCk4o4Svt3M7e8y.ico", new[] { 45, 5 });
			IconList.Images.Add("menu/thunderbird/1bw6gBWFCk4o4Svt3M7e8y.ico", new Bitmap(ImageResources.GetBitmap044()));
			IconIndex.Add("menu/thunderbird/1bw6mznFCk2o4Svt3M7eAz.ico", new[] { 45, 6 });
			IconList.Images.Add("menu/thunderbird/1bw6mznFCk2o4Svt3M7eAz.ico", new Bitmap(ImageResources.GetBitmap095()));
			IconIndex.Add("menu/thunderbird/5J58R53ACk0o4Svt3M7eay.ico", new[] { 45, 7 });
			IconList.Images.Add("menu/thunderbird/5J58R53ACk0o4Svt3M7eay.ico", new Bitmap(ImageResources.GetBitmap011()));
			IconIndex.Add("menu/thunderbird/1bw6hqJFCk4o4Svt3M7eA1.ico", new[] { 45, 8 });
			IconList.Images.Add("menu/thunderbird/1bw6hqJFCk4o4Svt3M7eA1.ico", new Bitmap(ImageResources.GetBitmap052()));
			IconIndex.Add("menu/thunderbird/5J58R9T9Ck4o4Svt3M7eAx.ico", new[] { 45, 9 });
			IconList.Images.Add("menu/thunderbird/5J58R9T9Ck4o4Svt3M7eAx.ico", new Bitmap(ImageResources.GetBitmap098()));
			IconIndex.Add("menu/thunderbird/ZmK9tzrGCk4o4Svt3M7eaZ.ico", new[] { 45, 10 });
			IconList.Images.Add("menu/thunderbird/ZmK9tzrGCk4o4Svt3M7eaZ.ico", new Bitmap(ImageResources.GetBitmap039()));
			IconIndex.Add("menu/thunderbird/o8cM8pZACk4o4Svt3M7eaw.ico", new[] { 46, 1 });
			IconList.Images.Add("menu/thunderbird/o8cM8pZACk4o4Svt3M7eaw.ico", new Bitmap(ImageResources.GetBitmap034()));
			IconIndex.Add("menu/thunderbird/eSUypuf3Ck4o4Svt3M7eaq.ico", new[] { 46, 4 });
			IconList.Images.Add("menu/thunderbird/eSUypuf3Ck4o4Svt3M7eaq.ico", new Bitmap(ImageResources.GetBitmap092()));
			IconIndex.Add("menu/thunderbird/KUzg8gkxCk0o4Svt3M7eBx.ico", new[] { 46, 5 });
			IconList.Images.Add("menu/thunderbird/KUzg8gkxCk0o4Svt3M7eBx.ico", new Bitmap(ImageResources.GetBitmap077()));
			IconIndex.Add("menu/thunderbird/0WLCOXEbCk0o4Svt3M7eBy.ico", new[] { 46, 6 });
			IconList.Images.Add("menu/thunderbird/0WLCOXEbCk0o4Svt3M7eBy.ico", new Bitmap(ImageResources.GetBitmap026()));
			// Keys are compared by SortedDictionary's default string comparer, which is
			// case-sensitive. ImageList key lookup ignores case. Two keys that differ only in
			// letter case would therefore be two IconIndex entries but would resolve to a single
			// image in IconList.
			IconIndex.Add("menu/thunderbird/tZ2A4pd5Ck2o4Svt3M7eax.ico", new[] { 47, 1 });
			IconList.Images.Add("menu/thunderbird/tZ2A4pd5Ck2o4Svt3M7eax.ico", new Bitmap(ImageResources.GetBitmap042()));
			IconIndex.Add("menu/thunderbird/UTpLb8YsCk4o4Svt3M7ea5.ico", new[] { 47, 2 });
			IconList.Images.Add("menu/thunderbird/UTpLb8YsCk4o4Svt3M7ea5.ico", new Bitmap(ImageResources.GetBitmap016()));
			IconIndex.Add("menu/thunderbird/2ajQ16YjCk0o4Svt3M7eay.ico", new[] { 47, 3 });
			IconList.Images.Add("menu/thunderbird/2ajQ16YjCk0o4Svt3M7eay.ico", new Bitmap(ImageResources.GetBitmap017()));
			IconIndex.Add("menu/thunderbird/hfpnxLI4Ck2o4Svt3M7eaz.ico", new[] { 47, 5 });
			IconList.Images.Add("menu/thunderbird/hfpnxLI4Ck2o4Svt3M7eaz.ico", new Bitmap(ImageResources.GetBitmap083()));
			IconIndex.Add("menu/thunderbird/GN9AR5ECCk0o4Svt3M7eaw.ico", new[] { 47, 6 });
			IconList.Images.Add("menu/thunderbird/GN9AR5ECCk0o4Svt3M7eaw.ico", new Bitmap(ImageResources.GetBitmap005()));
			IconIndex.Add("menu/thunderbird/pS4bLrYrCk2o4Svt3M7ea0.ico", new[] { 47, 7 });
			IconList.Images.Add("menu/thunderbird/pS4bLrYrCk2o4Svt3M7ea0.ico", new Bitmap(ImageResources.GetBitmap015()));
			IconIndex.Add("menu/thunderbird/3UC20Ukl3M7eazBuC.ico", new[] { 47, 8 });
			IconList.Images.Add("menu/thunderbird/3UC20Ukl3M7eazBuC.ico", new Bitmap(ImageResources.GetBitmap045()));
			IconIndex.Add("menu/thunderbird/1K4UBDYF2A6C2LurHNB5v6.ico", new[] { 47, 9 });
			IconList.Images.Add("menu/thunderbird/1K4UBDYF2A6C2LurHNB5v6.ico", new Bitmap(ImageResources.GetBitmap059()));
			IconIndex.Add("menu/thunderbird/4dCAKPICCk4o4Svt3M7eay.ico", new[] { 47, 10 });
			IconList.Images.Add("menu/thunderbird/4dCAKPICCk4o4Svt3M7eay.ico", new Bitmap(ImageResources.GetBitmap107()));
			IconIndex.Add("menu/thunderbird/pj8W5IuZCk4o4Svt3M7ea0.ico", new[] { 47, 11 });
			IconList.Images.Add("menu/thunderbird/pj8W5IuZCk4o4Svt3M7ea0.ico", new Bitmap(ImageResources.GetBitmap076()));
			IconIndex.Add("menu/thunderbird/2XJpbGcvCk4o4Svt3M7e7a.ico", new[] { 47, 12 });
			IconList.Images.Add("menu/thunderbird/2XJpbGcvCk4o4Svt3M7e7a.ico", new Bitmap(ImageResources.GetBitmap087()));
			IconIndex.Add("menu/thunderbird/0TvdEe4oCk4o4Svt3M7eay.ico", new[] { 47, 15 });
			IconList.Images.Add("menu/thunderbird/0TvdEe4oCk4o4Svt3M7eay.ico", new Bitmap(ImageResources.GetBitmap041()));
			IconIndex.Add("menu/thunderbird/EKc0sTAaCk2o4Svt3M7e7j.ico", new[] { 47, 22 });
			IconList.Images.Add("menu/thunderbird/EKc0sTAaCk2o4Svt3M7e7j.ico", new Bitmap(ImageResources.GetBitmap103()));
			// Adding an entry needs both calls with an identical key. A key added to IconIndex
			// without its image leaves a menu position whose IndexOfKey lookup in IconList returns
			// -1. An image added alone has no position.
			IconIndex.Add("menu/thunderbird/ksDpz2hmCk4o4Svt3M7ea3.ico", new[] { 48, 0 });
			IconList.Images.Add("menu/thunderbird/ksDpz2hmCk4o4Svt3M7ea3.ico", new Bitmap(ImageResources.GetBitmap013()));
			IconIndex.Add("menu/thunderbird/4WPkg3_VCk2o4Svt3M7ea8.ico", new[] { 48, 1 });
			IconList.Images.Add("menu/thunderbird/4WPkg3_VCk2o4Svt3M7ea8.ico", new Bitmap(ImageResources.GetBitmap082()));
			IconIndex.Add("menu/thunderbird/25K3yW2tCk2o4Svt3M7eaG.ico", new[] { 48, 2 });
			IconList.Images.Add("menu/thunderbird/25K3yW2tCk2o4Svt3M7eaG.ico", new Bitmap(ImageResources.GetBitmap060()));
			IconIndex.Add("menu/thunderbird/1pPX2kOLCk2o4Svt3M7eaH.ico", new[] { 48, 3 });
			IconList.Images.Add("menu/thunderbird/1pPX2kOLCk2o4Svt3M7eaH.ico", new Bitmap(ImageResources.GetBitmap021()));
			IconIndex.Add("menu/thunderbird/5_DfVlncCk4o4Svt3M7ehA.ico", new[] { 48, 6 });
			IconList.Images.Add("menu/thunderbird/5_DfVlncCk4o4Svt3M7ehA.ico", new Bitmap(ImageResources.GetBitmap010()));
			// Entries from here on use ".png" as well as ".ico" in their keys. The key is only a
			// string label for both tables, and the image data comes from the ImageResources call,
			// not from any file at that path.
			IconIndex.Add("menu/icons8/icons8-restaurant-64.png", new[] { 65, 0 });
			IconList.Images.Add("menu/icons8/icons8-restaurant-64.png", new Bitmap(ImageResources.GetBitmap038()));
			IconIndex.Add("menu/icons8/icons8-volunteer-64.png", new[] { 66, 0 });
			IconList.Images.Add("menu/icons8/icons8-volunteer-64.png", new Bitmap(ImageResources.GetBitmap091()));
			IconIndex.Add("menu/icons8/icons8-restaurant-tools-64.png", new[] { 71, 0 });
			IconList.Images.Add("menu/icons8/icons8-restaurant-tools-64.png", new Bitmap(ImageResources.GetBitmap009()));
			IconIndex.Add("menu/icons8/icons8-wheelchair-64.png", new[] { 74, 0 });
			IconList.Images.Add("menu/icons8/icons8-wheelchair-64.png", new Bitmap(ImageResources.GetBitmap078()));
			IconIndex.Add("menu/icons8/icons8-limit-speed-64.png", new[] { 76, 0 });
			IconList.Images.Add("menu/icons8/icons8-limit-speed-64.png", new Bitmap(ImageResources.GetBitmap053()));
			IconIndex.Add("menu/icons8/icons8-silence-64.png", new[] { 79, 0 });
			IconList.Images.Add("menu/icons8/icons8-silence-64.png", new Bitmap(ImageResources.GetBitmap093()));
			IconIndex.Add("menu/icons8/rs26.ico", new[] { 80, 0 });
			IconList.Images.Add("menu/icons8/rs26.ico", new Bitmap(ImageResources.GetBitmap035()));
			IconIndex.Add("menu/icons8/us30.ico", new[] { 81, 0 });
			IconList.Images.Add("menu/icons8/us30.ico", new Bitmap(ImageResources.GetBitmap100()));
			IconIndex.Add("menu/icons8/rs24.ico", new[] { 82, 0 });
			IconList.Images.Add("menu/icons8/rs24.ico", new Bitmap(ImageResources.GetBitmap088()));
			IconIndex.Add("menu/icons8/m320.ico", new[] { 83, 0 });
			IconList.Images.Add("menu/icons8/m320.ico", new Bitmap(ImageResources.GetBitmap094()));
			IconIndex.Add("menu/icons8/rs26-1.ico", new[] { 85, 0 });
			IconList.Images.Add("menu/icons8/rs26-1.ico", new Bitmap(ImageResources.GetBitmap029()));
			IconIndex.Add("menu/icons8/rs26-2.ico", new[] { 87, 0 });
			IconList.Images.Add("menu/icons8/rs26-2.ico", new Bitmap(ImageResources.GetBitmap030()));
			IconIndex.Add("menu/icons8/rs24-1.ico", new[] { 88, 0 });
			IconList.Images.Add("menu/icons8/rs24-1.ico", new Bitmap(ImageResources.GetBitmap086()));
			// Here the same first number takes two second numbers, {89, 4} and {89, 5}. The first
			// numbers from 80 to 88 each appear once with second number 0.
			IconIndex.Add("menu/icons8/rs26-3.ico", new[] { 89, 4 });
			IconList.Images.Add("menu/icons8/rs26-3.ico", new Bitmap(ImageResources.GetBitmap049()));
			IconIndex.Add("menu/icons8/kl13.ico", new[] { 89, 5 });
			IconList.Images.Add("menu/icons8/kl13.ico", new Bitmap(ImageResources.GetBitmap001()));
			// The {100, …} block holds thirteen entries, the largest group under one first number
			// in the list. Its second numbers run from 0 to 21 with gaps.
			IconIndex.Add("menu/icons8/rs26-4.ico", new[] { 100, 0 });
			IconList.Images.Add("menu/icons8/rs26-4.ico", new Bitmap(ImageResources.GetBitmap058()));
			IconIndex.Add("menu/icons8/rs26-5.ico", new[] { 100, 1 });
			IconList.Images.Add("menu/icons8/rs26-5.ico", new Bitmap(ImageResources.GetBitmap012()));
			IconIndex.Add("menu/icons8/rs26-6.ico", new[] { 100, 3 });
			IconList.Images.Add("menu/icons8/rs26-6.ico", new Bitmap(ImageResources.GetBitmap019()));
			IconIndex.Add("menu/icons8/kl2-8.ico", new[] { 100, 5 });
			IconList.Images.Add("menu/icons8/kl2-8.ico", new Bitmap(ImageResources.GetBitmap025()));
			IconIndex.Add("menu/icons8/m9_n15-9.ico", new[] { 100, 6 });
			IconList.Images.Add("menu/icons8/m9_n15-9.ico", new Bitmap(ImageResources.GetBitmap027()));
			IconIndex.Add("menu/icons8/kl2.ico", new[] { 100, 11 });
			IconList.Images.Add("menu/icons8/kl2.ico", new Bitmap(ImageResources.GetBitmap061()));
			IconIndex.Add("menu/icons8/rs21.ico", new[] { 100, 12 });
			IconList.Images.Add("menu/icons8/rs21.ico", new Bitmap(ImageResources.GetBitmap062()));
			IconIndex.Add("menu/icons8/kl6.ico", new[] { 100, 13 });
			IconList.Images.Add("menu/icons8/kl6.ico", new Bitmap(ImageResources.GetBitmap073()));
			IconIndex.Add("menu/icons8/m320-1.ico", new[] { 100, 16 });
			IconList.Images.Add("menu/icons8/m320-1.ico", new Bitmap(ImageResources.GetBitmap008()));
			IconIndex.Add("menu/icons8/m320-2.ico", new[] { 100, 17 });
			IconList.Images.Add("menu/icons8/m320-2.ico", new Bitmap(ImageResources.GetBitmap099()));
			IconIndex.Add("menu/icons8/m320-3.ico", new[] { 100, 18 });
			IconList.Images.Add("menu/icons8/m320-3.ico", new Bitmap(ImageResources.GetBitmap102()));
			IconIndex.Add("menu/icons8/m320-4.ico", new[] { 100, 19 });
			IconList.Images.Add("menu/icons8/m320-4.ico", new Bitmap(ImageResources.GetBitmap104()));
			IconIndex.Add("menu/icons8/rs26-7.ico", new[] { 100, 21 });
			IconList.Images.Add("menu/icons8/rs26-7.ico", new Bitmap(ImageResources.GetBitmap043()));
			// The {102, …} group has only second numbers 4, 10 and 22, which again shows that the
			// second value is not a dense index.
			IconIndex.Add("menu/icons8/us30-1.ico", new[] { 102, 4 });
			IconList.Images.Add("menu/icons8/us30-1.ico", new Bitmap(ImageResources.GetBitmap007()));
			IconIndex.Add("menu/icons8/us1.ico", new[] { 102, 10 });
			IconList.Images.Add("menu/icons8/us1.ico", new Bitmap(ImageResources.GetBitmap040()));
			IconIndex.Add("menu/icons8/kl13-1.ico", new[] { 102, 22 });
			IconList.Images.Add("menu/icons8/kl13-1.ico", new Bitmap(ImageResources.GetBitmap097()));
			// This entry returns to first number 27 after the 100-range ones. Call order has no
			// effect on IconIndex, which stays sorted by key, but it does fix the ImageList index
			// each image receives.
			IconIndex.Add("menu/icons8/icons8-castle-64.png", new[] { 27, 1 });
			IconList.Images.Add("menu/icons8/icons8-castle-64.png", new Bitmap(ImageResources.GetBitmap051()));
			IconIndex.Add("menu/waymarked/UKrwm.png", new[] { 27, 2 });
			IconList.Images.Add("menu/waymarked/UKrwm.png", new Bitmap(ImageResources.GetBitmap084()));
			IconIndex.Add("menu/waymarked/zvxrt.png", new[] { 27, 7 });
			IconList.Images.Add("menu/waymarked/zvxrt.png", new Bitmap(ImageResources.GetBitmap072()));
			IconIndex.Add("menu/waymarked/wild.png", new[] { 27, 8 });
			IconList.Images.Add("menu/waymarked/wild.png", new Bitmap(ImageResources.GetBitmap070()));
			IconIndex.Add("menu/waymarked/rwgrid.png", new[] { 27, 9 });
			IconList.Images.Add("menu/waymarked/rwgrid.png", new Bitmap(ImageResources.GetBitmap068()));
			IconIndex.Add("menu/waymarked/icons8-compass-64.png", new[] { 27, 11 });
			IconList.Images.Add("menu/waymarked/icons8-compass-64.png", new Bitmap(ImageResources.GetBitmap065()));
			IconIndex.Add("menu/waymarked/UKgeo.png", new[] { 27, 12 });
			IconList.Images.Add("menu/waymarked/UKgeo.png", new Bitmap(ImageResources.GetBitmap069()));
			IconIndex.Add("menu/waymarked/wet.png", new[] { 27, 13 });
			IconList.Images.Add("menu/waymarked/wet.png", new Bitmap(ImageResources.GetBitmap071()));
			// {27, 10} is added after {27, 13}. Nothing in either table depends on the position
			// arrays being added in ascending order.
			IconIndex.Add("menu/waymarked/rwnw.png", new[] { 27, 10 });
			IconList.Images.Add("menu/waymarked/rwnw.png", new Bitmap(ImageResources.GetBitmap066()));
			IconIndex.Add("menu/waymarked/rwcw.png", new[] { 27, 21 });
			IconList.Images.Add("menu/waymarked/rwcw.png", new Bitmap(ImageResources.GetBitmap067()));

			// The placeholder is added only to IconList, so it has an image index but no menu
			// position. The copy is taken after the transparency step above.
			IconList.Images.Add("menu/special/00.png", new Bitmap(PlaceholderImage));
			// This image and the next one are also IconList-only. That makes 98 images in IconList
			// against 95 keys in IconIndex.
			IconList.Images.Add("menu/special/telescope.gif", new Bitmap(ImageResources.GetBitmap105()));
			IconList.Images.Add("menu/special/telephone_circle-512.png", new Bitmap(ImageResources.GetBitmap054()));
			// The logger is named after the type that declares the running static constructor,
			// which is IconCatalog itself.
			ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
			// Reports only the IconIndex count, 95 with the entries above, so the three
			// IconList-only images are not included. The message string is built before log4net
			// checks whether debug output is enabled.
			log.Debug("Enumerated "+IconIndex.Count+" Menu items");
		}
	}
}
