/*
 * Renders a web page into a bitmap through a hidden VipBrowser. capture stores the target window
 * handle and callback and starts navigation; when the document completes, a bitmap as large as the
 * page body is drawn through OleDraw with the page's extent temporarily widened to that size, then
 * the browser is sent to about:blank and the callback receives this object with captureImage set.
 */
using System;
using System.IO.Compression;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Net.Sockets;
using mshtml;

namespace Bridarex
{
	internal class WebCapture {
		public delegate void CaptureComplete(WebCapture value);

		[DllImport("ole32")]
		private static extern int OleDraw(IntPtr pUnk, DVASPECT dwAspect,IntPtr hdcDraw, ref Rectangle lprcBounds);

		[DllImport("gdi32")]
		private static extern int GetDeviceCaps(IntPtr hdc, DEVICECAPS caps);

		private InternetSecurityManagerHelper internetSecurityManagerHelper;
		private InternetSecurityPresenter internetSecurityPresenter;

		public VipBrowser captureBrowser;
		public IntPtr windowHandle;
		private CaptureComplete captureComplete;

		public Bitmap captureImage;

		public WebCapture() {
			this.captureBrowser = new VipBrowser();
			this.captureBrowser.Width = 1024;
			// The browser is 1024 pixels wide and 768 high, a 4:3 window.
			this.captureBrowser.Height = (this.captureBrowser.Width * 3) / 4;
			this.captureBrowser.ScrollBarsEnabled = false;
			this.captureBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.captureBrowser_DocumentCompleted);
		}

		public void capture(string aUrl, IntPtr aWindowHandle, CaptureComplete aCaptureComplete) {
			this.windowHandle = aWindowHandle;
			// A null callback keeps the one from an earlier capture.
			if(aCaptureComplete != null) {
				this.captureComplete = aCaptureComplete;
			}
			captureBrowser.Navigate(aUrl);
		}
		public void captureBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e) {
			// The about:blank page loaded after each capture also raises this event, and is
			// ignored here.
			if(this.captureBrowser.Url.AbsolutePath == "blank") {
				return;
			}
			HtmlDocument htmlDocument = this.captureBrowser.Document;
			HtmlElement  htmlElement = htmlDocument.Body;
			Rectangle    rect  = new Rectangle(new Point(0, 0), htmlElement.ScrollRectangle.Size);
			using(Graphics windowGraphics = Graphics.FromHwnd(this.windowHandle)) {
				// The bitmap takes its resolution from the target window's graphics, and its size
				// from the whole scrollable body, not just the visible part.
				this.captureImage = new Bitmap(rect.Size.Width, rect.Size.Height, windowGraphics);
			}
			Graphics graphics = Graphics.FromImage(this.captureImage);
			try {
				IOleObject oleObject = (IOleObject)htmlDocument.DomDocument;
				if(oleObject != null) {
					IntPtr  hdc = graphics.GetHdc();
					IntPtr  unknown = Marshal.GetIUnknownForObject(this.captureBrowser.ActiveXInstance);
					try {
						Size oldExtent = new Size();
						oleObject.GetExtent(DVASPECT.DVASPECT_CONTENT, out oldExtent);
						Size newExtent = this.convertPixelToHIMETRIC(rect.Size, hdc);
						// The extent is set to the full page in HIMETRIC so OleDraw renders the
						// whole page, then set back to the old value.
						oleObject.SetExtent(DVASPECT.DVASPECT_CONTENT, ref newExtent);
						OleDraw(unknown, DVASPECT.DVASPECT_CONTENT, hdc, ref rect);
						oleObject.SetExtent(DVASPECT.DVASPECT_CONTENT, ref oldExtent);
					}
					finally {
						Marshal.Release(unknown);
						graphics.ReleaseHdc(hdc);
						this.captureBrowser.Navigate("about:blank");
					}
					if(this.captureComplete != null) {
						// The callback runs only after the handles are released, and only when the
						// document is an OLE object.
						this.captureComplete(this);
					}
				}
			}
			finally {
				if(graphics != null) {
					graphics.Dispose();
				}
			}
		}

		private Size convertPixelToHIMETRIC(Size size, IntPtr hdc) {
			Size himetricSize = new Size();
			// HIMETRIC counts hundredths of a millimetre, 2540 per inch, rounded by the added 0.5;
			// 1024 pixels at 96 per inch gives 27093.
			himetricSize.Width  = (int)(size.Width  * 2540d / WebCapture.GetDeviceCaps(hdc, DEVICECAPS.LOGPIXELSX) + 0.5);
			himetricSize.Height = (int)(size.Height * 2540d / WebCapture.GetDeviceCaps(hdc, DEVICECAPS.LOGPIXELSY) + 0.5);
			return himetricSize;
		}
	}
}
