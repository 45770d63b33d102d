/*
 * Describes a user session by user name, start and end time. An identifier and a log file name
 * under the configured logs path are derived from these three values. A static current session and
 * a shared logger serve the whole process. Sessions order by start time, and one whose end is not
 * after its start is shown as unsuccessful.
 */
using System;
using System.IO;

namespace BaseCommonLibrary
{
  [Serializable]
  public class Session : IComparable
  {
    /// <summary>
    /// Текущая сессия
    /// </summary>
    public static Session CurrentSession = new Session();
    /// <summary>
    /// Журнал
    /// </summary>
    public static Logger SessionLog = new Logger();

    /// <summary>
    /// Конструктор
    /// </summary>
    public Session()
    {
      // Both times start at MinValue, so a new session reads as unsuccessful in ToString until End
      // is set later than Start.
      Start = DateTime.MinValue;
      End = DateTime.MinValue;
    }
    /// <summary>
    /// Имя пользователя
    /// </summary>
    public string UserName { get; set; }
    /// <summary>
    /// Начало сессии
    /// </summary>
    public DateTime Start { get; set; }
    /// <summary>
    /// Конец сессии
    /// </summary>
    public DateTime End { get; set; }

    /// <summary>
    /// Возвращает ID сессии
    /// </summary>
    public string GetSessionID()
    {
      // Times are written with dots instead of colons, and this ID becomes the file name in
      // GetSessionFileName.
      return Start.ToString("yyyy.MM.dd HH.mm.ss") + "-" + End.ToString("yyyy.MM.dd HH.mm.ss") + "-" + UserName;
    }

    /// <summary>
    /// Возвращает имя файла сессии
    /// </summary>
    public string GetSessionFileName()
    {
      return GetSessionID() + ".pts";
    }

    /// <summary>
    /// Возвращает полное имя файла сессии
    /// </summary>
    public string GetFullSessionFileName()
    {
      return Path.Combine(BaseCommonLibrary.Utils.Settings.PathToLogs, GetSessionFileName());
    }

    /// <summary>
    /// Возвращает строковое представление объекта
    /// </summary>
    public override string ToString()
    {
      if (End > Start)
        return string.Format("{0} {1} - {2}", this.UserName, Start.ToUniversalTime().ToString("HH:mm dd.MM.yy"), End.ToUniversalTime().ToString("HH:mm dd.MM.yy"));
      else
        return string.Format("{0} {1} (неудачно)", this.UserName, Start.ToUniversalTime().ToString("HH:mm dd.MM.yy"));
    }

    #region IComparable Members

    public int CompareTo(object obj)
    {
      // Null or DBNull sorts before any session, because this instance then compares as greater.
      if (obj == null || obj == DBNull.Value)
        return 1;
      else
        return this.Start.CompareTo(((Session)obj).Start);
    }

    #endregion

    public override bool Equals(object obj)
    {
      if (obj == null || obj == DBNull.Value)
        return base.Equals(obj);
      else
      {
        Session session = (Session)obj;
        // Equality uses the user name and only the UTC time of day of both ends, to the second.
        // Sessions on different days with the same clock times therefore compare equal.
        return session.UserName == this.UserName &&
          session.Start.ToUniversalTime().ToString("HH:mm:ss") == this.Start.ToUniversalTime().ToString("HH:mm:ss") &&
          session.End.ToUniversalTime().ToString("HH:mm:ss") == this.End.ToUniversalTime().ToString("HH:mm:ss");
      }
    }
  }
}
