using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalvoVelCore;
using static ZalvoVel.Tests.ClTests;
using static ZalvoVel.Tests.ProcessingFixture;

namespace ZalvoVel.Tests
{
    /// <summary>
    /// The settings dialogs of ZalvoVelCore.dll (PrintingService, EMailSettingsForm with EMailForm, SelectTemplates),
    /// driven through their controls and handlers as a user fills them in; what each saves or returns is then read
    /// by the engine. They share Settings.xml and the templates of the machine folder with the other engine tests.
    /// </summary>
    [Collection("ZalvoVel shared folder")]
    public class DialogsTests
    {
        static readonly string SettingsXml = Path.Combine(OutputStepsFixture.Shared, "Settings.xml");

        [Fact]
        public void PrintSettingsSavedWithOkChooseThePrintFolderAndThePrinterOfEachPart()
        {
            using (OutputStepsFixture f = new OutputStepsFixture())
            {
                string print = Path.Combine(f.Work, "print");
                Directory.CreateDirectory(print);
                File.WriteAllLines(Path.Combine(print, "printers.pnames"), new[] { "HP-Laser-1\tprintsrv", "Color-2\tprintsrv", "Default-PR\tprintsrv" });
                f.Setting("print-folder", "");

                using (PrintingService dialog = new PrintingService())
                {
                    Field<CheckBox>(dialog, "checkBoxPrint").Checked = true;
                    Field<TextBox>(dialog, "textBoxFolder").Text = print;
                    Call(dialog, "textBoxFolder_Leave", null, EventArgs.Empty);
                    Assert.Equal("printsrv", Field<TextBox>(dialog, "textBoxServer").Text);
                    Field<TextBox>(dialog, "textBoxField").Text = "customer";
                    Field<ComboBox>(dialog, "comboBoxDefault").SelectedIndex = 2;
                    Call(dialog, "buttonAdd_Click", null, EventArgs.Empty);
                    Call(dialog, "buttonAdd_Click", null, EventArgs.Empty);
                    DataGridView aliases = Field<DataGridView>(dialog, "dataGridViewAliases");
                    aliases.Rows[0].Cells[0].Value = "Accounts";
                    aliases.Rows[1].Cells[0].Value = "Sales";
                    aliases.Rows[1].Cells[1].Value = "Color-2";
                    Call(dialog, "buttonOk_Click", null, EventArgs.Empty);
                }
                using (PrintingService dialog = new PrintingService())
                {
                    // Leaving the loaded folder box unedited keeps the saved aliases.
                    Call(dialog, "textBoxFolder_Leave", null, EventArgs.Empty);
                    Assert.Equal("Color-2", Field<DataGridView>(dialog, "dataGridViewAliases").Rows[1].Cells[1].Value);
                }

                string input = f.PagesPdf("two.pdf", new object[] { "Invoice 4711", 20, 30, "Accounts", 120, 30 },
                    new object[] { "Invoice 4712", 20, 30, "Unknown", 120, 30 });
                Assert.Equal("", f.Run(print: true, input: input, pagesPerPart: 1));

                string job = Assert.Single(Directory.GetDirectories(print));
                Assert.Equal(new[] { "Invoice 4711.pdf\tHP-Laser-1", "Invoice 4712.pdf\tDefault-PR" }, File.ReadAllLines(Path.Combine(job, "ZalvoVel.pcf")));
            }
        }

        [Fact]
        public void MailSettingsAndErrorTemplateSavedByTheDialogsServeTheTemplateMailAndTheErrorMail()
        {
            using (OutputStepsFixture f = new OutputStepsFixture())
            using (SmtpSink smtp = new SmtpSink())
            {
                f.Keep(SettingsXml);
                f.Keep(Path.Combine(OutputStepsFixture.Shared, "error.erx"));
                f.Keep(Path.Combine(OutputStepsFixture.Shared, ".ebx"));
                File.Delete(Path.Combine(OutputStepsFixture.Shared, "error.erx"));
                string replacements = Path.Combine(f.Work, "replace.txt");
                File.WriteAllLines(replacements, new[] { "meier@example.com;office@example.com" });
                string negatives = Path.Combine(f.Work, "negative.txt");
                File.WriteAllLines(negatives, new[] { "office@example.com" });

                // "Error e-mail..." opens the template editor with an empty name: the error mail.
                using (EMailForm template = new EMailForm("", null))
                {
                    Field<TextBox>(template, "textBoxTo").Text = "admin@example.com; ";
                    Field<TextBox>(template, "textBoxSubject").Text = "Failed %FILENAME%";
                    Field<TextBox>(template, "textBoxText").Text = "Errors: %EMAIL-ERRORS%";
                    Call(template, "buttonOK_Click", null, EventArgs.Empty);
                    Assert.Equal(DialogResult.OK, template.DialogResult);
                }
                using (EMailSettingsForm dialog = new EMailSettingsForm())
                {
                    Call(dialog, "EMailSettings_Load", null, EventArgs.Empty);
                    Assert.True(Field<CheckBox>(dialog, "checkBoxErrors").Enabled);
                    Field<TextBox>(dialog, "textBoxServer").Text = "127.0.0.1";
                    Field<TextBox>(dialog, "textBoxPort").Text = smtp.Port.ToString();
                    Field<TextBox>(dialog, "textBoxAddress").Text = "zalvovel@example.com";
                    Field<TextBox>(dialog, "textBoxUser").Text = "";
                    Field<TextBox>(dialog, "textBoxPassword").Text = "secret1";
                    Field<CheckBox>(dialog, "checkBoxSsl").Checked = false;
                    Field<CheckBox>(dialog, "checkBoxErrors").Checked = true;
                    Field<CheckBox>(dialog, "checkBoxReplacement").Checked = true;
                    Field<TextBox>(dialog, "textBoxReplacement").Text = replacements;
                    Field<CheckBox>(dialog, "checkBoxNegative").Checked = true;
                    Field<TextBox>(dialog, "textBoxNegative").Text = negatives;
                    Call(dialog, "buttonSave_Click", null, EventArgs.Empty);
                    Assert.Equal(DialogResult.OK, dialog.DialogResult);
                }
                Assert.Equal("secret1", ZalvoVelHelper.Decrypt(Settings.GetValue("email-password", "")));

                // A template's mail: its address replaced by the file's, which is on the negative list (no template attachments).
                string notes = Path.Combine(f.Work, "notes.txt");
                File.WriteAllText(notes, "internal");
                f.Template.EmailSettings.EnableEmail = true;
                f.Template.EmailSettings.To = new[] { "meier@example.com" };
                f.Template.EmailSettings.Subject = "Invoice";
                f.Template.EmailSettings.Attachments = new[] { notes };
                Assert.Equal("", f.Run());
                SmtpSink.Message m = Assert.Single(smtp.Messages);
                Assert.Equal(new[] { "office@example.com" }, m.Recipients.ToArray());
                Assert.Contains("zalvovel@example.com", m.Header("From"));
                Assert.DoesNotContain(m.Parts(), p => p.Key.Contains("notes.txt"));

                // A failing document: the error mail from the template the editor saved.
                f.Template.Condition.AddCondition(new MdxCondition("D", "Condition", "Nothing like this", "1", "number", false, "L", false, 2));
                string error = f.Run();
                Assert.NotEqual("", error);
                m = smtp.Messages[1];
                Assert.Equal(new[] { "admin@example.com" }, m.Recipients.ToArray());
                Assert.Equal("Failed in", m.Header("Subject"));
                Assert.Contains("Errors: " + error, m.Text("text/plain"));
            }
        }

        [Fact]
        public void TemplatesAndPreSplitChosenInTheDialogSplitTheDocumentWhereTheAreaChanges()
        {
            using (ProcessingFixture fx = new ProcessingFixture())
            {
                string name = "select" + fx.Id;
                string pmdx = Path.Combine(OutputStepsFixture.Shared, name + ".pmdx");
                Template t = new Template("Main", fx.Output);
                t.Field("number", MdxFieldType.number, 1, 15, 27, 60, 10);
                t.T.FileName = "inv_%area-number%";
                t.T.Layouts.Add(new MdxLayout("Other"));
                t.T.Save(pmdx);
                try
                {
                    using (SelectTemplates dialog = new SelectTemplates(new List<KeyValuePair<string, string>>(), false,
                        new KeyValuePair<string, string>("", ""), SplitOption.condition, 1, "", false))
                    {
                        TreeNode main = Field<TreeView>(dialog, "treeViewTemplates").Nodes.Cast<TreeNode>().Single(n => n.Text == name).Nodes[0];
                        main.StateImageIndex = 1;
                        Field<CheckBox>(dialog, "checkBoxActive").Checked = true;
                        TreeView preSplit = Field<TreeView>(dialog, "treeViewPreSplit");
                        TreeNode split = preSplit.Nodes.Cast<TreeNode>().Single(n => n.Text == name).Nodes[0];
                        split.StateImageIndex = 1;
                        Call(dialog, "treeViewPreSplit_NodeMouseClick", preSplit, new TreeNodeMouseClickEventArgs(split, MouseButtons.Left, 1, 300, 1000));
                        // A click on the label of an unticked layout keeps the ticked layout's areas.
                        Call(dialog, "treeViewPreSplit_NodeMouseClick", preSplit, new TreeNodeMouseClickEventArgs(split.Parent.Nodes[1], MouseButtons.Left, 1, 300, 1000));
                        Assert.Contains("number", Field<ComboBox>(dialog, "comboBoxSplitArea").Items.Cast<string>());
                        Field<RadioButton>(dialog, "radioButtonArea").Checked = true;
                        Field<ComboBox>(dialog, "comboBoxSplitArea").SelectedItem = "number";
                        Call(dialog, "buttonOK_Click", null, EventArgs.Empty);
                        Assert.Equal(DialogResult.OK, dialog.DialogResult);

                        string pdf = fx.Pdf("a.pdf", Page("Invoice 7", 20, 30), Page("Invoice 7", 20, 30), Page("Invoice 8", 20, 30));
                        KeyValuePair<string, string> splitTemplate = dialog.SplitTemplate;
                        bool stop = false;
                        Assert.Equal("", ZalvoVelHelper.ProcessFile(new ZalvoVelRunner(), dialog.Templates.ToArray(), new FileContent(pdf, null),
                            fx.Errors, fx.ErrLog, true, fx.Input, dialog.SkipConditions, splitTemplate.Key.Length > 0, false, pdf, null, null, "",
                            splitTemplate.Key, splitTemplate.Value, dialog.Option, dialog.Pages, dialog.Option == SplitOption.text, dialog.Area, null,
                            false, false, "", false, true, false, true, ref stop, false, null, null, dialog.LayoutChanged, MdxTemplate.GetFolder(),
                            new FileData(), true, "", true));
                    }

                    Assert.Equal(new[] { "inv_7.pdf", "inv_8.pdf" }, fx.OutputFiles());
                    Assert.Equal(2, PageCount(Path.Combine(fx.Output, "inv_7.pdf")));
                }
                finally
                {
                    File.Delete(pmdx);
                }
            }
        }
    }
}
