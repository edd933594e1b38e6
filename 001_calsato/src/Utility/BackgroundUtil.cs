using System;
using System.Threading;
using System.Threading.Tasks;

namespace calsato.Utility
{
    /// <summary>
    /// Background services run one at a time, off the main thread: a queued service starts once
    /// those queued before it have finished.
    /// </summary>
    public static class BackgroundUtil
    {
        private static readonly SemaphoreSlim queue = new SemaphoreSlim(1, 1);

        public static async Task<bool> RunServiceAsQueue(Func<Task<bool>> service)
        {
            await queue.WaitAsync();
            try
            {
                return await Task.Run(service);
            }
            finally
            {
                queue.Release();
            }
        }
    }
}
