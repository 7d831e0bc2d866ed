/*
 * Holds the special SetWindowPos insert-after handles for z-order placement and the GetDeviceCaps
 * indexes for pixels per logical inch.
 */
namespace Bridarex {
	using System;

	public class HwndInsertAfter {
		public static IntPtr HWND_TOP       = IntPtr.Zero;
		public static IntPtr HWND_BOTTOM    = new IntPtr(1);
		public static IntPtr HWND_TOPMOST   = new IntPtr(-1);
		public static IntPtr HWND_NOTOPMOST = new IntPtr(-2);
	}

	/// <summary>
	/// GetDeviceCaps indexes used here.
	/// </summary>
	public enum DEVICECAPS {
		LOGPIXELSX = 88,
		LOGPIXELSY = 90,
	}
}
