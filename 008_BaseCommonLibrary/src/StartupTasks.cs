using System.Collections.Generic;
using System.Threading;

namespace BaseCommonLibrary
{
  /// <summary>
  /// Задачи для выполнения 
  /// </summary>
  public class StartupTasks
  {
    private readonly List<StartupTask> _tasks = new List<StartupTask>();   //Список задач
    private readonly bool _executeParallel = true;                 //Параллельное выполнение

    public StartupTasks(IEnumerable<StartupTask> tasks, bool executeParallel)
    {
      _tasks.AddRange(tasks);
      _executeParallel = executeParallel;
    }

    /// <summary>
    /// Задачи
    /// </summary>
    public List<StartupTask> Tasks
    {
      get
      {
        return _tasks;
      }
    }

    /// <summary>
    /// Параллельное выполнение
    /// </summary>
    public bool ExecuteParallel
    {
      get
      {
        return _executeParallel;
      }
    }

    /// <summary>
    /// Выполняет задачи
    /// </summary>
    public void ExecuteTasks()
    {
      if (_executeParallel)
      {
        //Выполняем параллельно
        var ewhs = new List<EventWaitHandle>();

        for (int i = 0; i < _tasks.Count; i++)
        {
          //Обработчик ожидания завершения для текущего потока
          var ewh = new EventWaitHandle(false, EventResetMode.AutoReset);
          ewhs.Add(ewh);
          // If a task was already started this throws, and tasks started before it keep running
          // without being waited for.
          _tasks[i].Start(ewh);
        } // for

        for (int i = 0; i < ewhs.Count; i++)
          ewhs[i].WaitOne();    //Ожидаем выполнения потока 
      }
      else
      {
        //Выполняем последовательно
        for (int i = 0; i < _tasks.Count; i++)
          _tasks[i].Execute();
      }
    }
  }
}
