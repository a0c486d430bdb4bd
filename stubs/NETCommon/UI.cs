// Stand-in for NETCommon's UI pieces (the maker's common library, which can't be had):
// a browse button bound to a text box, and the application's error box.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace NETCommon
{
    public enum FileFolderBrowserExtensionType
    {
        Folder,
        File
    }

    /// <summary>Makes Button open a folder (or file) browser whose choice fills TextBox.</summary>
    public class FileFolderBrowserExtension : Component
    {
        private Button button;

        public TextBox TextBox { get; set; }
        public string Filter { get; set; } = "";
        public FileFolderBrowserExtensionType Type { get; set; }

        public Button Button
        {
            get { return button; }
            set
            {
                if (button != null)
                    button.Click -= OnButtonClick;
                button = value;
                if (button != null)
                    button.Click += OnButtonClick;
            }
        }

        private void OnButtonClick(object sender, EventArgs e)
        {
            string current = TextBox != null ? TextBox.Text : "";
            string chosen = null;
            if (Type == FileFolderBrowserExtensionType.Folder)
            {
                using (FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = current })
                    if (dialog.ShowDialog() == DialogResult.OK)
                        chosen = dialog.SelectedPath;
            }
            else
            {
                using (OpenFileDialog dialog = new OpenFileDialog { FileName = current, Filter = Filter ?? "" })
                    if (dialog.ShowDialog() == DialogResult.OK)
                        chosen = dialog.FileName;
            }
            if (chosen != null && TextBox != null)
                TextBox.Text = chosen;
        }
    }
}

namespace NETCommon.UI.Utils
{
    public static class AppMessageBox
    {
        public static void DisplayError(string message)
        {
            MessageBox.Show(message, App.NETApplication.ApplicationTitle ?? "", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}

namespace NETCommon.IPC
{
    // Program.cs imports this namespace; the stand-in has nothing in it beyond the namespace itself.
    internal static class Namespace { }
}
