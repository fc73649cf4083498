using System;
using System.Threading;
using System.Threading.Tasks;

namespace DICOMIZER
{
    public static class TaskFactoryExtensions
    {
        /// <summary>Runs the action on a background thread, which does not keep the program alive.</summary>
        public static Task StartNewBackground(this TaskFactory factory, Action action)
        {
            return factory.StartNew(action, CancellationToken.None, TaskCreationOptions.LongRunning, TaskScheduler.Default);
        }
    }
}
