/*
 * Writes the ToString text of each entity NHibernate has just inserted to the console. The async
 * variant does the same work synchronously and returns an already completed task.
 */
using NHibernate.Event;

using BaseCommonLibrary;

namespace Zentenor.Navigation
{
    public class MyEventListener : IPostInsertEventListener
    {
        public void OnPostInsert(PostInsertEvent @event)
        {
            Utils.WriteLineToConsole(@event.Entity.ToString());
        }

        public System.Threading.Tasks.Task OnPostInsertAsync(PostInsertEvent @event, System.Threading.CancellationToken cancellationToken)
        {
            OnPostInsert(@event);
            return System.Threading.Tasks.Task.CompletedTask;
        }
    }
}
