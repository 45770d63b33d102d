/*
 * Measures processor time used by the current process since Start, returning elapsed milliseconds
 * as text from Stop or Restart.
 */
using System;
using System.Diagnostics;

namespace BaseCommonLibrary
{
  public struct ProcessMeter
  {
    private Process _process;
    public TimeSpan Span;
    public void Start()
    {
      _process = Process.GetCurrentProcess();
      Span = _process.TotalProcessorTime;
    }

    public string Stop()
    {
      if (_process != null)
      {
        Span = _process.TotalProcessorTime - Span;
        return Span.TotalMilliseconds.ToString();
      }
      else
        return "";
    }

    public string Restart()
    {
      // Returns the time since the last mark, then sets a new mark at the current total.
      Span = _process.TotalProcessorTime - Span;
      var r = Span.TotalMilliseconds.ToString();
      Span = _process.TotalProcessorTime;
      return r;
    }
  }
}
