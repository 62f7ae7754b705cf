/*
 * Entry point that runs this assembly's xUnit tests in process, one at a time. It prints a line
 * for each passed or failed test and a final tally. The exit code is 0 only when nothing failed
 * and at least one test passed.
 */
using System;
using System.Reflection;
using System.Threading;
using Xunit;
using Xunit.Runners;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RalteVik.Tests
{
    /// <summary>
    /// Runs this assembly's tests in this process and prints "N passed, N failed".
    /// </summary>
    public static class TestRunner
    {
        [STAThread]
        public static int Main(string[] args)
        {
            // Every run starts from the program's shipped settings.
            string exe = Assembly.GetExecutingAssembly().Location;
            // Overwrites this exe's own config with the shipped one, since tests save settings
            // into it.
            System.IO.File.Copy(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(exe), "RalteVik.App.config"), exe + ".config", true);
            int passed = 0, failed = 0, skipped = 0;
            ManualResetEvent finished = new ManualResetEvent(false);
            // WithoutAppDomain keeps the tests in this process, so they read the config copied
            // above.
            using (AssemblyRunner runner = AssemblyRunner.WithoutAppDomain(Assembly.GetExecutingAssembly().Location))
            {
                // Callbacks may arrive on other threads, so the counts use Interlocked.
                runner.OnTestPassed = info => { Interlocked.Increment(ref passed); Console.WriteLine("PASS " + info.TestDisplayName); };
                runner.OnTestFailed = info =>
                {
                    Interlocked.Increment(ref failed);
                    Console.WriteLine("FAIL " + info.TestDisplayName + ": " + info.ExceptionMessage + Environment.NewLine + info.ExceptionStackTrace);
                };
                runner.OnTestSkipped = info => Interlocked.Increment(ref skipped);
                runner.OnExecutionComplete = info => finished.Set();
                // An optional first argument is passed as the type name to run; without it, every
                // test runs.
                runner.Start(args.Length > 0 ? args[0] : null, parallel: false);
                finished.WaitOne();
                // Completion is signalled before the runner returns to Idle, and this wait keeps
                // Dispose until it has.
                while (runner.Status != AssemblyRunnerStatus.Idle)
                    Thread.Sleep(100);
            }
            Console.WriteLine("{0} passed, {1} failed, {2} skipped", passed, failed, skipped);
            // A run in which nothing passed, such as a filter matching no test, also returns 1.
            return failed == 0 && passed > 0 ? 0 : 1;
        }
    }
}
