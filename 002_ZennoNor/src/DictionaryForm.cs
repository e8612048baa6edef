/*
 * Edits dictionaries through the shared manager in a window without a border. On load, the combo
 * box is filled and the manager's current dictionary is selected. Each selection makes the chosen
 * dictionary current and refills the word list. The list shows terms or definitions according to
 * currDirection, and picking an entry puts it in textWord with its counterpart words in
 * textMeanings, one per line. Add, Delete, Save and New act through the manager and then rebuild
 * the list, so the list and the boxes show the manager's data and not a copy kept here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Core;

namespace ZennoNor
{
    /// <summary>
    /// Dictionary window: looks up, edits, saves, creates and switches dictionaries through the
    /// manager, in either direction.
    /// </summary>
    internal class DictionaryForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// TermToDef lists terms and edits their definitions; DefToTerm lists definitions and edits
        /// the terms that carry them.
        /// </summary>
        private enum DIRECTION { TermToDef, DefToTerm };
        private Manager manager;
        private DIRECTION currDirection = DIRECTION.TermToDef;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox comboDictionaries;
        private System.Windows.Forms.TextBox textNewDictionary;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.ListBox listBoxWords;
        private System.Windows.Forms.TextBox textWord;
        private System.Windows.Forms.TextBox textMeanings;
        private System.Windows.Forms.Button btnSwitch;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;

        public DictionaryForm(Manager m)
        {
            manager = m;
            InitializeComponent();
        }

        private void DictionaryForm_Load(object sender, EventArgs e)
        {
            listDictionaries(manager.dicManager.currDic.name);
        }

        /// <summary>
        /// Lists the dictionaries and chooses the given one, which makes it current and lists its
        /// words.
        /// </summary>
        private void listDictionaries(string selected)
        {
            // The handler is detached while the items are replaced, so clearing and refilling fire
            // no selection changes. It is attached again before the selection is set, so that last
            // step does run it. After Clear the index is -1, so selecting a listed name is a
            // change even when it names the same dictionary as before.
            comboDictionaries.SelectedIndexChanged -= comboDictionaries_SelectedIndexChanged;
            comboDictionaries.Items.Clear();
            comboDictionaries.Items.AddRange(manager.dicManager.getDictionaries().ToArray());
            comboDictionaries.SelectedIndexChanged += comboDictionaries_SelectedIndexChanged;
            comboDictionaries.SelectedItem = selected;
        }

        private void comboDictionaries_SelectedIndexChanged(object sender, EventArgs e)
        {
            string name = (string)comboDictionaries.SelectedItem;
            // The current dictionary is kept as it is, with its unsaved changes.
            if (!name.Equals(manager.dicManager.currDic.name))
                manager.setCurrDictionary(name);
            // Runs on every selection, even of the current dictionary, so reselecting it also
            // empties the edit boxes.
            showWords();
        }

        private void showWords()
        {
            ICollection words;
            if (currDirection == DIRECTION.TermToDef)
                words = manager.terms();
            else
                words = manager.definitions();

            listBoxWords.Items.Clear();
            foreach (string word in words)
                listBoxWords.Items.Add(word);
            textWord.Text = "";
            textMeanings.Text = "";
            // Dic.deleteDefinition is not implemented, so only terms can be deleted.
            btnDelete.Enabled = currDirection == DIRECTION.TermToDef;
        }

        private void listBoxWords_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the list changes the selection to none.
            if (listBoxWords.SelectedItem == null)
                return;

            string word = (string)listBoxWords.SelectedItem;
            textWord.Text = word;
            if (currDirection == DIRECTION.TermToDef)
                textMeanings.Lines = manager.getDefinitions(word);
            else
                textMeanings.Lines = manager.getTerms(word);
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // The name is passed as typed. listDictionaries runs before the box is cleared because
            // it selects the new dictionary by that same text, which makes it current and lists
            // its words.
            manager.createDictionary(textNewDictionary.Text);
            listDictionaries(textNewDictionary.Text);
            textNewDictionary.Text = "";
        }

        private void btnSwitch_Click(object sender, EventArgs e)
        {
            if (currDirection == DIRECTION.DefToTerm)
                currDirection = DIRECTION.TermToDef;
            else
                currDirection = DIRECTION.DefToTerm;
            showWords();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // trimInsideString trims and collapses inner spaces, as the form test checks: "  sol "
            // becomes "sol" and "  day   star " becomes "day star". A word that is empty after
            // this adds nothing.
            string word = Tools.trimInsideString(textWord.Text);
            if (word.Length == 0)
                return;

            // An empty meaning written to the file does not read back, so blank lines are skipped.
            List<string> meanings = new List<string>();
            foreach (string meaning in Tools.trimInsideString(textMeanings.Lines))
            {
                if (meaning.Length > 0)
                    meanings.Add(meaning);
            }

            if (currDirection == DIRECTION.TermToDef)
                manager.addTerm(word, meanings.ToArray());
            else
                manager.addDefinition(word, meanings.ToArray());
            showWords();
            // showWords cleared the selection and both boxes. Reselecting the word fires the list
            // handler, which fills them again from the manager, so the user sees what was actually
            // stored.
            listBoxWords.SelectedItem = word;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (listBoxWords.SelectedItem == null)
                return;

            manager.deleteTerm((string)listBoxWords.SelectedItem);
            showWords();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The window never saves on its own, not on close and not when another dictionary is
            // chosen; this is its only call to save.
            manager.save();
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

        /// <summary>
        /// Creates and places the controls and wires each button's Click and the list's selection
        /// handler. The combo box's handler is attached only by listDictionaries, and Load starts
        /// the first listing. The form tests find controls by these Name values, so renaming one
        /// breaks them.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboDictionaries = new System.Windows.Forms.ComboBox();
            this.textNewDictionary = new System.Windows.Forms.TextBox();
            this.btnNew = new System.Windows.Forms.Button();
            this.listBoxWords = new System.Windows.Forms.ListBox();
            this.textWord = new System.Windows.Forms.TextBox();
            this.textMeanings = new System.Windows.Forms.TextBox();
            this.btnSwitch = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // comboDictionaries
            // 
            this.comboDictionaries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDictionaries.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboDictionaries.Location = new System.Drawing.Point(11, 10);
            this.comboDictionaries.Name = "comboDictionaries";
            this.comboDictionaries.Size = new System.Drawing.Size(189, 28);
            this.comboDictionaries.TabIndex = 1;
            // 
            // textNewDictionary
            // 
            this.textNewDictionary.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textNewDictionary.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textNewDictionary.Location = new System.Drawing.Point(457, 10);
            this.textNewDictionary.Name = "textNewDictionary";
            this.textNewDictionary.Size = new System.Drawing.Size(189, 26);
            this.textNewDictionary.TabIndex = 2;
            // 
            // btnNew
            // 
            this.btnNew.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btnNew.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNew.ForeColor = System.Drawing.Color.White;
            this.btnNew.Location = new System.Drawing.Point(206, 6);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(245, 34);
            this.btnNew.TabIndex = 3;
            this.btnNew.Text = "&New";
            this.btnNew.UseVisualStyleBackColor = false;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // listBoxWords
            // 
            this.listBoxWords.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listBoxWords.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBoxWords.IntegralHeight = false;
            this.listBoxWords.Location = new System.Drawing.Point(11, 49);
            this.listBoxWords.Name = "listBoxWords";
            this.listBoxWords.Size = new System.Drawing.Size(189, 234);
            this.listBoxWords.TabIndex = 4;
            this.listBoxWords.SelectedIndexChanged += new System.EventHandler(this.listBoxWords_SelectedIndexChanged);
            // 
            // textWord
            // 
            this.textWord.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textWord.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textWord.Location = new System.Drawing.Point(457, 49);
            this.textWord.Name = "textWord";
            this.textWord.Size = new System.Drawing.Size(189, 26);
            this.textWord.TabIndex = 5;
            // 
            // textMeanings
            // 
            this.textMeanings.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textMeanings.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textMeanings.Location = new System.Drawing.Point(457, 89);
            this.textMeanings.Multiline = true;
            this.textMeanings.Name = "textMeanings";
            this.textMeanings.Size = new System.Drawing.Size(189, 194);
            this.textMeanings.TabIndex = 6;
            // 
            // btnSwitch
            // 
            this.btnSwitch.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btnSwitch.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnSwitch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSwitch.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSwitch.ForeColor = System.Drawing.Color.White;
            this.btnSwitch.Location = new System.Drawing.Point(206, 49);
            this.btnSwitch.Name = "btnSwitch";
            this.btnSwitch.Size = new System.Drawing.Size(245, 34);
            this.btnSwitch.TabIndex = 7;
            this.btnSwitch.Text = "&Switch";
            this.btnSwitch.UseVisualStyleBackColor = false;
            this.btnSwitch.Click += new System.EventHandler(this.btnSwitch_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btnAdd.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdd.ForeColor = System.Drawing.Color.White;
            this.btnAdd.Location = new System.Drawing.Point(206, 89);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(245, 34);
            this.btnAdd.TabIndex = 8;
            this.btnAdd.Text = "&Add";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btnDelete.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDelete.ForeColor = System.Drawing.Color.White;
            this.btnDelete.Location = new System.Drawing.Point(206, 129);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(245, 34);
            this.btnDelete.TabIndex = 9;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btnSave.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.Location = new System.Drawing.Point(206, 169);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(245, 34);
            this.btnSave.TabIndex = 10;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.Location = new System.Drawing.Point(206, 249);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(245, 34);
            this.btnClose.TabIndex = 11;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // DictionaryForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(656, 294);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnSwitch);
            this.Controls.Add(this.textMeanings);
            this.Controls.Add(this.textWord);
            this.Controls.Add(this.listBoxWords);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.textNewDictionary);
            this.Controls.Add(this.comboDictionaries);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DictionaryForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Dictionary";
            this.Load += new System.EventHandler(this.DictionaryForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
