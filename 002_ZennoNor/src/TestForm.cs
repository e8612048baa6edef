/*
 * Runs the quiz window: it shows one word, checks the typed answer with the shared Manager's
 * TestManager, and then shows the correct answers for that word before moving on. The direction
 * field decides whether a term or a definition is asked and which lookup is used when checking and
 * displaying answers. Asking for the next item returns null when the test is over, and the Answer
 * button's caption then becomes "Restart". That caption serves as the form's mode flag, and the
 * click handlers check it before acting.
 */
using System;
using System.Windows.Forms;
using Core;
using System.Drawing;

namespace ZennoNor
{    
    internal class TestForm : System.Windows.Forms.Form
    {        
        /// <summary>
        /// TermToDef shows a term and expects its definitions, and DefToTerm works the other way
        /// round.
        /// </summary>
        private enum DIRECTION { TermToDef, DefToTerm };
        private Manager manager;
        /// <summary>
        /// Starts as TermToDef and changes only through the Switch button.
        /// </summary>
        private DIRECTION currDirection = DIRECTION.TermToDef;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnAnswer;
        private System.Windows.Forms.TextBox textAnswer;
        private System.Windows.Forms.Label lblCurrWord;
        private System.Windows.Forms.Label lblAnswerCorrect;
        private System.Windows.Forms.TextBox textPreviousAnswer;
        private System.Windows.Forms.Label lblPreviousWord;
        private System.Windows.Forms.Button btnDontKnow;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnSwitch;

        public TestForm(Manager m)
        {
            manager = m;
            InitializeComponent();
        }

        private void WordTestForm_Load(object sender, EventArgs e)
        {
            nextWord();
        }

        private void btnDontKnow_Click(object sender, EventArgs e)
        {
            // After the test ends there is no current word to skip, so the click is ignored until
            // Restart is pressed.
            if (btnAnswer.Text.Equals("Restart"))
                return;

            doDontKnow();
            displayAnswer();
            nextWord();
        }

        /// <summary>
        /// Must run before nextWord, because it reads lblCurrWord while that label still holds the
        /// word just answered.
        /// </summary>
        private void displayAnswer()
        {
            lblPreviousWord.Text = lblCurrWord.Text;
            if (currDirection == DIRECTION.TermToDef)
                textPreviousAnswer.Lines = manager.getDefinitions(lblCurrWord.Text);
            else
                textPreviousAnswer.Lines = manager.getTerms(lblCurrWord.Text);
                
            textAnswer.Text = "";
        }

        private void doDontKnow()
        {
            lblAnswerCorrect.Text = "Skipped";
            lblAnswerCorrect.ForeColor = Color.Green;
        }

        private void doIncorrect()
        {
            lblAnswerCorrect.Text = "Incorrect!";
            lblAnswerCorrect.ForeColor = Color.Red;
        }

        private void doCorrect()
        {
            lblAnswerCorrect.Text = "Correct!";
            lblAnswerCorrect.ForeColor = Color.Blue;
        }

        private void btnAnswer_Click(object sender, EventArgs e)
        {
            // The literal includes the ampersand mnemonic, so it must match the caption set in
            // InitializeComponent and on restart exactly.
            if (btnAnswer.Text.Equals("&Answer"))
            {
                try
                {
                    if (currDirection == DIRECTION.TermToDef)
                    {
                        // Each line of the multiline box is passed as a separate answer.
                        if (manager.testManager.answerTerm(lblCurrWord.Text, textAnswer.Lines))
                        {
                            doCorrect();
                        }
                        else
                        {
                            doIncorrect();
                        }
                        displayAnswer();
                        nextWord();                        
                    }
                    else
                    {
                        if (manager.testManager.answerDef(lblCurrWord.Text, textAnswer.Lines))
                            doCorrect();
                        else
                            doIncorrect();
                        displayAnswer();
                        nextWord();
                    } 

                }
                catch (ArgumentException a)
                {
                    // When the lookup fails, the result display and the advance are skipped, so
                    // the same word stays up to be answered again.
                    MessageBox.Show("Error occured. There is no such word in the vocabulary: " + a.Message);
                }

            }
            else if (btnAnswer.Text.Equals("Restart"))
            {
                // This undoes everything the end-of-test branch of nextWord changed: caption,
                // label colour, disabled input and the congratulation text.
                manager.resetTest();
                btnAnswer.Text = "&Answer";
                lblCurrWord.ForeColor = Color.Black;
                textAnswer.Enabled = true;
                textAnswer.Text = "";
                nextWord();

            }
        }

        private void nextWord()
        {
            string nextWord; 
            if (currDirection == DIRECTION.TermToDef)
            {
                nextWord = manager.nextTerm();
            }
            else
            {
                nextWord = manager.nextDefinition();
            }
          
            // A null result means the test manager has nothing left to ask in the current
            // direction.
            if (nextWord != null)
            {
                lblCurrWord.Text = nextWord;
                textAnswer.Focus();
            }
            else
            {
                lblCurrWord.Text = "Test is over";
                lblCurrWord.ForeColor = Color.Blue;
                textAnswer.Text = "Congratulations. You have answered all the words correctly.";
                textAnswer.Enabled = false;
                btnAnswer.Text = "Restart";
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The direction is toggled without resetting the test, and a new item is fetched at once
        /// in the new direction.
        /// </summary>
        private void btnSwitch_Click(object sender, EventArgs e)
        {
            if (currDirection == DIRECTION.DefToTerm)
            {
                currDirection = DIRECTION.TermToDef;
            }
            else
            {
                currDirection = DIRECTION.DefToTerm;
            }
            nextWord();          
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
        /// Wires the click and Load handlers. Setting btnClose as CancelButton makes Esc close this
        /// borderless window.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnAnswer = new System.Windows.Forms.Button();
            this.textAnswer = new System.Windows.Forms.TextBox();
            this.lblCurrWord = new System.Windows.Forms.Label();
            this.lblAnswerCorrect = new System.Windows.Forms.Label();
            this.textPreviousAnswer = new System.Windows.Forms.TextBox();
            this.lblPreviousWord = new System.Windows.Forms.Label();
            this.btnDontKnow = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSwitch = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnAnswer
            // 
            this.btnAnswer.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btnAnswer.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnAnswer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAnswer.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAnswer.ForeColor = System.Drawing.Color.White;
            this.btnAnswer.Location = new System.Drawing.Point(206, 49);
            this.btnAnswer.Name = "btnAnswer";
            this.btnAnswer.Size = new System.Drawing.Size(245, 34);
            this.btnAnswer.TabIndex = 2;
            this.btnAnswer.Text = "&Answer";
            this.btnAnswer.UseVisualStyleBackColor = false;
            this.btnAnswer.Click += new System.EventHandler(this.btnAnswer_Click);
            // 
            // textAnswer
            // 
            this.textAnswer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textAnswer.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textAnswer.Location = new System.Drawing.Point(11, 49);
            this.textAnswer.Multiline = true;
            this.textAnswer.Name = "textAnswer";
            this.textAnswer.Size = new System.Drawing.Size(189, 114);
            this.textAnswer.TabIndex = 1;
            // 
            // lblCurrWord
            // 
            this.lblCurrWord.AutoSize = true;
            this.lblCurrWord.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrWord.Location = new System.Drawing.Point(11, 10);
            this.lblCurrWord.MinimumSize = new System.Drawing.Size(100, 0);
            this.lblCurrWord.Name = "lblCurrWord";
            this.lblCurrWord.Size = new System.Drawing.Size(100, 24);
            this.lblCurrWord.TabIndex = 3;
            this.lblCurrWord.Text = " ";
            this.lblCurrWord.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAnswerCorrect
            // 
            this.lblAnswerCorrect.AutoSize = true;
            this.lblAnswerCorrect.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAnswerCorrect.Location = new System.Drawing.Point(233, 10);
            this.lblAnswerCorrect.MinimumSize = new System.Drawing.Size(200, 0);
            this.lblAnswerCorrect.Name = "lblAnswerCorrect";
            this.lblAnswerCorrect.Size = new System.Drawing.Size(200, 24);
            this.lblAnswerCorrect.TabIndex = 6;
            this.lblAnswerCorrect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textPreviousAnswer
            // 
            this.textPreviousAnswer.BackColor = System.Drawing.Color.WhiteSmoke;
            this.textPreviousAnswer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textPreviousAnswer.Enabled = false;
            this.textPreviousAnswer.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textPreviousAnswer.Location = new System.Drawing.Point(457, 49);
            this.textPreviousAnswer.Multiline = true;
            this.textPreviousAnswer.Name = "textPreviousAnswer";
            this.textPreviousAnswer.Size = new System.Drawing.Size(189, 114);
            this.textPreviousAnswer.TabIndex = 7;
            this.textPreviousAnswer.TabStop = false;

            // 
            // lblPreviousWord
            // 
            this.lblPreviousWord.AutoSize = true;
            this.lblPreviousWord.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPreviousWord.Location = new System.Drawing.Point(453, 10);
            this.lblPreviousWord.MinimumSize = new System.Drawing.Size(100, 0);
            this.lblPreviousWord.Name = "lblPreviousWord";
            this.lblPreviousWord.Size = new System.Drawing.Size(100, 24);
            this.lblPreviousWord.TabIndex = 8;
            this.lblPreviousWord.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnDontKnow
            // 
            this.btnDontKnow.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btnDontKnow.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnDontKnow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDontKnow.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDontKnow.ForeColor = System.Drawing.Color.White;
            this.btnDontKnow.Location = new System.Drawing.Point(206, 89);
            this.btnDontKnow.Name = "btnDontKnow";
            this.btnDontKnow.Size = new System.Drawing.Size(245, 34);
            this.btnDontKnow.TabIndex = 3;
            this.btnDontKnow.Text = "&Don\'t know";
            this.btnDontKnow.UseVisualStyleBackColor = false;
            this.btnDontKnow.Click += new System.EventHandler(this.btnDontKnow_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.Location = new System.Drawing.Point(206, 129);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(245, 34);
            this.btnClose.TabIndex = 10;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSwitch
            // 
            this.btnSwitch.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btnSwitch.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnSwitch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSwitch.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSwitch.ForeColor = System.Drawing.Color.White;
            this.btnSwitch.Location = new System.Drawing.Point(206, 169);
            this.btnSwitch.Name = "btnSwitch";
            this.btnSwitch.Size = new System.Drawing.Size(245, 34);
            this.btnSwitch.TabIndex = 11;
            this.btnSwitch.Text = "&Switch";
            this.btnSwitch.UseVisualStyleBackColor = false;
            this.btnSwitch.Click += new System.EventHandler(this.btnSwitch_Click);
            // 
            // TestForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(656, 214);
            this.Controls.Add(this.btnSwitch);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnDontKnow);
            this.Controls.Add(this.lblPreviousWord);
            this.Controls.Add(this.textPreviousAnswer);
            this.Controls.Add(this.lblAnswerCorrect);
            this.Controls.Add(this.lblCurrWord);
            this.Controls.Add(this.textAnswer);
            this.Controls.Add(this.btnAnswer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TestForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Test";
            this.Load += new System.EventHandler(this.WordTestForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
