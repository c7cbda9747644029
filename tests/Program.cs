using System.Threading;
using Xunit.Runner.InProc.SystemConsole;

namespace RhinoXNA.Tests
{
    /// <summary>
    /// Runs the tests in-process under mono. When the run ends, xunit's runner starts a timer on
    /// the thread pool; mono aborts if it shuts down while that timer is being made, so Main waits.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            int result = ConsoleRunner.Run(args).GetAwaiter().GetResult();
            Thread.Sleep(300);
            return result;
        }
    }
}
