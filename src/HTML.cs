/*
 * Declares two enumerations: one of link and page categories whose values count up from zero, and
 * one of drawing aspects whose values 1, 2, 4 and 8 each take a separate bit.
 */
using System.Windows.Forms;
using System.Security.Permissions;
using mshtml;
using Microsoft.Win32;

namespace Bridarex
{
  public enum LinkAnalyzerResultType
  {
#pragma warning disable 1591
    Indefinite,
    MenuUrl,
    SubjectUrl,
    ThreadUrl,
    ResUrl,
    AboutBlankUrl,
    HtmlMenu,
    HtmlID,
    ForeignDirectImageUrl,
    ForeignIndirectImageUrl,
    ForeignUrl
#pragma warning restore 1591
  }

  public enum DVASPECT
  {
#pragma warning disable 1591
    DVASPECT_CONTENT = 1,
    DVASPECT_THUMBNAIL = 2,
    DVASPECT_ICON = 4,
    DVASPECT_DOCPRINT = 8
#pragma warning restore 1591
  }
}
