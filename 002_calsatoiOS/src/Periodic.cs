using System;
using UIKit;

namespace calsato.iOS
{
    /// <summary>
    /// Holds identifiers for a background task.
    /// </summary>
    public class Periodic
    {
        static int lastInstanceId;
        int instanceId;
        nint taskId;

        private string TAG => this.GetType().FullName;

        /// <summary>
        /// Numbers this instance and asks iOS for background time under that name (taskId); iOS
        /// grants it once the app leaves the foreground, and the task ends when that time runs out.
        /// </summary>
        public void Start()
        {
            instanceId = ++lastInstanceId;
            this.Log().Debug("(+) {0}.Start # {1}", this.GetType().FullName, instanceId);
            taskId = UIApplication.SharedApplication.BeginBackgroundTask(TAG + instanceId, () =>
            {
                this.Log().Debug("(-) {0}.Start # {1} expired", this.GetType().FullName, instanceId);
                UIApplication.SharedApplication.EndBackgroundTask(taskId);
            });
        }
    }
}
