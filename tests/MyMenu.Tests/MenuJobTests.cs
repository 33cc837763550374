using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using MediaPortal.GUI.Library;
using MyMenu.action;
using MyMenu.config;
using Xunit;
using Action = MyMenu.action.Action;

// The console dialogs and the window manager are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MyMenu.Tests
{
    public class MenuJobTests
    {
        /// <summary>
        /// A root menu holding a hidden command and a submenu, which holds a window entry with
        /// confirmation and an empty menu; AssertIsSample expects exactly this tree.
        /// </summary>
        const string SampleXml = @"<action><name>Root</name><type>showMenu</type><actions>
  <action><name>Run</name><type>executeCommand</type><command>/bin/true</command><args>-x</args><hidden>True</hidden></action>
  <action><name>Sub</name><type>showMenu</type><actions>
    <action><name>Window</name><type>activateWindow</type><windowId>42</windowId><confirmation>True</confirmation></action>
    <action><name>Empty</name><type>showMenu</type></action>
  </actions></action>
</actions></action>";

        /// <summary>
        /// Console.In and Console.Out are restored in finally, so a failing action does not leave
        /// later tests reading this input; the return value is everything the dialogs printed.
        /// </summary>
        static string Run(string input, System.Action run)
        {
            TextReader oldIn = Console.In;
            TextWriter oldOut = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetIn(new StringReader(input));
            Console.SetOut(output);
            try
            {
                run();
            }
            finally
            {
                Console.SetIn(oldIn);
                Console.SetOut(oldOut);
            }
            return output.ToString();
        }

        /// <summary>
        /// Each call writes the sample to a new temp file, so tests never read each other's menus.
        /// </summary>
        static ShowMenu LoadSample()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, SampleXml);
            return (ShowMenu)XmlParseur.getFirstAction(path);
        }

        /// <summary>
        /// The XML args element is checked as param, and confirmation True as a ConfirmedAction
        /// whose action is the ActivateWindowCommand.
        /// </summary>
        static void AssertIsSample(Action loaded)
        {
            ShowMenu root = (ShowMenu)loaded;
            Assert.Equal("Root", root.name);
            ExecuteCommand run = (ExecuteCommand)root.actions[0];
            Assert.Equal("Run", run.name);
            Assert.Equal("/bin/true", run.command);
            Assert.Equal("-x", run.param);
            Assert.True(run.hidden);
            ShowMenu sub = (ShowMenu)root.actions[1];
            ConfirmedAction confirmed = (ConfirmedAction)sub.actions[0];
            Assert.Equal("Window", confirmed.name);
            Assert.Equal(42, ((ActivateWindowCommand)confirmed.action).id);
            Assert.Equal("Empty", sub.actions[1].name);
            Assert.Empty(((ShowMenu)sub.actions[1]).actions);
        }

        [Fact]
        public void LoadsEveryEntryTypeFromXml()
        {
            AssertIsSample(LoadSample());
        }

        [Fact]
        public void MissingFileGivesAnEmptyNewMenuThatOpens()
        {
            // A fresh Guid under the temp folder names a file that does not exist.
            Action menu = XmlParseur.getFirstAction(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));

            // Empty input is the end of input, which dismisses the "New Menu" dialog.
            Assert.Contains("== New Menu ==", Run("", menu.execute));
            Assert.Empty(((ShowMenu)menu).actions);
        }

        [Fact]
        public void SavedMenuLoadsBackAsTheSameTree()
        {
            string path = Path.GetTempFileName();
            XmlParseur.toXml(LoadSample(), path);

            AssertIsSample(XmlParseur.getFirstAction(path));
        }

        [Fact]
        public void ChosenSubmenuEntryRunsAndDismissingRunsNothing()
        {
            ShowMenu sub = new ShowMenu { name = "Sub", actions = new Action[] { new ActivateWindowCommand(77) { name = "Window" } } };
            ShowMenu root = new ShowMenu { name = "Root", actions = new Action[] { sub } };

            // "1" picks Sub, then Sub's dialog meets the end of input and is dismissed, so window
            // 77 is never activated.
            Run("1\n", root.execute);
            Assert.NotEqual(77, GUIWindowManager.ActiveWindow);

            string output = Run("1\n1\n", root.execute);
            Assert.Contains("== Sub ==", output);
            Assert.Equal(77, GUIWindowManager.ActiveWindow);
        }

        [Fact]
        public void CommandRunsAProgramVisibleOrHidden()
        {
            foreach (bool hidden in new[] { false, true })
            {
                string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
                new ExecuteCommand("/bin/sh", "-c \"echo ran > '" + file + "'\"", hidden).execute();

                // Polls up to 100 times 100 ms, ten seconds, so the test does not depend on the
                // program having finished when execute returns.
                for (int i = 0; i < 100 && !File.Exists(file); i++)
                {
                    Thread.Sleep(100);
                }
                Assert.True(File.Exists(file));
            }
        }

        [Fact]
        public void WindowEntryMakesThatWindowActive()
        {
            new ActivateWindowCommand(5).execute();

            Assert.Equal(5, GUIWindowManager.ActiveWindow);
        }

        [Fact]
        public void ConfirmedEntryRunsOnYesAndGoesBackToItsMenuOnNo()
        {
            ShowMenu root = LoadSample();

            // "2" picks Sub, "1" picks the confirmed Window entry, "n" answers No, which shows Sub
            // again; that dialog then meets the end of input. So the Sub heading is printed twice
            // and the split yields three parts.
            string output = Run("2\n1\nn\n", root.execute);
            Assert.Equal(2, output.Split(new[] { "== Sub ==" }, StringSplitOptions.None).Length - 1);
            Assert.NotEqual(42, GUIWindowManager.ActiveWindow);

            Run("2\n1\ny\n", root.execute);
            Assert.Equal(42, GUIWindowManager.ActiveWindow);

            // Without a menu to go back to, No runs nothing.
            Run("n\n", new ConfirmedAction(new ActivateWindowCommand(43), null).execute);
            // No left window 42, from the previous step, active.
            Assert.Equal(42, GUIWindowManager.ActiveWindow);
        }

        [Fact]
        public void PluginWindowClosesItselfAndRunsTheShippedMenu()
        {
            GUIWindowManager.Add(new MyMenuPlugin());

            // Activating the plug-in window runs its OnPageLoad, which opens the shipped menu
            // headed "MyMenu"; "2" then "1" lead to window 2.
            string output = Run("2\n1\n", () => GUIWindowManager.ActivateWindow(MyMenuPlugin.WindowId));

            Assert.Contains("== MyMenu ==", output);
            Assert.Equal(2, GUIWindowManager.ActiveWindow);
            GUIWindowManager.CloseCurrentWindow();
            // Closing window 2 pops the window that was active before it; that is the plug-in
            // window unless the plug-in closed itself before the menu ran.
            Assert.NotEqual(MyMenuPlugin.WindowId, GUIWindowManager.ActiveWindow);
        }

        [Fact]
        public void SendDataReachesTheLocalListenerAndGoesOnWithoutOne()
        {
            // The listener must be started before sendData so the connection on loopback port 5000
            // is accepted.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 5000);
            listener.Start();
            try
            {
                SockectClient.sendData("hello");
                using (Socket received = listener.AcceptSocket())
                {
                    byte[] buffer = new byte[5];
                    int read = 0;
                    // Receive may return fewer bytes than asked, so it is repeated until all five
                    // arrive.
                    while (read < buffer.Length)
                    {
                        read += received.Receive(buffer, read, buffer.Length - read, SocketFlags.None);
                    }
                    Assert.Equal("hello", Encoding.ASCII.GetString(buffer));
                    // The sender closes its socket, so the listener reads the end of the data.
                    received.ReceiveTimeout = 5000;
                    // The timeout turns a sender that never closes into a failure instead of a
                    // hang.
                    Assert.Equal(0, received.Receive(buffer));
                }
            }
            finally
            {
                listener.Stop();
            }

            // With no listener sendData does not throw; its SocketException only shows up in the
            // printed output.
            Assert.Contains("SocketException", Run("", () => SockectClient.sendData("nobody")));
        }
    }
}
