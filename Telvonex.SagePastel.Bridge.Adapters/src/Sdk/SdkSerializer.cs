using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace Telvonex.SagePastel.Bridge.Host.Sdk
{
    /// <summary>
    /// Runs every SDK call on one dedicated thread, one job at a time. The SDK keeps its
    /// connection, transaction and licence state in [ThreadStatic] fields, so a call made on any
    /// other thread would see no connection and no licence. The thread carries its own
    /// <see cref="SynchronizationContext"/>: a job that awaits (a SQL read, a snapshot write)
    /// resumes on this same thread when its await captures the context, and the next job starts
    /// only when the current one has completed.
    /// </summary>
    public sealed class SdkSerializer : IDisposable
    {
        private readonly BlockingCollection<(SendOrPostCallback Callback, object State)> _queue =
            new BlockingCollection<(SendOrPostCallback, object)>();
        private readonly SemaphoreSlim _oneJob = new SemaphoreSlim(1, 1);
        private readonly Thread _thread;
        private readonly Context _context;

        public SdkSerializer()
        {
            _context = new Context(this);
            _thread = new Thread(Loop) { IsBackground = true, Name = "SDK" };
            _thread.Start();
        }

        /// <summary>Runs <paramref name="work"/> on the SDK thread once every earlier job has
        /// completed, and completes with its result.</summary>
        public async Task<T> RunAsync<T>(Func<Task<T>> work, CancellationToken ct)
        {
            if (work == null) throw new ArgumentNullException(nameof(work));
            await _oneJob.WaitAsync(ct).ConfigureAwait(false);
            try
            {
                TaskCompletionSource<Task<T>> started =
                    new TaskCompletionSource<Task<T>>(TaskCreationOptions.RunContinuationsAsynchronously);
                Post(_ =>
                {
                    try { started.SetResult(work()); }
                    catch (Exception ex) { started.SetException(ex); }
                }, null);
                Task<T> job = await started.Task.ConfigureAwait(false);
                return await job.ConfigureAwait(false);
            }
            finally
            {
                _oneJob.Release();
            }
        }

        private void Post(SendOrPostCallback callback, object state)
        {
            _queue.Add((callback, state));
        }

        private void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(_context);
            foreach ((SendOrPostCallback callback, object state) in _queue.GetConsumingEnumerable())
            {
                callback(state);
            }
        }

        public void Dispose()
        {
            _queue.CompleteAdding();
        }

        /// <summary>Sends every continuation posted to it back onto the SDK thread.</summary>
        private sealed class Context : SynchronizationContext
        {
            private readonly SdkSerializer _owner;

            public Context(SdkSerializer owner)
            {
                _owner = owner;
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                _owner.Post(d, state);
            }

            public override SynchronizationContext CreateCopy() => this;
        }
    }
}
