/*
 * Runs one delegate once, either inline through Execute or on its own background thread through
 * Start. It exposes description, state text, task state and run time as change-notifying
 * properties. Execute marks the task working and calls the delegate with the task itself. It then
 * records either "Завершено" or the error message, marks the task completed and stores the elapsed
 * time. Finally it raises Complete and signals any wait handle passed in. The thread is created in
 * the constructor, can be started only once, and gets a unique name from the shared IdManager.
 */
using System;
using System.Threading;

namespace BaseCommonLibrary
{
  /// <summary>
  /// Задача для выполнения
  /// </summary>
  public class StartupTask : BaseBeginEndUpdateClass
  {
    /// <summary>
    /// Событие завершения
    /// </summary>
    [field: NonSerialized]
    public event EventHandler Complete;

    private void RaiseCompleteEvent()
    {
      if(!ReferenceEquals(null, Complete))
      {
        Complete.Invoke(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Описание
    /// </summary>
    private string _description;
    /// <summary>
    /// Состояние
    /// </summary>
    private string _state;
    /// <summary>
    /// Время исполнения
    /// </summary>
    private TimeSpan _executeTime = TimeSpan.Zero;
    /// <summary>
    /// Состояние задачи
    /// </summary>
    private TaskState _taskState;
    /// <summary>
    /// Метод исполнения задачи
    /// </summary>
    private readonly StartupTaskMethod _executeMethod;
    /// <summary>
    /// Поток
    /// </summary>
    private readonly Thread _thread;

    public StartupTask(StartupTaskMethod executeMethod, string description, string state)
    {
      if (ReferenceEquals(null, executeMethod))
        throw new ArgumentNullException("executeMethod");

      _executeMethod = executeMethod;
      _description = description;
      _state = state;
      // A background thread does not keep the process alive at exit while the task is still
      // running.
      _thread = new Thread(new ParameterizedThreadStart(Execute)) {IsBackground = true};
    }

    /// <summary>
    /// Описание
    /// </summary>
    public string Description
    {
      get
      {
        return _description;
      }
      set
      {
        // Each setter raises the change event and refreshes the view only when the value really
        // differs.
        if(_description != value)
        {
          _description = value;
          RaisePropertyChangedEvent("Description");
          UpdateView();
        }
      }
    }

    /// <summary>
    /// Состояние
    /// </summary>
    public string State
    {
      get
      {
        return _state;
      }
      set
      {
        if(_state != value)
        {
          _state = value;
          RaisePropertyChangedEvent("State");
          UpdateView();
        }
      }
    }

    /// <summary>
    /// Состояние задачи
    /// </summary>
    public TaskState TaskState
    {
      get
      {
        return _taskState;
      }
      set
      {
        if (_taskState != value)
        {
          _taskState = value;
          RaisePropertyChangedEvent("TaskState");
          UpdateView();
        }
      }
    }

    /// <summary>
    /// Время исполнения
    /// </summary>
    public TimeSpan ExecuteTime
    {
      get
      {
        return _executeTime;
      }
      set
      {
        if(_executeTime != value)
        {
          _executeTime = value;
          RaisePropertyChangedEvent("ExecuteTime");
          UpdateView();
        }
      }
    }

    /// <summary>
    /// Обновляет представление
    /// </summary>
    public virtual void UpdateView()
    {
    }

    public override string ToString()
    {
      return String.IsNullOrEmpty(_description) ? base.ToString() : _description;
    }

    /// <summary>
    /// Выполняет задачу
    /// </summary>
    public void Execute()
    {
      Execute(null);
    }

    public void Execute(object arg)
    {
      var st = DateTime.UtcNow;
      var ewh = arg as EventWaitHandle;
      
      TaskState = TaskState.Working;
      // Clearing the field directly and then assigning the same text through the property forces a
      // change notification and view update for the current state. The setter would otherwise skip
      // it as unchanged.
      string text = State;
      _state = "";
      State = text;
      
      try
      {
        // The delegate receives this task, so it can set State or other properties while it runs.
        _executeMethod(this);
        State = "Завершено";
      }
      catch (Exception ex)
      {
        Utils.Log.Add(ex);
        State = String.Format("Ошибка: {0}", ex.Message);
      }
      finally
      {
        TaskState = TaskState.Completed;
      }
      var et = DateTime.UtcNow;
      ExecuteTime = (et - st);

      // Complete is raised and the handle set only after ExecuteTime is stored, including after a
      // failed delegate, so waiters see final values.
      RaiseCompleteEvent();
      if (!ReferenceEquals(null, ewh))
        ewh.Set();
    }

    public void Start()
    {
      Start(null);
    }

    public void Start(EventWaitHandle ewh)
    {
      // Only an unstarted thread may run. A second Start, even after completion, throws.
      if ((_thread.ThreadState & ThreadState.Unstarted) > 0)
      {
        _thread.Name = IdManager.Common.GetId(String.IsNullOrEmpty(_description) ? "StartupTask" : _description);
        _thread.Start(ewh);
      }
      else
      {
        throw new Exception("Повторный запуск невозможен");
      }
    }
  }
}
