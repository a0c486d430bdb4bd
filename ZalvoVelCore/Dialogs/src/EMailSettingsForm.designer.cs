namespace ZalvoVel
{
    partial class EMailSettingsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EMailSettingsForm));
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxServer = new System.Windows.Forms.TextBox();
            this.textBoxPort = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxAddress = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonTest = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxTest = new System.Windows.Forms.TextBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.checkBoxSsl = new System.Windows.Forms.CheckBox();
            this.checkBoxErrors = new System.Windows.Forms.CheckBox();
            this.buttonError = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.textBoxUser = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.checkBoxReplacement = new System.Windows.Forms.CheckBox();
            this.labelReplacement = new System.Windows.Forms.Label();
            this.textBoxReplacement = new System.Windows.Forms.TextBox();
            this.buttonReplacement = new System.Windows.Forms.Button();
            this.buttonNegative = new System.Windows.Forms.Button();
            this.textBoxNegative = new System.Windows.Forms.TextBox();
            this.labelNegative = new System.Windows.Forms.Label();
            this.checkBoxNegative = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBoxServer
            // 
            resources.ApplyResources(this.textBoxServer, "textBoxServer");
            this.textBoxServer.Name = "textBoxServer";
            this.textBoxServer.TextChanged += new System.EventHandler(this.textBoxServer_TextChanged);
            // 
            // textBoxPort
            // 
            resources.ApplyResources(this.textBoxPort, "textBoxPort");
            this.textBoxPort.Name = "textBoxPort";
            this.textBoxPort.TextChanged += new System.EventHandler(this.textBoxPort_TextChanged);
            this.textBoxPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxPort_KeyPress);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // textBoxAddress
            // 
            resources.ApplyResources(this.textBoxAddress, "textBoxAddress");
            this.textBoxAddress.Name = "textBoxAddress";
            this.textBoxAddress.TextChanged += new System.EventHandler(this.textBoxAddress_TextChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // textBoxPassword
            // 
            resources.ApplyResources(this.textBoxPassword, "textBoxPassword");
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.TextChanged += new System.EventHandler(this.textBoxPassword_TextChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // buttonTest
            // 
            resources.ApplyResources(this.buttonTest, "buttonTest");
            this.buttonTest.Name = "buttonTest";
            this.buttonTest.UseVisualStyleBackColor = true;
            this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // textBoxTest
            // 
            resources.ApplyResources(this.textBoxTest, "textBoxTest");
            this.textBoxTest.Name = "textBoxTest";
            this.textBoxTest.TextChanged += new System.EventHandler(this.textBoxTest_TextChanged);
            // 
            // buttonSave
            // 
            resources.ApplyResources(this.buttonSave, "buttonSave");
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // checkBoxSsl
            // 
            resources.ApplyResources(this.checkBoxSsl, "checkBoxSsl");
            this.checkBoxSsl.Name = "checkBoxSsl";
            this.checkBoxSsl.UseVisualStyleBackColor = true;
            this.checkBoxSsl.CheckedChanged += new System.EventHandler(this.checkBoxSsl_CheckedChanged);
            // 
            // checkBoxErrors
            // 
            resources.ApplyResources(this.checkBoxErrors, "checkBoxErrors");
            this.checkBoxErrors.Name = "checkBoxErrors";
            this.checkBoxErrors.UseVisualStyleBackColor = true;
            this.checkBoxErrors.CheckedChanged += new System.EventHandler(this.checkBoxErrors_CheckedChanged);
            // 
            // buttonError
            // 
            resources.ApplyResources(this.buttonError, "buttonError");
            this.buttonError.Name = "buttonError";
            this.buttonError.UseVisualStyleBackColor = true;
            this.buttonError.Click += new System.EventHandler(this.buttonError_Click);
            // 
            // label6
            // 
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // textBoxUser
            // 
            resources.ApplyResources(this.textBoxUser, "textBoxUser");
            this.textBoxUser.Name = "textBoxUser";
            this.textBoxUser.TextChanged += new System.EventHandler(this.textBoxUser_TextChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label7
            // 
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label9
            // 
            this.label9.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // checkBoxReplacement
            // 
            resources.ApplyResources(this.checkBoxReplacement, "checkBoxReplacement");
            this.checkBoxReplacement.Name = "checkBoxReplacement";
            this.checkBoxReplacement.UseVisualStyleBackColor = true;
            this.checkBoxReplacement.CheckedChanged += new System.EventHandler(this.checkBoxReplacement_CheckedChanged);
            // 
            // labelReplacement
            // 
            resources.ApplyResources(this.labelReplacement, "labelReplacement");
            this.labelReplacement.Name = "labelReplacement";
            // 
            // textBoxReplacement
            // 
            resources.ApplyResources(this.textBoxReplacement, "textBoxReplacement");
            this.textBoxReplacement.Name = "textBoxReplacement";
            this.textBoxReplacement.TextChanged += new System.EventHandler(this.textBoxReplacement_TextChanged);
            // 
            // buttonReplacement
            // 
            resources.ApplyResources(this.buttonReplacement, "buttonReplacement");
            this.buttonReplacement.Name = "buttonReplacement";
            this.buttonReplacement.UseVisualStyleBackColor = true;
            this.buttonReplacement.Click += new System.EventHandler(this.buttonReplacement_Click);
            // 
            // buttonNegative
            // 
            resources.ApplyResources(this.buttonNegative, "buttonNegative");
            this.buttonNegative.Name = "buttonNegative";
            this.buttonNegative.UseVisualStyleBackColor = true;
            this.buttonNegative.Click += new System.EventHandler(this.buttonNegative_Click);
            // 
            // textBoxNegative
            // 
            resources.ApplyResources(this.textBoxNegative, "textBoxNegative");
            this.textBoxNegative.Name = "textBoxNegative";
            this.textBoxNegative.TextChanged += new System.EventHandler(this.textBoxNegative_TextChanged);
            // 
            // labelNegative
            // 
            resources.ApplyResources(this.labelNegative, "labelNegative");
            this.labelNegative.Name = "labelNegative";
            // 
            // checkBoxNegative
            // 
            resources.ApplyResources(this.checkBoxNegative, "checkBoxNegative");
            this.checkBoxNegative.Name = "checkBoxNegative";
            this.checkBoxNegative.UseVisualStyleBackColor = true;
            this.checkBoxNegative.CheckedChanged += new System.EventHandler(this.checkBoxNegative_CheckedChanged);
            // 
            // label11
            // 
            this.label11.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // EMailSettingsForm
            // 
            this.AcceptButton = this.buttonSave;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.buttonNegative);
            this.Controls.Add(this.textBoxNegative);
            this.Controls.Add(this.labelNegative);
            this.Controls.Add(this.checkBoxNegative);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.buttonReplacement);
            this.Controls.Add(this.textBoxReplacement);
            this.Controls.Add(this.labelReplacement);
            this.Controls.Add(this.checkBoxReplacement);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.textBoxUser);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.buttonError);
            this.Controls.Add(this.checkBoxErrors);
            this.Controls.Add(this.checkBoxSsl);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.textBoxTest);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.buttonTest);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBoxAddress);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxPort);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxServer);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EMailSettingsForm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.EMailSettings_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxServer;
        private System.Windows.Forms.TextBox textBoxPort;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxAddress;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button buttonTest;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBoxTest;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.CheckBox checkBoxSsl;
        private System.Windows.Forms.CheckBox checkBoxErrors;
        private System.Windows.Forms.Button buttonError;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.TextBox textBoxUser;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox checkBoxReplacement;
        private System.Windows.Forms.Label labelReplacement;
        private System.Windows.Forms.TextBox textBoxReplacement;
        private System.Windows.Forms.Button buttonReplacement;
        private System.Windows.Forms.Button buttonNegative;
        private System.Windows.Forms.TextBox textBoxNegative;
        private System.Windows.Forms.Label labelNegative;
        private System.Windows.Forms.CheckBox checkBoxNegative;
        private System.Windows.Forms.Label label11;
    }
}
