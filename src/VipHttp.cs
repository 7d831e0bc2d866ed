/*
 * Declares a contract for objects that refresh and receive HttpThread progress and completion
 * calls, along with matching delegate types.
 */
using System;
using System.Windows.Forms;

namespace Bridarex
{
  public interface VipHttp
  {
    void update();
    void progress(HttpThread httpThread);
    void complete(HttpThread httpThread);
  }

  internal delegate void Progress(HttpThread httpThread);

  internal delegate void Complete(HttpThread httpThread);
}
