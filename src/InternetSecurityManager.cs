/*
 * Declares handler shapes for zone and URL-action queries and a helper that is both the service
 * provider the browser queries and the security manager it gets back. The browser reaches the
 * helper only after Attach has proffered it. Each call then lands in an explicit interface method,
 * which answers through an event handler or defers. The nested COM interfaces mark with
 * PreserveSig the methods whose HRESULTs the code must return or check as plain ints.
 */
using System;

namespace Bridarex
{
  /// <summary>
  /// The handler's return value goes straight back to the browser as the HRESULT of MapUrlToZone.
  /// </summary>
  public delegate int MapUrlToZoneEventHandler(string pwszUrl, out int pdwZone, int dwFlags);

  /// <summary>
  /// pContext is a single Byte here, while the COM method receives a pointer; ProcessUrlAction
  /// passes 0 in its place, so handlers never see the context.
  /// </summary>
  public delegate int ProcessUrlActionEventHandler(string pwszUrl, int dwAction, out Byte pPolicy, int cbPolicy, Byte pContext, int cbContext, int dwFlags, int dwReserved);
}

namespace Bridarex
{
  using System.Runtime.InteropServices;
  using System.Windows.Forms;

  /// <summary>
  /// Offers the browser a security manager of its own: Attach proffers this object through the
  /// browser's IProfferService, and the browser then asks it for every zone and URL action.
  /// MapUrlToZone and ProcessUrlAction are passed to the events of the same name; with no handler,
  /// and for every other call, it answers INET_E_DEFAULT_ACTION so the browser decides itself.
  /// </summary>
  public class InternetSecurityManagerHelper : InternetSecurityManagerHelper.IServiceProvider, InternetSecurityManagerHelper.IInternetSecurityManager
  {
    internal const int INET_E_DEFAULT_ACTION = unchecked((int)0x800C0011);
    /// <summary>
    /// Returned by QueryService for any service or interface other than the security manager.
    /// </summary>
    private const int E_NOINTERFACE = unchecked((int)0x80004002);
    private static Guid IID_IProfferService = new Guid("cb728b20-f786-11ce-92ad-00aa00a74cd0");
    private static Guid IID_IInternetSecurityManager = new Guid("79eac9ee-baf9-11ce-8c82-00aa004ba90b");

    /// <summary>
    /// Written by ProfferService to identify this registration with the browser.
    /// </summary>
    private int cookie;

    public event MapUrlToZoneEventHandler MapUrlToZone;
    public event ProcessUrlActionEventHandler ProcessUrlAction;

    /// <summary>
    /// Returns without registering anything if the control's ActiveXInstance is not yet available,
    /// does not expose IServiceProvider, or fails the query. In those cases the browser keeps its
    /// own security manager. ProfferService has no PreserveSig, so a failing HRESULT from it
    /// surfaces as a COMException.
    /// </summary>
    public void Attach(WebBrowser browser)
    {
      IServiceProvider serviceProvider = browser.ActiveXInstance as IServiceProvider;
      if (serviceProvider == null)
      {
        return;
      }
      // The proffer service is requested with its own IID as both the service ID and the interface
      // ID.
      Guid sid = IID_IProfferService;
      Guid iid = IID_IProfferService;
      IntPtr pointer;
      if (serviceProvider.QueryService(ref sid, ref iid, out pointer) != 0 || pointer == IntPtr.Zero)
      {
        return;
      }
      // The runtime wrapper holds its own reference, so the reference that QueryService added is
      // released at once.
      IProfferService profferService = (IProfferService)Marshal.GetObjectForIUnknown(pointer);
      Marshal.Release(pointer);
      Guid service = IID_IInternetSecurityManager;
      profferService.ProfferService(ref service, this, out this.cookie);
    }

    /// <summary>
    /// Answers only when both GUIDs name the security manager. GetComInterfaceForObject returns an
    /// AddRef'd pointer that the browser then owns.
    /// </summary>
    int IServiceProvider.QueryService(ref Guid guidService, ref Guid riid, out IntPtr ppvObject)
    {
      ppvObject = IntPtr.Zero;
      if (guidService != IID_IInternetSecurityManager || riid != IID_IInternetSecurityManager)
      {
        return E_NOINTERFACE;
      }
      ppvObject = Marshal.GetComInterfaceForObject(this, typeof(IInternetSecurityManager));
      return 0;
    }

    int IInternetSecurityManager.SetSecuritySite(IntPtr pSite) { return INET_E_DEFAULT_ACTION; }
    int IInternetSecurityManager.GetSecuritySite(out IntPtr pSite) { pSite = IntPtr.Zero; return INET_E_DEFAULT_ACTION; }

    /// <summary>
    /// The out value is set to 0 first so it is assigned even when no handler exists. The delegate
    /// is copied to a local so that an unsubscribe between the check and the call cannot leave it
    /// null.
    /// </summary>
    int IInternetSecurityManager.MapUrlToZone(string pwszUrl, out int pdwZone, int dwFlags)
    {
      pdwZone = 0;
      MapUrlToZoneEventHandler handler = this.MapUrlToZone;
      return handler == null ? INET_E_DEFAULT_ACTION : handler(pwszUrl, out pdwZone, dwFlags);
    }

    int IInternetSecurityManager.GetSecurityId(string pwszUrl, IntPtr pbSecurityId, ref int pcbSecurityId, IntPtr dwReserved) { return INET_E_DEFAULT_ACTION; }

    int IInternetSecurityManager.ProcessUrlAction(string pwszUrl, int dwAction, out byte pPolicy, int cbPolicy, IntPtr pContext, int cbContext, int dwFlags, int dwReserved)
    {
      pPolicy = 0;
      ProcessUrlActionEventHandler handler = this.ProcessUrlAction;
      // The context pointer is not forwarded; the handler gets 0 in its place.
      return handler == null ? INET_E_DEFAULT_ACTION : handler(pwszUrl, dwAction, out pPolicy, cbPolicy, 0, cbContext, dwFlags, dwReserved);
    }

    int IInternetSecurityManager.QueryCustomPolicy(string pwszUrl, ref Guid guidKey, out IntPtr ppPolicy, out int pcbPolicy, IntPtr pContext, int cbContext, int dwReserved) { ppPolicy = IntPtr.Zero; pcbPolicy = 0; return INET_E_DEFAULT_ACTION; }
    int IInternetSecurityManager.SetZoneMapping(int dwZone, string lpszPattern, int dwFlags) { return INET_E_DEFAULT_ACTION; }
    int IInternetSecurityManager.GetZoneMappings(int dwZone, out IntPtr ppenumString, int dwFlags) { ppenumString = IntPtr.Zero; return INET_E_DEFAULT_ACTION; }

    /// <summary>
    /// Nested so that it does not clash with System.IServiceProvider; the class names it as
    /// InternetSecurityManagerHelper.IServiceProvider.
    /// </summary>
    [ComImport, Guid("6d5140c1-7436-11ce-8034-00aa006009fa"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IServiceProvider
    {
      [PreserveSig] int QueryService(ref Guid guidService, ref Guid riid, out IntPtr ppvObject);
    }

    [ComImport, Guid("cb728b20-f786-11ce-92ad-00aa00a74cd0"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IProfferService
    {
      void ProfferService(ref Guid rguidService, IServiceProvider psp, out int pdwCookie);
      void RevokeService(int dwCookie);
    }

    /// <summary>
    /// The methods follow the COM interface's slot order, so reordering them would send the
    /// browser's calls to the wrong methods.
    /// </summary>
    [ComImport, Guid("79eac9ee-baf9-11ce-8c82-00aa004ba90b"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IInternetSecurityManager
    {
      [PreserveSig] int SetSecuritySite(IntPtr pSite);
      [PreserveSig] int GetSecuritySite(out IntPtr pSite);
      [PreserveSig] int MapUrlToZone([MarshalAs(UnmanagedType.LPWStr)] string pwszUrl, out int pdwZone, int dwFlags);
      [PreserveSig] int GetSecurityId([MarshalAs(UnmanagedType.LPWStr)] string pwszUrl, IntPtr pbSecurityId, ref int pcbSecurityId, IntPtr dwReserved);
      [PreserveSig] int ProcessUrlAction([MarshalAs(UnmanagedType.LPWStr)] string pwszUrl, int dwAction, out byte pPolicy, int cbPolicy, IntPtr pContext, int cbContext, int dwFlags, int dwReserved);
      [PreserveSig] int QueryCustomPolicy([MarshalAs(UnmanagedType.LPWStr)] string pwszUrl, ref Guid guidKey, out IntPtr ppPolicy, out int pcbPolicy, IntPtr pContext, int cbContext, int dwReserved);
      [PreserveSig] int SetZoneMapping(int dwZone, [MarshalAs(UnmanagedType.LPWStr)] string lpszPattern, int dwFlags);
      [PreserveSig] int GetZoneMappings(int dwZone, out IntPtr ppenumString, int dwFlags);
    }
  }
}
