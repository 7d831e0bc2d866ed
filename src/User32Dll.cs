namespace Bridarex {
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Native window calls from user32.
	/// </summary>
	public class User32Dll {
		[DllImport ("user32.dll")]
		public static extern bool ShowWindow(IntPtr hWnd, ShowWindowCommand nCmdShow);

		[DllImport ("user32.dll")]
		public static extern uint SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int width, int height, SWP flags);
	}

	/// <summary>
	/// ShowWindow commands used here.
	/// </summary>
	public enum ShowWindowCommand {
		SW_SHOWNOACTIVATE = 4,
	}

	/// <summary>
	/// SetWindowPos flags used here.
	/// </summary>
	[Flags]
	public enum SWP : uint {
		NOACTIVATE = 0x0010,
	}
}
