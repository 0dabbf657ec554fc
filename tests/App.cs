using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LibUsbDotNet;
using MyMavCaliTool;
using StandInDevices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DumlUsbTool.Tests
{
    /// <summary>
    /// The program started as its Main starts it, on a UI thread of its own, and driven through
    /// its controls as a user would.
    /// </summary>
    public sealed class App : IDisposable
    {
        public readonly Form1 Form;
        private readonly Thread ui;

        /// <summary>
        /// Powers the stand-in drone on and starts the program with these arguments.
        /// </summary>
        public App(params string[] args)
        {
            StandInDrone.Attach();
            ui = new Thread(() => Program.Main(args));
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Form = Until(() => Application.OpenForms.OfType<Form1>().FirstOrDefault(f => f.IsHandleCreated && f.Visible), 20, "the form");
        }

        public T Get<T>(string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        public T Ui<T>(Func<T> func)
        {
            return (T)Form.Invoke(func);
        }

        public void Ui(Action action)
        {
            Form.Invoke(action);
        }

        public void Click(string button)
        {
            Ui(() => Get<Button>(button).PerformClick());
        }

        /// <summary>
        /// Clicks without waiting for the click to end, for a button that opens a modal window.
        /// </summary>
        public void ClickAsync(string button)
        {
            Form.BeginInvoke((Action)(() => Get<Button>(button).PerformClick()));
        }

        public void Set(string control, string text)
        {
            Ui(() => Get<Control>(control).Text = text);
        }

        public string Text(string control)
        {
            return Ui(() => Get<Control>(control).Text);
        }

        public string Log
        {
            get { return Text("richTextBox1"); }
        }

        /// <summary>
        /// Waits until the log holds the text, and returns the log.
        /// </summary>
        public string WaitLog(string text, int seconds = 10)
        {
            Until(() => Log.Contains(text) ? "" : null, seconds, null);
            string log = Log;
            Assert.Contains(text, log);
            return log;
        }

        public int Count(string text)
        {
            return System.Text.RegularExpressions.Regex.Matches(Log, System.Text.RegularExpressions.Regex.Escape(text)).Count;
        }

        /// <summary>
        /// Waits until the log holds the text this many times.
        /// </summary>
        public void WaitCount(string text, int count, int seconds = 10)
        {
            Until(() => Count(text) >= count ? "" : null, seconds, null);
            Assert.True(Count(text) >= count, count + " times \"" + text + "\" in the log:\n" + Log);
        }

        public void WaitText(string control, string text, int seconds = 10)
        {
            Until(() => Text(control) == text ? "" : null, seconds, control + " to show " + text);
        }

        public void Connect()
        {
            Click("buttonReadList");
            Click("buttonConnect");
            WaitText("labelConnected", "Connected");
        }

        /// <summary>
        /// Waits until the drone is back on the bus after a reboot.
        /// </summary>
        public static void WaitDrone()
        {
            Until(() => UsbDevice.AllDevices.Count == 2 ? "" : null, 10, "the drone to come back");
        }

        /// <summary>
        /// Closes the window with this title once it shows, and waits until it is gone.
        /// </summary>
        public void CloseWindow(string title, int seconds = 10)
        {
            Func<Form> find = () => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == title && f.Visible);
            Until(find, seconds, "window " + title);
            Until(() =>
            {
                Form window = find();
                if (window == null)
                    return "";
                window.BeginInvoke((Action)window.Close);
                Thread.Sleep(200);
                return null;
            }, seconds, "window " + title + " to close");
        }

        public static T Until<T>(Func<T> probe, int seconds, string what) where T : class
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                T found = probe();
                if (found != null)
                    return found;
                Thread.Sleep(100);
            }
            T last = probe();
            if (what != null)
                Assert.True(last != null, "Timed out waiting for " + what);
            return last;
        }

        public void Dispose()
        {
            // Open handles and the form's error handler would outlive the form otherwise.
            UsbDevice.Exit();
            typeof(UsbDevice).GetField("UsbErrorEvent", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Ui(Form.Close);
            ui.Join(10000);
        }
    }
}
