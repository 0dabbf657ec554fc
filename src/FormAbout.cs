using System.Reflection;
using System.Windows.Forms;

namespace MyMavCaliTool
{
    /// <summary>
    /// The program's name and version.
    /// </summary>
    public class FormAbout : Form
    {
        public FormAbout()
        {
            AssemblyName name = Assembly.GetExecutingAssembly().GetName();
            Text = "About";
            ClientSize = new System.Drawing.Size(300, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(112, 70) };
            Controls.Add(new Label { Text = name.Name + "\nVersion " + name.Version, Location = new System.Drawing.Point(12, 12), Size = new System.Drawing.Size(276, 50) });
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
