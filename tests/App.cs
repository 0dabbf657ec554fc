using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LibUsbDotNet;
using MyMavCaliTool;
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

        public App(params string[] args)
        {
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
            string log = "";
            return Until(() => (log = Log).Contains(text) ? log : null, seconds, "\"" + text + "\" in the log:\n" + log);
        }

        /// <summary>
        /// Closes the open window with this title, waiting for it first.
        /// </summary>
        public void CloseWindow(string title, int seconds = 10)
        {
            Form window = Until(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == title && f.IsHandleCreated), seconds, "window " + title);
            window.Invoke((Action)window.Close);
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
