using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ZalvoVel;

namespace DialogsExample
{
    /// <summary>
    /// Opens the settings dialogs of ZalvoVelCore.dll in turn, as the program that hosts the engine would, and prints
    /// what each returns or saves: the print settings (PrintingService), the e-mail server settings and the error
    /// e-mail template (EMailSettingsForm, whose "Error e-mail..." button opens EMailForm), and the templates, layouts
    /// and pre-split options of a job (SelectTemplates, listing the templates of MdxTemplate.GetFolder()).
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();

            using (PrintingService printing = new PrintingService())
            {
                Console.WriteLine("PrintingService: " + printing.ShowDialog());
                Print("print", "print-folder", "printer-area", "default-printer", "printer-aliases");
            }

            using (EMailSettingsForm email = new EMailSettingsForm())
            {
                Console.WriteLine("EMailSettingsForm: " + email.ShowDialog());
                Print("smtp-server", "smtp-port", "email-address", "email-user", "ssl-encryption", "send-error-emails",
                    "replace-addresses", "replacement-file", "negative-list", "negative-file", "email-test");
                Console.WriteLine("  email-password: " + new string('*', ZalvoVelHelper.Decrypt(Settings.GetValue("email-password", "")).Length));
                EmailSettings error = new EmailSettings();
                error.Name = "";
                if (File.Exists(EmailSettings.BaseFolder + "\\error.erx"))
                {
                    error.LoadTemplate();
                    Console.WriteLine("  error.erx: to " + string.Join("; ", error.To ?? new string[0]) + ", subject \"" + error.Subject + "\"");
                }
                else
                    Console.WriteLine("  error.erx: none");
            }

            using (SelectTemplates select = new SelectTemplates(new List<KeyValuePair<string, string>>(), false,
                new KeyValuePair<string, string>("", ""), SplitOption.condition, 1, "", false))
            {
                Console.WriteLine("SelectTemplates (from " + MdxTemplate.GetFolder() + "): " + select.ShowDialog());
                foreach (KeyValuePair<string, string> t in select.Templates)
                    Console.WriteLine("  template " + t.Key + ", layout " + t.Value);
                Console.WriteLine("  skip conditions " + select.SkipConditions + ", split template \"" + select.SplitTemplate.Key +
                    "\" layout \"" + select.SplitTemplate.Value + "\", option " + select.Option + ", pages " + select.Pages +
                    ", area \"" + select.Area + "\", layout changed " + select.LayoutChanged);
            }
        }

        private static void Print(params string[] keys)
        {
            foreach (string key in keys)
                Console.WriteLine("  " + key + ": " + Settings.GetValue(key, ""));
        }
    }
}
