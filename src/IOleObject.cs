namespace Bridarex {
	using System;
	using System.Drawing;
	using System.Runtime.InteropServices;

	/// <summary>
	/// The OLE object interface of a browser document. COM calls by slot, so the methods stand in
	/// vtable order up to GetExtent, the last one WebCapture calls.
	/// </summary>
	[ComImport, Guid("00000112-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IOleObject {
		[PreserveSig] int SetClientSite(IntPtr pClientSite);
		[PreserveSig] int GetClientSite(out IntPtr ppClientSite);
		[PreserveSig] int SetHostNames([MarshalAs(UnmanagedType.LPWStr)] string szContainerApp, [MarshalAs(UnmanagedType.LPWStr)] string szContainerObj);
		[PreserveSig] int Close(int dwSaveOption);
		[PreserveSig] int SetMoniker(int dwWhichMoniker, IntPtr pmk);
		[PreserveSig] int GetMoniker(int dwAssign, int dwWhichMoniker, out IntPtr ppmk);
		[PreserveSig] int InitFromData(IntPtr pDataObject, bool fCreation, int dwReserved);
		[PreserveSig] int GetClipboardData(int dwReserved, out IntPtr ppDataObject);
		[PreserveSig] int DoVerb(int iVerb, IntPtr lpmsg, IntPtr pActiveSite, int lindex, IntPtr hwndParent, ref Rectangle lprcPosRect);
		[PreserveSig] int EnumVerbs(out IntPtr ppEnumOleVerb);
		[PreserveSig] int Update();
		[PreserveSig] int IsUpToDate();
		[PreserveSig] int GetUserClassID(out Guid pClsid);
		[PreserveSig] int GetUserType(int dwFormOfType, out IntPtr pszUserType);
		[PreserveSig] int SetExtent(DVASPECT dwDrawAspect, ref Size psizel);
		[PreserveSig] int GetExtent(DVASPECT dwDrawAspect, out Size psizel);
	}
}
