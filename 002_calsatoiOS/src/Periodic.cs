using System;

namespace calsato.iOS
{
    /// <summary>
    /// Holds identifiers for a background task.
    /// </summary>
    public class Periodic
    {
        static int classID;
        int classId;
        nint taskId;

        private string TAG => this.GetType().FullName;
    }
}
