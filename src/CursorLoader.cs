/*
 * Builds three mouse cursors from embedded byte arrays and caches each one in a static field after
 * its first use. Each public getter returns its cached cursor or, when the field is still null,
 * calls a private loader. The loader writes the bytes to a fresh temp file, has the Win32
 * LoadCursorFromFile call turn that file into a cursor handle, wraps the handle in a WinForms
 * Cursor, and deletes the file.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

internal sealed class CursorLoader
{
	private static Cursor crosshairCursor;

	private static Cursor panCursor;

	private static Cursor dragCursor;

	/// <summary>
	/// Win32 import that reads a cursor file from disk and returns its handle, or zero when loading
	/// fails.
	/// </summary>
	[DllImport("user32.dll", CharSet=CharSet.Ansi)]
	private static extern IntPtr LoadCursorFromFile(string path);

	/// <summary>
	/// Private constructor, so the class is reached only through its static getters.
	/// </summary>
	private CursorLoader()
	{
	}

	public static Cursor GetCrosshairCursor()
	{
		// Lazy cache: the loader runs only while the field is null, so the temp file work happens
		// once per cursor.
		if (!(CursorLoader.crosshairCursor == null))
		{
			return CursorLoader.crosshairCursor;
		}
		return CursorLoader.crosshairCursor = CursorLoader.LoadCrosshairCursor();
	}

	public static Cursor GetPanCursor()
	{
		if (!(CursorLoader.panCursor == null))
		{
			return CursorLoader.panCursor;
		}
		return CursorLoader.panCursor = CursorLoader.LoadPanCursor();
	}

	public static Cursor GetDragCursor()
	{
		if (!(CursorLoader.dragCursor == null))
		{
			return CursorLoader.dragCursor;
		}
		return CursorLoader.dragCursor = CursorLoader.LoadDragCursor();
	}

	private static Cursor LoadCrosshairCursor()
	{
		string tempFileName = Path.GetTempFileName();
		File.WriteAllBytes(tempFileName, ImageResources.GetBytes047());
		// The handle is created before the delete, because LoadCursorFromFile reads the file
		// during the call.
		Cursor result = new Cursor(CursorLoader.LoadCursorFromFile(tempFileName));
		File.Delete(tempFileName);
		return result;
	}

	private static Cursor LoadPanCursor()
	{
		string tempFileName = Path.GetTempFileName();
		File.WriteAllBytes(tempFileName, ImageResources.GetBytes048());
		Cursor result = new Cursor(CursorLoader.LoadCursorFromFile(tempFileName));
		File.Delete(tempFileName);
		return result;
	}

	private static Cursor LoadDragCursor()
	{
		string tempFileName = Path.GetTempFileName();
		File.WriteAllBytes(tempFileName, ImageResources.GetBytes109());
		Cursor result = new Cursor(CursorLoader.LoadCursorFromFile(tempFileName));
		File.Delete(tempFileName);
		return result;
	}
}
