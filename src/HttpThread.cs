/*
 * Downloads one URL per object on a thread-pool thread and stores the body, headers and status in
 * properties that any thread may read. A request method hands a static worker to a delegate's
 * BeginInvoke and returns at once. The worker fills statusCode, lastModified and contentLength
 * from the reply, appends each read to contents, raises progress after every read and raises
 * complete at the end. The resume request instead asks for a byte range under If-Modified-Since
 * and sets resume only once the whole range has arrived. Each property has its own lock, so values
 * read one after another may come from different moments of a download.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using System.Web;

namespace Bridarex
{
  /// <summary>
  /// HTTP通信用スレッドクラス
  /// </summary>
  public class HttpThread
  {
    private object __urlLock = new object();
    private object __contentsLock = new object();
    private object __lastModifiedLock = new object();
    private object __contentLengthLock = new object();
    private object __receivedContentLengthLock = new object();
    private object __statusCodeLock = new object();
    private object __resumeLock = new object();
    private string __url;
    /// <summary>
    /// Grows only by whole buffers that are then trimmed back; after each step of the read loop its
    /// Count equals receivedContentLength.
    /// </summary>
    private List<Byte> __contents = new List<Byte>();
    private DateTime __lastModified;
    private int __contentLength;
    private int __receivedContentLength;
    private HttpStatusCode __statusCode;
    private bool __resume;

    /// <summary>
    /// Size of each read; the trim in the read loops assumes every appended buffer has exactly this
    /// length.
    /// </summary>
    private static int bufferLength = 10 * 1024;

    /// <summary>
    /// The events are private, so handlers can be attached only here; a null delegate is skipped.
    /// Both events are raised on the worker thread, not on the thread that made the request.
    /// </summary>
    public HttpThread(string aUrl, HttpDelegate aProgressMethod, HttpDelegate aCompleteMethod)
    {
      url = aUrl;
      
      if (aProgressMethod != null) { this.progress += aProgressMethod; }
      if (aCompleteMethod != null) { this.complete += aCompleteMethod; }
    }

    public string url
    {
      get { lock (__urlLock) { return __url; } }
      set { lock (__urlLock) { __url = value; } }
    }

    /// <summary>
    /// Returns at once; results arrive only through the progress and complete handlers.
    /// </summary>
    public void requestHtml()
    {
      RequestDelegateMethod d = new RequestDelegateMethod(_requestHtml);
      d.BeginInvoke(this, null, null);
    }

    public void requestHtmlResume(int resumeRange, DateTime resumeLastModified)
    {
      RequestResumeDelegateMethod d = new RequestResumeDelegateMethod(_requestHtmlResume);
      d.BeginInvoke(this, resumeRange, resumeLastModified, null, null);
    }

    public void requestBinary()
    {
      RequestDelegateMethod d = new RequestDelegateMethod(_requestBinary);
      d.BeginInvoke(this, null, null);
    }

    private event HttpDelegate progress;
    private event HttpDelegate complete;

    /// <summary>
    /// Returns a new array copied under the contents lock, so a caller can read it while the worker
    /// keeps appending.
    /// </summary>
    public Byte[] contents { get { lock (__contentsLock) { return __contents.ToArray(); } } }
    public DateTime lastModified { get { lock (__lastModifiedLock) { return __lastModified; } } set { lock (__lastModifiedLock) { __lastModified = value; } } }
    public int contentLength { get { lock (__contentLengthLock) { return __contentLength; } } set { lock (__contentLengthLock) { __contentLength = value; } } }
    public int receivedContentLength { get { lock (__receivedContentLengthLock) { return __receivedContentLength; } } set { lock (__receivedContentLengthLock) { __receivedContentLength = value; } } }
    public HttpStatusCode statusCode { get { lock (__statusCodeLock) { return __statusCode; } } set { lock (__statusCodeLock) { __statusCode = value; } } }
    public bool resume { get { lock (__resumeLock) { return __resume; } } set { lock (__resumeLock) { __resume = value; } } }

    public delegate void HttpDelegate(HttpThread httpThread);
    private delegate void RequestDelegateMethod(HttpThread httpThread);
    private delegate void RequestResumeDelegateMethod(HttpThread httpThread, int resumeRange, DateTime resumeLastModified);

    private static void _requestHtml(HttpThread httpThread)
    {
      HttpWebRequest wr = (HttpWebRequest)HttpWebRequest.Create(httpThread.url);
      wr.UserAgent = "Mozilla/1.0";

      try
      {
        using (HttpWebResponse response = (HttpWebResponse)wr.GetResponse())
        using (Stream s = response.GetResponseStream())
        {
          httpThread.statusCode = response.StatusCode;
          httpThread.lastModified = response.LastModified;
          // HttpWebResponse reports -1 when the reply states no length, and the cast keeps that
          // -1.
          httpThread.contentLength = (int)response.ContentLength;
          Byte[] buffer = new Byte[bufferLength];
          int n = 0;
          // Appends the whole buffer and then cuts the unread tail starting at
          // receivedContentLength. For example, reads of 10240 and then 3000 bytes take Count to
          // 10240, then to 20480 trimmed by 7240 to 13240. The final read of 0 appends 10240 bytes
          // and removes the same 10240.
          do
          {
            n = s.Read(buffer, 0, buffer.Length);
            httpThread.receivedContentLength += n;
            lock (httpThread.__contentsLock)
            {
              httpThread.__contents.AddRange(buffer);
              if (n != bufferLength) { httpThread.__contents.RemoveRange(httpThread.receivedContentLength, (bufferLength - n)); }
            }
            // Raised after every read, including the last one that returns 0, so handlers get a
            // final call that carries the full total.
            if (httpThread.progress != null) { httpThread.progress(httpThread); }
          }
          while (n != 0);
        }
      }
      catch (WebException e)
      {
        keepFailedStatus(httpThread, e);
      }

      // Raised both after a full read and after a WebException; statusCode tells the two apart.
      if (httpThread.complete != null) { httpThread.complete(httpThread); }
    }

    private static void _requestHtmlResume(HttpThread httpThread, int resumeRange, DateTime resumeLastModified)
    {
      HttpWebRequest wr = (HttpWebRequest)HttpWebRequest.Create(httpThread.url);
      wr.UserAgent = "Monazilla/1.00";
      wr.IfModifiedSince = resumeLastModified;
      // Asks for everything from offset resumeRange - 1 to the end; a resumeRange of 5000 starts
      // at byte 4999.
      wr.AddRange(resumeRange - 1);

      try
      {
        using (HttpWebResponse response = (HttpWebResponse)wr.GetResponse())
        using (Stream s = response.GetResponseStream())
        {
          // Any reply other than 206 is reported with its status, nothing received and resume left
          // false.
          if (response.StatusCode != HttpStatusCode.PartialContent)
          {
            httpThread.statusCode = response.StatusCode;
            if (httpThread.complete != null) { httpThread.complete(httpThread); }
            return;
          }

          int n = 0;
          Byte[] buffer = new Byte[bufferLength];
          // Reads only the byte at offset resumeRange - 1 first. An empty body leaves buffer[0] at
          // its initial 0.
          n = s.Read(buffer, 0, 1);
          // Unless that byte is 10, the call ends as 206 with nothing stored and resume still
          // false.
          if (buffer[0] != 10)
          {
            httpThread.statusCode = HttpStatusCode.PartialContent;
            if (httpThread.complete != null) { httpThread.complete(httpThread); }
            return;
          }

          httpThread.statusCode = response.StatusCode;
          httpThread.lastModified = response.LastModified;
          // The checked byte is not stored, so the expected length is one less: a Content-Length
          // of 1201 gives 1200.
          httpThread.contentLength = (int)response.ContentLength - 1;
          // Same append-and-trim loop as _requestHtml. Contents start empty, so they hold only the
          // bytes after the checked one.
          do
          {
            n = s.Read(buffer, 0, buffer.Length);
            httpThread.receivedContentLength += n;
            lock (httpThread.__contentsLock)
            {
              httpThread.__contents.AddRange(buffer);
              if (n != bufferLength) { httpThread.__contents.RemoveRange(httpThread.receivedContentLength, (bufferLength - n)); }
            }
            if (httpThread.progress != null) { httpThread.progress(httpThread); }
          }
          while (n != 0);
          // Set only after the last read returns 0, so a transfer that breaks off partway leaves
          // it false.
          httpThread.resume = true;
          if (httpThread.complete != null) { httpThread.complete(httpThread); }
        }
      }
      catch (WebException e)
      {
        // 304 and 416 raise complete with their status; any other failure raises it too, with
        // the status of its reply or none when no reply came.
        HttpWebResponse response = (HttpWebResponse)e.Response;
        if (response != null && response.StatusCode == HttpStatusCode.NotModified)
        {
          response.Close();
          httpThread.statusCode = HttpStatusCode.NotModified;
          if (httpThread.complete != null) { httpThread.complete(httpThread); }
          return;
        }

        if (response != null && response.StatusCode == HttpStatusCode.RequestedRangeNotSatisfiable)
        {
          response.Close();
          httpThread.statusCode = HttpStatusCode.RequestedRangeNotSatisfiable;
          if (httpThread.complete != null) { httpThread.complete(httpThread); }
          return;
        }

        keepFailedStatus(httpThread, e);
        if (httpThread.complete != null) { httpThread.complete(httpThread); }
      }
    }

    /// <summary>
    /// A failed request keeps the status of its reply, or none when no reply came, so data read
    /// before the failure is not taken for a whole reply; the reply is closed.
    /// </summary>
    private static void keepFailedStatus(HttpThread httpThread, WebException e)
    {
      HttpWebResponse response = (HttpWebResponse)e.Response;
      httpThread.statusCode = (response == null) ? default(HttpStatusCode) : response.StatusCode;
      if (response != null) { response.Close(); }
    }

    /// <summary>
    /// Runs the same steps as _requestHtml.
    /// </summary>
    private static void _requestBinary(HttpThread httpThread)
    {
      HttpWebRequest wr = (HttpWebRequest)HttpWebRequest.Create(httpThread.url);
      wr.UserAgent = "Mozilla/1.0";

      try
      {
        using (HttpWebResponse response = (HttpWebResponse)wr.GetResponse())
        using (Stream s = response.GetResponseStream())
        {
          httpThread.statusCode = response.StatusCode;
          httpThread.lastModified = response.LastModified;
          httpThread.contentLength = (int)response.ContentLength;
          Byte[] buffer = new Byte[bufferLength];
          int n = 0;

          do
          {
            n = s.Read(buffer, 0, buffer.Length);
            httpThread.receivedContentLength += n;
            lock (httpThread.__contentsLock)
            {
              httpThread.__contents.AddRange(buffer);
              if (n != bufferLength) { httpThread.__contents.RemoveRange(httpThread.receivedContentLength, (bufferLength - n)); }
            }
            if (httpThread.progress != null) { httpThread.progress(httpThread); }
          }
          while (n != 0);
        }
      }
      catch (WebException e)
      {
        keepFailedStatus(httpThread, e);
      }

      if (httpThread.complete != null) { httpThread.complete(httpThread); }
    }
  }
}
