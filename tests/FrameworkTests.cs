/*
 * xUnit tests that exercise the application framework from outside: resolving the window manager,
 * console logging that is held back until logging runs, the log viewer window, nested elapsed-time
 * timers and process-time reports. Each test gets a fresh class instance whose constructor starts
 * the host and switches logging on. Console output is checked through Capture, which points
 * Console.Out at a StringWriter while an action runs and returns what was written.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Melnovo.ApplicationFramework;
using Melnovo.ApplicationFramework.Presentation;
using Xunit;

namespace Tests
{
    public class FrameworkTests
    {
        /// <summary>
        /// xUnit builds one instance per test, so this runs before each test and sets Running back
        /// to true after the buffering test sets it false.
        /// </summary>
        public FrameworkTests()
        {
            CadHost.Host.Start();
            LogViewer.Running = true;
        }

        /// <summary>
        /// What the action writes to the console.
        /// </summary>
        private static string Capture(Action action)
        {
            var output = new StringWriter();
            var console = Console.Out;
            // The old writer is put back in finally, so a throwing action cannot leave the console
            // redirected for later tests.
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            // CRLF is folded to \n so the expected text can use \n alone.
            return output.ToString().Replace("\r\n", "\n");
        }

        [Fact]
        public void DependencyResolverHandsOnTheRegisteredWindowManager()
        {
            var manager = DependencyResolver.GetImplementationOf<IWindowManager>();

            Assert.Same(WindowManager.Instance, manager);
            Assert.Same(WindowManager.Instance.MainForm, manager.MainForm);
            Assert.True(manager.Enabled);
        }

        [Fact]
        public void LogMessagesWaitUntilRunningThenComeOutInOrder()
        {
            // While Running is false, messages are held back, so the first capture must stay
            // empty.
            LogViewer.Running = false;
            var buffered = Capture(() =>
            {
                LogViewer.LogMessage("first");
                LogViewer.LogMessageFormat("{0} of {1}", 2, 3);
            });
            var output = Capture(() =>
            {
                // Switching Running on here flushes the two held messages into this capture, ahead
                // of "third" and in the order they were logged.
                LogViewer.Running = true;
                LogViewer.LogMessage("third");
            });

            Assert.Equal("", buffered);
            Assert.Equal("first\n2 of 3\nthird\n", output);
            Assert.Throws<FormatException>(() => LogViewer.LogMessageFormat("{0} of {1}", 2));
        }

        [Fact]
        public void LogViewerOpensOnTheMainWindowAndHidesOnClose()
        {
            var main = WindowManager.Instance.MainForm;
            main.Show();
            var viewer = new LogViewer();
            try
            {
                viewer.Show(main);
                // DoEvents lets pending window messages run before the owner and icon are checked.
                Application.DoEvents();
                Assert.Same(main, viewer.Owner);
                Assert.NotNull(viewer.Icon);

                // Close is expected to hide the viewer and leave it undisposed.
                viewer.Close();

                Assert.False(viewer.Visible);
                Assert.False(viewer.IsDisposed);
            }
            finally
            {
                viewer.Dispose();
                main.Hide();
            }
        }

        [Fact]
        public void ElapseTimerNestsTimingsAndIndentsByDepth()
        {
            double inner = 0, outer = 0;
            var output = Capture(() =>
            {
                // The second Start nests inside the first: inner covers one 60 ms sleep, and outer
                // covers both, about 120 ms.
                ElapseTimer.Start();
                Thread.Sleep(60);
                ElapseTimer.Start();
                Thread.Sleep(60);
                ElapseTimer.Stop();
                inner = ElapseTimer.Duration;
                ElapseTimer.WriteDuration("inner");
                ElapseTimer.Stop();
                outer = ElapseTimer.Duration;
            });

            Assert.InRange(inner, 0.05, 1);
            Assert.InRange(outer, inner + 0.05, 2);
            // Only the inner timing is written, indented ten spaces with three decimals, e.g. "
            // inner: 0.061 secs.".
            Assert.Matches(@"^ {10}inner: 0\.\d{3} secs\.\n$", output);
            // Both timers are already stopped, so a further Stop must throw.
            Assert.Throws<InvalidOperationException>(() => ElapseTimer.Stop());
        }

        [Fact]
        public void ProcessElapsedTimeDeltaRunsFromThePreviousCall()
        {
            var output = Capture(() =>
            {
                Diagnostics.WriteProcessElapsedTime("first");
                Thread.Sleep(100);
                Diagnostics.WriteProcessElapsedTime("second");
            });

            // Anchored at the end, the pattern reads the second call's line, whose delta must
            // cover the 100 ms sleep.
            var match = Regex.Match(output, @"second: Process Elapsed Time = (\S+) Delta = (\S+)\n$");
            Assert.True(match.Success, output);
            var elapsed = TimeSpan.Parse(match.Groups[1].Value);
            var delta = TimeSpan.Parse(match.Groups[2].Value);
            Assert.InRange(delta.TotalSeconds, 0.09, 1);
            Assert.True(elapsed > delta);
        }
    }
}
