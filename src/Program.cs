using System;
using System.Linq;
using System.Windows.Forms;

namespace MyMavCaliTool
{
    public static class Program
    {
        /// <summary>
        /// Starts the tool; -full turns the detailed log on.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            Form1.MINIMIZE = !args.Contains("-full");
            Application.EnableVisualStyles();
            Application.Run(new Form1());
        }
    }
}
