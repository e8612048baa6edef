/*
 * Starting window with three buttons. Dictionary and Test ask the manager to switch to its
 * dictionary or quiz window. Close ends this window, which Escape also does because btnClose is
 * the CancelButton.
 */
using System;
using System.Windows.Forms;

namespace ZennoNor
{
    /// <summary>
    /// Main window: opens the dictionary window or the quiz through the manager.
    /// </summary>
    internal class MainForm : System.Windows.Forms.Form
    {
        private Manager manager;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnDictionary;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.Button btnClose;

        public MainForm(Manager m)
        {
            manager = m;
            InitializeComponent();
        }

        private void btnDictionary_Click(object sender, EventArgs e)
        {
            // The manager picks and shows the window; this form keeps no reference to it.
            manager.switchForm(Manager.FORM_TYPE.dic_form);
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            manager.switchForm(Manager.FORM_TYPE.word_test_form);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnDictionary = new System.Windows.Forms.Button();
            this.btnTest = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnDictionary
            // 
            this.btnDictionary.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btnDictionary.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnDictionary.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDictionary.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDictionary.ForeColor = System.Drawing.Color.White;
            this.btnDictionary.Location = new System.Drawing.Point(11, 10);
            this.btnDictionary.Name = "btnDictionary";
            this.btnDictionary.Size = new System.Drawing.Size(245, 34);
            this.btnDictionary.TabIndex = 1;
            this.btnDictionary.Text = "&Dictionary";
            this.btnDictionary.UseVisualStyleBackColor = false;
            this.btnDictionary.Click += new System.EventHandler(this.btnDictionary_Click);
            // 
            // btnTest
            // 
            this.btnTest.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btnTest.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnTest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTest.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTest.ForeColor = System.Drawing.Color.White;
            this.btnTest.Location = new System.Drawing.Point(11, 50);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(245, 34);
            this.btnTest.TabIndex = 2;
            this.btnTest.Text = "&Test";
            this.btnTest.UseVisualStyleBackColor = false;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.Location = new System.Drawing.Point(11, 90);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(245, 34);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(267, 135);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.btnDictionary);
            this.Name = "MainForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ZennoNor";
            this.ResumeLayout(false);
        }
    }
}
