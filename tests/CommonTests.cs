/*
 * Unit tests for shared helpers and the installer's custom action. They check that FileLogger
 * finds escape characters and appends to a log under XDG_DATA_HOME without throwing when the log
 * cannot be made, that PathHelper cleans path characters, that a DelegatableObject delivers a
 * callback through an AsyncOperation, and that committing the install starts the client only when
 * IS_LAUNCH is "1". The log test changes XDG_DATA_HOME and puts it back in finally.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Common;
using InstallMsi_CustomAction;
using ServerInterface;
using Xunit;

namespace Tests
{
    public class CommonTests
    {
        [Fact]
        public void EscapeCharIsFoundAtItsPosition()
        {
            int index = 0;
            Assert.False(FileLogger.IsEscapeCharPresent("Project 1", ref index));
            // With no such character the index comes back -1.
            Assert.Equal(-1, index);
            Assert.True(FileLogger.IsEscapeCharPresent("Project.1", ref index));
            // "Project" has seven letters, so the dot sits at index 7.
            Assert.Equal(7, index);
        }

        [Fact]
        public void ErrorLogIsAppendedAndLostOnlyWhereNoLogCanBeMade()
        {
            string data = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            try
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", folder);
                FileLogger.Error("first");
                FileLogger.Error("second");
                // Each Error call adds one line, in call order.
                Assert.Equal(new[] { "first", "second" }, File.ReadAllLines(Path.Combine(folder, "GalroTia", "Log.txt")));

                // The log folder is sysfs, where no file can be made.
                Directory.Delete(Path.Combine(folder, "GalroTia"), true);
                // A symlink to /sys/kernel replaces the log folder; this needs ln, so the test
                // runs only on Unix.
                Process.Start("ln", "-s /sys/kernel " + Path.Combine(folder, "GalroTia")).WaitForExit();
                // Passing means this call did not throw.
                FileLogger.Error("lost");
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
            }
        }

        [Fact]
        public void BadPathCharsAreReplacedOrRemovedButSeparatorsStay()
        {
            Assert.Equal(@"a_b\c", PathHelper.TrimBadPathChars("a/b\\c"));
            // '/' becomes '_' by default and is dropped when the flag is true; backslashes are
            // kept.
            Assert.Equal(@"ab\c", PathHelper.TrimBadPathChars("a/b\\c", true));
        }

        [Fact]
        public void DelegatableObjectPostsTheCallToItsTarget()
        {
            object received = null;
            ManualResetEvent done = new ManualResetEvent(false);
            // Made on a thread of its own, never inline on the test's, the operation posts to the pool.
            AsyncOperation operation = Task.Factory.StartNew(() => AsyncOperationManager.CreateOperation(null), TaskCreationOptions.LongRunning).Result;
            DelegatableObject callback = new DelegatableObject(operation, args => { received = args; done.Set(); });
            EventArgs_Categorize_ItemError sent = new EventArgs_Categorize_ItemError(new FilePathInfo("a.txt"));

            callback.CallbackEvent_Categorize_ItemError(sent);

            // A five-second limit fails the test instead of letting it hang.
            Assert.True(done.WaitOne(5000));
            Assert.Same(sent, received);
        }

        [Fact]
        public void OnlyLaunchOneStartsTheClientFromTheCustomActionsFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            // No parameter, "0" and "yes" all commit without starting anything.
            foreach (string value in new[] { null, "0", "yes" })
                Commit(folder, value);
            // The client is not in that folder, so asking to start it fails on that file.
            Exception error = Assert.ThrowsAny<Exception>(() => Commit(folder, "1"));
            // Reflection wraps the failure in TargetInvocationException; the inner exception comes
            // from starting a file that is not there.
            Assert.IsAssignableFrom<Win32Exception>(error.InnerException);
        }

        private static void Commit(string folder, string launch)
        {
            InstallerMsi installer = new InstallerMsi();
            installer.Context = new InstallContext();
            installer.Context.Parameters["assemblypath"] = Path.Combine(folder, "InstallMsi_CustomAction.dll");
            if (launch != null)
                installer.Context.Parameters["IS_LAUNCH"] = launch;
            // OnCommitted is protected, so it is called through reflection with an empty saved
            // state.
            typeof(Installer).GetMethod("OnCommitted", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(installer, new object[] { new Hashtable() });
        }
    }
}
