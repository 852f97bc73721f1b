/*
 * Checks how the main form follows the window manager's enabled state, when the Exiting and Exited
 * events fire around PdmsApplication.Start and Finish, how a PmlNetFormWrapper shows and disposes
 * its form, and how a failing CreateForm is reported. In the form tests each Start is matched by a
 * Finish in a finally block, so the application is finished even when an assertion fails.
 */
using System;
using System.Windows.Forms;
using Dravarix.PmlStd;
using Dravarix.PmlStd.PmlNet;
using Melnovo.ApplicationFramework.Presentation;
using Melnovo.Core;
using Melnovo.Core.PMLNet;
using Xunit;

namespace Tests
{
    public class MainFormTests
    {
        public MainFormTests()
        {
            // xUnit makes a new instance for each test, so the host is started before every test.
            CadHost.Host.Start();
        }

        /// <summary>
        /// Counts made and closed forms in static fields that all instances share, so a test must
        /// zero them before counting.
        /// </summary>
        private class NoteWrapper : PmlNetFormWrapper
        {
            internal static int Created;
            internal static int Closed;

            internal Form Shown
            {
                get { return Form; }
            }

            protected override Form CreateForm()
            {
                Created++;
                return new Form { Text = "Note" };
            }

            protected override void OnFormClosed()
            {
                Closed++;
            }
        }

        private class BrokenWrapper : PmlNetFormWrapper
        {
            protected override Form CreateForm()
            {
                throw new InvalidOperationException("no form");
            }
        }

        [Fact]
        public void MainFormIsTheWindowManagersAndFollowsItsEnabledState()
        {
            // Re-enabled in finally so that a failed assertion cannot leave windows disabled for
            // later tests.
            WindowManager.Instance.Enabled = false;
            try
            {
                Assert.False(MainForm.AllEnabled);
            }
            finally
            {
                WindowManager.Instance.Enabled = true;
            }
            Assert.True(MainForm.AllEnabled);
        }

        [Fact]
        public void ExitingThenExitedAreRaisedOnceWhenTheApplicationFinishes()
        {
            var seen = "";
            EventHandler exiting = (s, e) => seen += "exiting;";
            EventHandler alsoExiting = (s, e) => seen += "also;";
            EventHandler exited = (s, e) => seen += "exited;";
            MainForm.Exiting += exiting;
            MainForm.Exiting += alsoExiting;
            MainForm.Exited += exited;
            try
            {
                PdmsApplication.Start(false, 0, true, true, null);
                PdmsApplication.Finish();
                // A second Finish must raise nothing: the expected string holds each handler only
                // once.
                PdmsApplication.Finish();
            }
            finally
            {
                MainForm.Exiting -= exiting;
                MainForm.Exiting -= alsoExiting;
                MainForm.Exited -= exited;
            }
            // With the handlers removed, a further Start and Finish must add nothing to seen.
            PdmsApplication.Start(false, 0, true, true, null);
            PdmsApplication.Finish();

            Assert.Equal("exiting;also;exited;", seen);
        }

        [Fact]
        public void AFormWrapperShowsOneFormOnTheMainFormUntilTheApplicationFinishes()
        {
            NoteWrapper.Created = NoteWrapper.Closed = 0;
            var first = new NoteWrapper();
            Form form;
            PdmsApplication.Start(false, 0, true, true, null);
            try
            {
                first.Show();
                // A second wrapper of the same type is shown as well, yet Created stays 1, so both
                // share one form.
                new NoteWrapper().Show();
                // Captured before Finish, because Shown is null afterwards.
                form = first.Shown;
                Assert.True(form.Visible);
                Assert.Same(MainForm.Instance, form.Owner);
                Assert.Equal(1, NoteWrapper.Created);
            }
            finally
            {
                PdmsApplication.Finish();
            }

            Assert.True(form.IsDisposed);
            Assert.Equal(1, NoteWrapper.Closed);
            Assert.Null(first.Shown);
        }

        [Fact]
        public void AFormThatCannotBeMadeFailsAsAPmlNetException()
        {
            // The CreateForm failure comes back as a PMLNetException with module 1000, with the
            // original exception as its inner one.
            var e = Assert.Throws<PMLNetException>(() => new BrokenWrapper().Show());
            Assert.Equal(1000, e.ModuleNumber);
            Assert.IsType<InvalidOperationException>(e.InnerException);
        }
    }
}
