/*
 * Routes progress reports through one process-wide handler. The static DefaultUpdate methods
 * always echo the message to the console first. They then forward it to Default only when a
 * handler has been assigned.
 */
using Utils = BaseCommonLibrary.Utils;
namespace BaseCommonLibrary
{
  public abstract class ShowProgressHandler
  {
    private static ShowProgressHandler _default;

    public static ShowProgressHandler Default
    {
      get { return _default; }
      set { _default = value; }
    }

    public static void DefaultUpdate(int percent, string message, int priority = 1)
    {
      Utils.WriteLineToConsole(message);
      if (ReferenceEquals(null, Default))
        return;
      Default.Update(percent, message, priority);
    }

    public static bool DefaultUpdate(int proccesedCount, int overallCount, string message, int priority = 1)
    {
      try
      {
        Utils.WriteLineToConsole(message);
        if (ReferenceEquals(null, Default))
          return false;
        return Default.Update(proccesedCount, overallCount, message, priority);
      }
      catch
      {
        // Any exception from the console write or the handler comes back as false instead of
        // propagating.
        return false;
      }
    }

    public abstract void Update(int percent, string message, int priority = 1);

    public abstract bool Update(int proccesedCount, int overallCount, string message, int priority = 1);
  }
}
