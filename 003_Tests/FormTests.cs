/*
 * UI tests that drive the real windows as a user would. They set control values and click buttons
 * looked up by their Name, then check both the controls and the Manager behind them. Each test
 * starts in a DataFolder working folder, so the manager begins with only the shipped default
 * dictionary, and files written by Save or New stay inside that folder.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Core;
using Xunit;

namespace ZennoNor.Tests
{
    /// <summary>
    /// The program's jobs, through its windows as Manager opens them.
    /// </summary>
    public class FormTests : DataFolder
    {
        private static T find<T>(Form form, string name) where T : Control
        {
            // Controls[name] matches the Name of a direct child of the form and gives null when
            // there is none; a control of another type fails the cast.
            return (T)form.Controls[name];
        }

        private static void click(Form form, string button)
        {
            // PerformClick raises Click only when the button can be selected. The form must be
            // shown and the button enabled, or the click silently does nothing.
            find<Button>(form, button).PerformClick();
        }

        [Fact]
        public void StartLoadsDefaultDictionaryAndTestButtonAsksOneOfItsWords()
        {
            Manager manager = new Manager();
            MainForm main = new MainForm(manager);
            main.Show();

            click(main, "btnTest");

            Assert.Equal("Default dictionary", manager.dicManager.currDic.name);
            Assert.IsType<TestForm>(manager.testForm);
            // The quiz opens on terms, so the asked word is one of the current dictionary's terms.
            Assert.Contains(manager.testForm.Controls["lblCurrWord"].Text, manager.terms().Cast<string>());
            main.Close();
        }

        [Fact]
        public void QuizAnswersSkipsSwitchesAndRestarts()
        {
            Manager manager = new Manager();
            manager.switchForm(Manager.FORM_TYPE.word_test_form);
            Form form = manager.testForm;
            Label word = find<Label>(form, "lblCurrWord");
            Label result = find<Label>(form, "lblAnswerCorrect");
            TextBox answer = find<TextBox>(form, "textAnswer");

            string asked = word.Text;
            // Only one line of the answer has to match, and case is ignored, so a wrong first line
            // followed by the upper-cased first definition still gives "Correct!".
            answer.Text = "wrong\r\n" + manager.getDefinitions(asked)[0].ToUpper();
            click(form, "btnAnswer");
            Assert.Equal("Correct!", result.Text);
            Assert.Equal(asked, find<Label>(form, "lblPreviousWord").Text);
            Assert.Equal(manager.getDefinitions(asked), find<TextBox>(form, "textPreviousAnswer").Lines);
            Assert.Equal("", answer.Text);

            answer.Text = "xyz";
            click(form, "btnAnswer");
            Assert.Equal("Incorrect!", result.Text);
            click(form, "btnAnswer");
            Assert.Equal("Incorrect!", result.Text);
            click(form, "btnDontKnow");
            Assert.Equal("Skipped", result.Text);
            // One correct answer, two incorrect ones and a skip leave the score at -1.
            Assert.Equal(-1, manager.testManager.getScore());

            click(form, "btnSwitch");
            Assert.Contains(word.Text, manager.definitions().Cast<string>());
            // The button reads "&Answer" while words remain. Answering each definition with its
            // first term empties the pool, and the loop ends when the button turns into "Restart".
            while (find<Button>(form, "btnAnswer").Text == "&Answer")
            {
                answer.Text = manager.getTerms(word.Text)[0];
                click(form, "btnAnswer");
                Assert.Equal("Correct!", result.Text);
            }
            Assert.Equal("Test is over", word.Text);
            Assert.False(answer.Enabled);
            Assert.Equal("Restart", find<Button>(form, "btnAnswer").Text);

            // Restart keeps the definition direction chosen before, enables the answer box again
            // and zeroes the score.
            click(form, "btnAnswer");
            Assert.Contains(word.Text, manager.definitions().Cast<string>());
            Assert.True(answer.Enabled);
            Assert.Equal(0, manager.testManager.getScore());

            click(form, "btnClose");
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void DictionaryWindowEditsSavesCreatesAndSwitchesDictionaries()
        {
            Manager manager = new Manager();
            manager.switchForm(Manager.FORM_TYPE.dic_form);
            Form form = manager.dicForm;
            ComboBox dictionaries = find<ComboBox>(form, "comboDictionaries");
            ListBox words = find<ListBox>(form, "listBoxWords");
            TextBox word = find<TextBox>(form, "textWord");
            TextBox meanings = find<TextBox>(form, "textMeanings");
            Assert.Equal("Default dictionary", dictionaries.SelectedItem);
            Assert.Equal(manager.terms().Cast<string>(), words.Items.Cast<string>());

            words.SelectedItem = "glad";
            Assert.Equal("glad", word.Text);
            Assert.Equal(new[] { "happy", "cheerful" }, meanings.Lines);

            word.Text = "  sol ";
            // The blank middle line is dropped, and the spaces in the other lines are trimmed and
            // collapsed.
            meanings.Lines = new[] { "sun", "", "  day   star " };
            click(form, "btnAdd");
            Assert.Contains("sol", words.Items.Cast<string>());
            Assert.Equal(new[] { "sun", "day star" }, manager.getDefinitions("sol"));

            click(form, "btnSwitch");
            Assert.Contains("happy", words.Items.Cast<string>());
            // In the definition list Delete is disabled, and an added entry is a definition with
            // its terms.
            Assert.False(find<Button>(form, "btnDelete").Enabled);
            word.Text = "warm";
            meanings.Lines = new[] { "varm", "het" };
            click(form, "btnAdd");
            Assert.Equal(new[] { "varm", "het" }, manager.getTerms("warm"));

            click(form, "btnSwitch");
            words.SelectedItem = "hund";
            click(form, "btnDelete");
            Assert.DoesNotContain("hund", words.Items.Cast<string>());
            // Saved before switching away, so the later checks on the default dictionary find sol,
            // het and varm and no hund.
            click(form, "btnSave");

            find<TextBox>(form, "textNewDictionary").Text = "Other";
            click(form, "btnNew");
            Assert.True(File.Exists("Data/Dictionaries/Other.dic"));
            Assert.Equal("Other", dictionaries.SelectedItem);
            Assert.Equal("Other", manager.dicManager.currDic.name);
            Assert.Empty(words.Items);

            dictionaries.SelectedItem = "Default dictionary";
            Assert.Equal(new[] { "sun", "day star" }, manager.getDefinitions("sol"));
            Assert.Equal(new[] { "het", "varm" }, manager.terms().Cast<string>().Where(t => t == "het" || t == "varm"));
            Assert.DoesNotContain("hund", words.Items.Cast<string>());
            // The quiz follows the dictionary window: its active test must use the same Dic object
            // that the dictionary manager holds as current.
            Assert.Same(manager.dicManager.currDic, manager.testManager.getActiveTest().originalDic);

            click(form, "btnClose");
            Assert.True(form.IsDisposed);
        }
    }
}
