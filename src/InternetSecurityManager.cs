using System;

namespace Bridarex
{
  /// <summary>
  /// Signature mirrors the COM security manager call; the int result is an HRESULT.
  /// </summary>
  public delegate int MapUrlToZoneEventHandler(string pwszUrl, out int pdwZone, int dwFlags);

  /// <summary>
  /// Signature mirrors the COM security manager call; the int result is an HRESULT.
  /// </summary>
  public delegate int ProcessUrlActionEventHandler(string pwszUrl, int dwAction, out Byte pPolicy, int cbPolicy, Byte pContext, int cbContext, int dwFlags, int dwReserved);
}
