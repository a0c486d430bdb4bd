using System;
using System.IO;
using System.Windows.Forms;
using MdxComponents;

namespace ZalvoVel
{
    /// <summary>
    /// The editor's start: an MdxControl docked on a form, given the templates folder and the
    /// stationery (layout) names from the command line once it is loaded.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Form form = new Form();
            form.Text = "ZalvoVel";
            form.ClientSize = new System.Drawing.Size(1360, 900);
            MdxControl mdxControl = new MdxControl();
            mdxControl.Dock = DockStyle.Fill;
            form.Controls.Add(mdxControl);
            mdxControl.Load += delegate
            {
                Directory.CreateDirectory(ZalvoVelEditor.GetMdxPath());
                mdxControl.SetNames(ZalvoVelEditor.GetMdxPath(), args);
            };
            Application.Run(form);
        }
    }
}
