/*
 * Runs work on new background threads or on the thread pool. Except for the single-parameter
 * Execute overloads and the ExecuteAsync methods, each call blocks until every piece of work has
 * signalled its own AutoResetEvent. The For overloads split an index range into one contiguous
 * chunk per thread, and NewFor lets a fixed number of threads pull items from a shared queue. The
 * Execute overloads start one thread or pool item per delegate or parameter. The ExecuteAsync
 * methods move one of these blocking calls onto an extra background thread and run the optional
 * callback there after it returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace BaseCommonLibrary
{
    public static class ParallelManager
    {
        /// <summary>
        /// Returns at once. callback runs on the new thread after executeMethod returns, not on the
        /// caller's thread, and is skipped when null.
        /// </summary>
        public static void ExecuteAsync(Action callback, Action executeMethod, string threadName)
        {
            Thread thread = new Thread(new ThreadStart(() =>
            {
                executeMethod();
                if (!ReferenceEquals(null, callback))
                    callback();
            }));
            thread.IsBackground = true;
            // A null or empty name leaves the thread unnamed instead of calling GetId.
            if (!String.IsNullOrEmpty(threadName))
                thread.Name = IdManager.Common.GetId(threadName);
            thread.Start();
        }

        /// <summary>
        /// Starts one thread with parameter and returns without waiting; the caller gets no
        /// completion signal.
        /// </summary>
        public static void Execute<T>(Action<T> executeMethod, T parameter, string threadName)
        {
            Thread thread = new Thread(new ParameterizedThreadStart((p) =>
            {
                executeMethod((T)p);
            }));
            thread.IsBackground = true;
            if (!String.IsNullOrEmpty(threadName))
                thread.Name = IdManager.Common.GetId(threadName);
            thread.Start(parameter);
        }

        /// <summary>
        /// Same as the overload above, but after executeMethod returns it calls callback on the
        /// worker thread, if callback is not null.
        /// </summary>
        public static void Execute<T>(Action callback, Action<T> executeMethod, T parameter, string threadName)
        {
            Thread thread = new Thread(new ParameterizedThreadStart((p) =>
            {
                executeMethod((T)p);
                if (!ReferenceEquals(null, callback))
                    callback();
            }));
            thread.IsBackground = true;
            if (!String.IsNullOrEmpty(threadName))
                thread.Name = IdManager.Common.GetId(threadName);
            thread.Start(parameter);
        }

        public static void NewFor<T>(int threadCounts, Action<T> executeMethod, IList<T> list, string threadName)
        {
            NewFor<T>(0, list.Count, threadCounts, executeMethod, list, threadName);
        }
        /// <summary>
        /// Unlike For, a threadCounts of 0 returns here without doing anything, rather than meaning
        /// the processor count.
        /// </summary>
        public static void NewFor<T>(int from, int to, int threadCounts, Action<T> executeMethod, IList<T> list, string threadName)
        {
            if (threadCounts == 0)
                return;
            // The items from index from up to, but not including, to are copied into the queue up
            // front, so later changes to list do not reach the workers.
            Queue<T> queue = new Queue<T>(list.Skip(from).Take(to - from));
            AutoResetEvent[] events = new AutoResetEvent[threadCounts];
            Thread[] threads = new Thread[threadCounts];
            for (int i = 0; i < threadCounts; i++)
            {
                events[i] = new AutoResetEvent(false);
                threads[i] = new Thread(new ParameterizedThreadStart(p =>
                {
                    while (true)
                    {
                        T value;
                        // Each worker takes one item under a lock on the queue and calls
                        // executeMethod outside the lock, so a slow item does not hold up the
                        // others. A worker leaves the loop when it finds the queue empty and then
                        // sets the event it was started with.
                        lock (queue)
                        {
                            if (queue.Count == 0)
                                break;
                            value = queue.Dequeue();
                        }
                        executeMethod(value);
                    }
                    (p as AutoResetEvent).Set();
                }))
                { IsBackground = true, Name = IdManager.Common.GetId(threadName + "." + i) };
            }

            for (int i = 0; i < threadCounts; i++)
            {
                threads[i].Start(events[i]);
            }
            // An AutoResetEvent stays signalled until a wait consumes it, so waiting in array
            // order returns once every worker is done, whatever order they finish in.
            foreach (AutoResetEvent e in events) e.WaitOne();
        }

        public static void For<T>(Action<T> executeMethod, IList<T> list, string threadName)
        {
            For<T>(0, list.Count, 0, executeMethod, list, threadName);
        }

        public static void For<T>(int threadCounts, Action<T> executeMethod, IList<T> list, string threadName)
        {
            For<T>(0, list.Count, threadCounts, executeMethod, list, threadName);
        }
        /// <summary>
        /// A threadCounts of 0 means Environment.ProcessorCount. The chunk size is rounded up:
        /// from=0, to=10 and 4 threads give div 3 and the ranges [0,3), [3,6), [6,9), [9,10).
        /// </summary>
        public static void For<T>(int from, int to, int threadCounts, Action<T> executeMethod, IList<T> list, string threadName)
        {
            if (threadCounts == 0) threadCounts = Environment.ProcessorCount;
            List<Tuple<int, int>> lstParams = new List<Tuple<int, int>>();
            int div = (int)Math.Ceiling((to - from) / (double)(threadCounts));
            for (int i = 0; i < threadCounts; i++)
            {
                // Math.Min caps each chunk at to. With more threads than items, the trailing
                // chunks start at or past to and their loops run zero times: 2 items on 4 threads
                // give [0,1), [1,2), [2,2), [3,2).
                lstParams.Add(new Tuple<int, int>(from + div * i, Math.Min(to, from + div * (i + 1))));
            }

            // Passes the chunks to Execute<T>(Action<T>, T[], string), which starts one thread per
            // chunk, even an empty one, and blocks until all of them finish. list is read by index
            // from every thread at once.
            Execute<Tuple<int, int>>((t) =>
            {
                for (int i = t.Item1; i < t.Item2; i++)
                {
                    executeMethod(list[i]);
                }
            }, lstParams.ToArray(), threadName);
        }

        /// <summary>
        /// Splits 0..listCount with the same round-up rule as For and passes each (start, end) pair
        /// to executeMethod, which does its own looping. A threadCounts of 0 means the processor
        /// count.
        /// </summary>
        public static void For2(int threadCounts, int listCount, Action<Tuple<int, int>> executeMethod, string threadName)
        {
            if (threadCounts == 0) threadCounts = Environment.ProcessorCount;
            List<Tuple<int, int>> lstParams = new List<Tuple<int, int>>();
            int div = (int)Math.Ceiling(listCount / (double)(threadCounts));
            for (int i = 0; i < threadCounts; i++)
            {
                lstParams.Add(new Tuple<int, int>(div * i, Math.Min(listCount, div * (i + 1))));
            }

            Execute<Tuple<int, int>>((t) =>
            {
                executeMethod(t);
            }, lstParams.ToArray(), threadName);
        }

        public static void For(Action<object> executeMethod, IList list, string threadName)
        {
            For(0, list.Count, 0, executeMethod, list, threadName);
        }

        public static void For(int threadCounts, Action<object> executeMethod, IList list, string threadName)
        {
            For(0, list.Count, threadCounts, executeMethod, list, threadName);
        }
        /// <summary>
        /// An untyped IList version of the chunking For above, with the same rounding and
        /// thread-count rules.
        /// </summary>
        public static void For(int from, int to, int threadCounts, Action<object> executeMethod, IList list, string threadName)
        {
            if (threadCounts == 0) threadCounts = Environment.ProcessorCount;
            List<Tuple<int, int>> lstParams = new List<Tuple<int, int>>();
            int div = (int)Math.Ceiling((to - from) / (double)(threadCounts));
            for (int i = 0; i < threadCounts; i++)
            {
                lstParams.Add(new Tuple<int, int>(from + div * i, Math.Min(to, from + div * (i + 1))));
            }

            Execute<Tuple<int, int>>((t) =>
            {
                for (int i = t.Item1; i < t.Item2; i++)
                {
                    executeMethod(list[i]);
                }
            }, lstParams.ToArray(), threadName);
        }

        public static void For<T>(Action<int, int, List<T>> executeMethod, List<T> list, string threadName)
        {
            For<T>(0, list.Count, 0, executeMethod, list, threadName);
        }
        public static void For<T>(int threadCounts, Action<int, int, List<T>> executeMethod, List<T> list, string threadName)
        {
            For<T>(0, list.Count, threadCounts, executeMethod, list, threadName);
        }
        /// <summary>
        /// Here div is rounded down and the last chunk takes the remainder: 10 items on 4 threads
        /// give [0,2), [2,4), [4,6), [6,10). With fewer items than threads div is 0, so every chunk
        /// but the last is empty and the last covers the whole range.
        /// </summary>
        public static void For<T>(int from, int to, int threadCounts, Action<int, int, List<T>> executeMethod, List<T> list, string threadName)
        {
            if (threadCounts == 0) threadCounts = Environment.ProcessorCount;
            List<Tuple<int, int, List<T>>> lstParams = new List<Tuple<int, int, List<T>>>();
            int div = (to - from) / (threadCounts);
            for (int i = 0; i < threadCounts; i++)
            {
                int iMin = from + div * i;
                int iMax = i == threadCounts - 1 ? to : Math.Min(to, from + div * (i + 1));
                // GetRange copies each chunk into a new list, so executeMethod receives the
                // original start and end indices together with its own slice.
                lstParams.Add(new Tuple<int, int, List<T>>(iMin, iMax, list.GetRange(iMin, iMax - iMin)));
            }

            Execute<Tuple<int, int, List<T>>>((t) =>
            {
                executeMethod(t.Item1, t.Item2, t.Item3);
            }, lstParams.ToArray(), threadName);
        }

        /// <summary>
        /// Starts one thread per element of parameters, however many there are, then waits for all
        /// of them. An empty array returns at once.
        /// </summary>
        public static void Execute<T>(Action<T> executeMethod, T[] parameters, string threadName)
        {
            int parametersCount = parameters.Length;
            if (parametersCount == 0)
                return;
            AutoResetEvent[] events = new AutoResetEvent[parametersCount];
            Thread[] threads = new Thread[parametersCount];
            for (int i = 0; i < parametersCount; i++)
            {
                events[i] = new AutoResetEvent(false);
                threads[i] = new Thread(new ParameterizedThreadStart(p =>
                {
                    // Each thread receives its event and its parameter in one tuple and sets the
                    // event only after executeMethod returns.
                    Tuple<AutoResetEvent, object> t = (Tuple<AutoResetEvent, object>)p;
                    executeMethod((T)t.Item2);
                    t.Item1.Set();
                }))
                { IsBackground = true, Name = IdManager.Common.GetId(threadName + "." + i) };
            }
            for (int i = 0; i < parametersCount; i++)
            {
                threads[i].Start(new Tuple<AutoResetEvent, object>(events[i], parameters[i]));
            }

            for (int i = 0; i < events.Length; i++)
            {
                events[i].WaitOne();
            }
        }

        /// <summary>
        /// Every thread runs the same threadStart with a Tuple&lt;AutoResetEvent, object&gt; as its
        /// argument. threadStart must unwrap the tuple and call Set on Item1 itself, because
        /// nothing else does and the final wait blocks until each event is set.
        /// </summary>
        public static void Execute(ParameterizedThreadStart threadStart, object[] parameters, string threadName)
        {
            int parametersCount = parameters.Length;
            if (parametersCount == 0)
                return;
            AutoResetEvent[] events = new AutoResetEvent[parametersCount];
            Thread[] threads = new Thread[parametersCount];
            for (int i = 0; i < parametersCount; i++)
            {
                events[i] = new AutoResetEvent(false);
                threads[i] = new Thread(threadStart)
                { IsBackground = true, Name = IdManager.Common.GetId(threadName + "." + i) };
            }
            for (int i = 0; i < parametersCount; i++)
            {
                threads[i].Start(new Tuple<AutoResetEvent, object>(events[i], parameters[i]));
            }
            foreach (AutoResetEvent e in events) e.WaitOne();
        }

        /// <summary>
        /// Starts one thread per delegate and matches parameters to delegates by index. A delegate
        /// past the end of parameters receives null, and extra parameters are ignored. Each
        /// delegate must call Set on Item1 of the tuple it receives.
        /// </summary>
        public static void Execute(ParameterizedThreadStart[] threadsStarts, object[] parameters, string threadName)
        {
            int parametersCount = threadsStarts.Length;
            if (parametersCount == 0)
                return;
            AutoResetEvent[] events = new AutoResetEvent[parametersCount];
            Thread[] threads = new Thread[parametersCount];
            for (int i = 0; i < parametersCount; i++)
            {
                events[i] = new AutoResetEvent(false);
                threads[i] = new Thread(threadsStarts[i])
                { IsBackground = true, Name = IdManager.Common.GetId(threadName + "." + i) };
            }
            for (int i = 0; i < parametersCount; i++)
            {
                threads[i].Start(new Tuple<AutoResetEvent, object>(events[i],
                    i < parameters.Length ? parameters[i] : null));
            }
            foreach (AutoResetEvent e in events) e.WaitOne();
        }
        /// <summary>
        /// Same as above, but every parameter is null, so each delegate only receives the event it
        /// has to set.
        /// </summary>
        public static void Execute(ParameterizedThreadStart[] threadsStarts, string threadName)
        {
            int parametersCount = threadsStarts.Length;
            if (parametersCount == 0)
                return;
            AutoResetEvent[] events = new AutoResetEvent[parametersCount];
            Thread[] threads = new Thread[parametersCount];
            for (int i = 0; i < parametersCount; i++)
            {
                events[i] = new AutoResetEvent(false);
                threads[i] = new Thread(threadsStarts[i])
                { IsBackground = true, Name = IdManager.Common.GetId(threadName + "." + i) };
            }
            for (int i = 0; i < parametersCount; i++)
            {
                threads[i].Start(new Tuple<AutoResetEvent, object>(events[i], null));
            }
            foreach (AutoResetEvent e in events) e.WaitOne();
        }

        /// <summary>
        /// Unlike the ParameterizedThreadStart forms, the wrapper sets each event after its action
        /// returns, so the actions need not know about the events.
        /// </summary>
        public static void Execute(string threadName, params Action[] threadsStarts)
        {
            int parametersCount = threadsStarts.Length;
            if (parametersCount == 0)
                return;
            AutoResetEvent[] events = new AutoResetEvent[parametersCount];
            Thread[] threads = new Thread[parametersCount];
            for (int i = 0; i < parametersCount; i++)
            {
                events[i] = new AutoResetEvent(false);
                threads[i] = new Thread(new ParameterizedThreadStart(p =>
                {
                    Tuple<AutoResetEvent, Action> t = (Tuple<AutoResetEvent, Action>)p;
                    t.Item2();
                    t.Item1.Set();
                }))
                { IsBackground = true, Name = IdManager.Common.GetId(threadName + "." + i) };
            }
            for (int i = 0; i < parametersCount; i++)
            {
                threads[i].Start(new Tuple<AutoResetEvent, Action>(events[i], threadsStarts[i]));
            }
            foreach (AutoResetEvent e in events) e.WaitOne();
        }

        /// <summary>
        /// List form of the params overload above. The count is taken once at the start, and the
        /// actions are read by index when their threads are started.
        /// </summary>
        public static void Execute(string threadName, List<Action> threadsStarts)
        {
            int parametersCount = threadsStarts.Count;
            if (parametersCount == 0)
                return;
            AutoResetEvent[] events = new AutoResetEvent[parametersCount];
            Thread[] threads = new Thread[parametersCount];
            for (int i = 0; i < parametersCount; i++)
            {
                events[i] = new AutoResetEvent(false);
                threads[i] = new Thread(new ParameterizedThreadStart(p =>
                {
                    Tuple<AutoResetEvent, Action> t = (Tuple<AutoResetEvent, Action>)p;
                    t.Item2();
                    t.Item1.Set();
                }))
                { IsBackground = true, Name = IdManager.Common.GetId(threadName + "." + i) };
            }
            for (int i = 0; i < parametersCount; i++)
            {
                threads[i].Start(new Tuple<AutoResetEvent, Action>(events[i], threadsStarts[i]));
            }
            foreach (AutoResetEvent e in events) e.WaitOne();
        }

        /// <summary>
        /// Queues one thread-pool work item per parameter instead of creating threads. threadStart
        /// receives a Tuple&lt;AutoResetEvent, object&gt; and has to call Set on Item1, or the
        /// waits below never return.
        /// </summary>
        public static void Execute(WaitCallback threadStart, object[] parameters)
        {
            int parametersCount = parameters.Length;
            if (parametersCount == 0)
                return;
            AutoResetEvent[] events = new AutoResetEvent[parametersCount];
            for (int i = 0; i < parametersCount; i++)
            {
                events[i] = new AutoResetEvent(false);
            }
            for (int i = 0; i < parametersCount; i++)
            {
                ThreadPool.QueueUserWorkItem(threadStart, new Tuple<AutoResetEvent, object>(events[i], parameters[i]));
            }
            for (int i = 0; i < events.Length; i++)
            {
                events[i].WaitOne();
            }
        }

        /// <summary>
        /// Matches parameters to callbacks by index, as in the thread form, and passes null past
        /// the end of parameters. Each callback must set its own event.
        /// </summary>
        public static void Execute(WaitCallback[] threadsStarts, object[] parameters)
        {
            int parametersCount = threadsStarts.Length;
            if (parametersCount == 0)
                return;
            AutoResetEvent[] events = new AutoResetEvent[parametersCount];
            for (int i = 0; i < parametersCount; i++)
            {
                events[i] = new AutoResetEvent(false);
            }
            for (int i = 0; i < parametersCount; i++)
            {
                ThreadPool.QueueUserWorkItem(threadsStarts[i], new Tuple<AutoResetEvent, object>(events[i],
                i < parameters.Length ? parameters[i] : null));
            }
            foreach (AutoResetEvent e in events) e.WaitOne();
        }

        /// <summary>
        /// Every callback receives a tuple with null as Item2 and must still set Item1.
        /// </summary>
        public static void Execute(WaitCallback[] threadsStarts)
        {
            int parametersCount = threadsStarts.Length;
            if (parametersCount == 0)
                return;
            AutoResetEvent[] events = new AutoResetEvent[parametersCount];
            for (int i = 0; i < parametersCount; i++)
            {
                events[i] = new AutoResetEvent(false);
            }
            for (int i = 0; i < parametersCount; i++)
            {
                ThreadPool.QueueUserWorkItem(threadsStarts[i], new Tuple<AutoResetEvent, object>(events[i], null));
            }
            foreach (AutoResetEvent e in events) e.WaitOne();
        }

        /// <summary>
        /// Returns at once; a separate thread runs the blocking Execute over parameters and then
        /// the callback. An empty array returns before anything starts, so callback is never called
        /// in that case.
        /// </summary>
        public static void ExecuteAsync<T>(Action callback, Action<T> executeMethod, T[] parameters, string threadName)
        {
            int parametersCount = parameters.Length;
            if (parametersCount == 0)
                return;
            Thread thread = new Thread(new ParameterizedThreadStart(state =>
            {
                Tuple<Action<T>, Action, T[]> t = state as Tuple<Action<T>, Action, T[]>;
                // threadName is captured from the enclosing call, not carried in the tuple; the
                // inner threads get the same name with an index appended.
                ParallelManager.Execute(t.Item1, t.Item3, threadName);
                if (!ReferenceEquals(null, t.Item2))
                    t.Item2();
            })) { IsBackground = true, Name = IdManager.Common.GetId(threadName) };
            thread.Start(new Tuple<Action<T>, Action, T[]>(executeMethod, callback, parameters));
        }

        /// <summary>
        /// Same as above with one shared ParameterizedThreadStart, which must set the event in the
        /// tuple it receives.
        /// </summary>
        public static void ExecuteAsync(Action callback, ParameterizedThreadStart threadStart, object[] parameters, string threadName)
        {
            int parametersCount = parameters.Length;
            if (parametersCount == 0)
                return;
            Thread thread = new Thread(new ParameterizedThreadStart(state =>
            {
                Tuple<ParameterizedThreadStart, Action, object[]> t = state as Tuple<ParameterizedThreadStart, Action, object[]>;
                ParallelManager.Execute(t.Item1, t.Item3, threadName);
                if (!ReferenceEquals(null, t.Item2))
                    t.Item2();
            })) { IsBackground = true, Name = IdManager.Common.GetId(threadName) };
            thread.Start(new Tuple<ParameterizedThreadStart, Action, object[]>(threadStart, callback, parameters));
        }

        /// <summary>
        /// The empty check looks only at threadsStarts; parameters is matched by index inside
        /// Execute.
        /// </summary>
        public static void ExecuteAsync(Action callback, ParameterizedThreadStart[] threadsStarts, object[] parameters, string threadName)
        {
            int parametersCount = threadsStarts.Length;
            if (parametersCount == 0)
                return;
            Thread thread = new Thread(new ParameterizedThreadStart(state =>
            {
                Tuple<ParameterizedThreadStart[], Action, object[]> t = state as Tuple<ParameterizedThreadStart[], Action, object[]>;
                ParallelManager.Execute(t.Item1, t.Item3, threadName);
                if (!ReferenceEquals(null, t.Item2))
                    t.Item2();
            })) { IsBackground = true, Name = IdManager.Common.GetId(threadName) };
            thread.Start(new Tuple<ParameterizedThreadStart[], Action, object[]>(threadsStarts, callback, parameters));
        }
        /// <summary>
        /// An empty threadsStarts returns without running callback.
        /// </summary>
        public static void ExecuteAsync(Action callback, ParameterizedThreadStart[] threadsStarts, string threadName)
        {
            int parametersCount = threadsStarts.Length;
            if (parametersCount == 0)
                return;
            Thread thread = new Thread(new ParameterizedThreadStart(state =>
            {
                Tuple<ParameterizedThreadStart[], Action> t = state as Tuple<ParameterizedThreadStart[], Action>;
                ParallelManager.Execute(t.Item1, threadName);
                if (!ReferenceEquals(null, t.Item2))
                    t.Item2();
            })) { IsBackground = true, Name = IdManager.Common.GetId(threadName) };
            thread.Start(new Tuple<ParameterizedThreadStart[], Action>(threadsStarts, callback));
        }

        /// <summary>
        /// The helper thread is a dedicated background thread, while the work items themselves run
        /// on the thread pool.
        /// </summary>
        public static void ExecuteAsync(Action callback, WaitCallback threadStart, object[] parameters, string threadName)
        {
            int parametersCount = parameters.Length;
            if (parametersCount == 0)
                return;
            Thread thread = new Thread(new ParameterizedThreadStart(state =>
            {
                Tuple<WaitCallback, Action, object[]> t = state as Tuple<WaitCallback, Action, object[]>;
                ParallelManager.Execute(t.Item1, t.Item3);
                if (!ReferenceEquals(null, t.Item2))
                    t.Item2();
            })) { IsBackground = true, Name = IdManager.Common.GetId(threadName) };
            thread.Start(new Tuple<WaitCallback, Action, object[]>(threadStart, callback, parameters));
        }

        public static void ExecuteAsync(Action callback, WaitCallback[] threadsStarts, object[] parameters, string threadName)
        {
            int parametersCount = threadsStarts.Length;
            if (parametersCount == 0)
                return;
            Thread thread = new Thread(new ParameterizedThreadStart(state =>
            {
                Tuple<WaitCallback[], Action, object[]> t = state as Tuple<WaitCallback[], Action, object[]>;
                ParallelManager.Execute(t.Item1, t.Item3);
                if (!ReferenceEquals(null, t.Item2))
                    t.Item2();
            })) { IsBackground = true, Name = IdManager.Common.GetId(threadName) };
            thread.Start(new Tuple<WaitCallback[], Action, object[]>(threadsStarts, callback, parameters));
        }

        /// <summary>
        /// Each pool callback receives a null parameter and must set its own event, or the helper
        /// thread never reaches callback.
        /// </summary>
        public static void ExecuteAsync(Action callback, WaitCallback[] threadsStarts, string threadName)
        {
            int parametersCount = threadsStarts.Length;
            if (parametersCount == 0)
                return;
            Thread thread = new Thread(new ParameterizedThreadStart(state =>
            {
                Tuple<WaitCallback[], Action> t = state as Tuple<WaitCallback[], Action>;
                ParallelManager.Execute(t.Item1);
                if (!ReferenceEquals(null, t.Item2))
                    t.Item2();
            })) { IsBackground = true, Name = IdManager.Common.GetId(threadName) };
            thread.Start(new Tuple<WaitCallback[], Action>(threadsStarts, callback));
        }
    }
}
