/*
 * Drives the Windows Forms screens through reflection, the way a user would. Private fields are
 * read by name, private click handlers are invoked directly, and newly opened forms are found
 * through Application.OpenForms. The main menu opens each screen and hides itself until that
 * screen closes. Edit A Challenge validates a pasted code and hands it to Form1, Form1 generates a
 * code from its controls, and the save-file screen appends codes to a text file and lists them.
 * Several tests feed generated or shown text back into validation to check that a code survives
 * the round trip.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Test_Forms_Application.Tests
{
    // The forms run on a real display (xvfb-run); their controls and handlers are private, so a test reaches them as a click would.
    public class FormTests
    {
        /// <summary>
        /// OldOne leaves the description and the version empty, and an empty version reads as 1.0.
        /// SpeedRun has a 21-character hex part and version 1.1.
        /// </summary>
        private const string SpeedRun = "Speed Run:Tester:Go fast\\nnow:1,2,105:3A2101020B00B00500005:1.1";
        private const string OldOne = "Old One:Someone::3:00000000000050000000:";
        /// <summary>
        /// The exact text Edit A Challenge shows for any code that fails validation.
        /// </summary>
        private const string Failed = "The code that you entered failed to validate. Please ensure that the entire challenge code was pasted, and that there is nothing else inside the textbox other than the code.";

        private static T Get<T>(object form, string name)
        {
            // GetField returns null for a misspelt name, so a renamed control shows up here as a
            // NullReferenceException rather than a clear assertion failure.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static void Click(object form, string handler)
        {
            // Each handler gets a null sender and empty EventArgs, so this only works while the
            // handlers ignore both; any exception they throw arrives wrapped in a
            // TargetInvocationException.
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        private static T Opened<T>() where T : Form
        {
            // Takes the newest open form of the type and throws if none is open. This relies on no
            // other test opening forms at the same time, which is why the assembly turns off
            // parallel test runs.
            return Application.OpenForms.OfType<T>().Last();
        }

        private static FormMainMenu ShownMenu()
        {
            FormMainMenu menu = new FormMainMenu();
            // The menu is shown so that the tests can check it hides while another screen is open
            // and reappears when that screen closes.
            menu.Show();
            return menu;
        }

        // The information that Edit A Challenge shows for a code, or the failure text.
        private static string Validate(string code, out bool editable)
        {
            // A new, never-shown Form is passed to the constructor, and the using block disposes
            // the edit screen once its text has been read.
            using (FormEditCode edit = new FormEditCode(new Form()))
            {
                Get<TextBox>(edit, "textBox1").Text = code;
                // button4 is Validate Code. After it runs, button2, the Edit Challenge button, is
                // enabled for a valid code and disabled for a failed one.
                Click(edit, "button4_Click");
                editable = Get<Button>(edit, "button2").Enabled;
                return Get<TextBox>(edit, "textBox2").Text;
            }
        }

        // Opens Edit A Challenge from the menu, validates the code and hands it to Form1 with Edit Challenge.
        private static Form1 EditInForm1(FormMainMenu menu, string code)
        {
            Click(menu, "button2_Click");
            FormEditCode edit = Opened<FormEditCode>();
            Get<TextBox>(edit, "textBox1").Text = code;
            Click(edit, "button4_Click");
            // Edit Challenge disposes the edit screen and opens Form1, which is then the newest
            // Form1.
            Click(edit, "button2_Click");
            Assert.True(edit.IsDisposed);
            return Opened<Form1>();
        }

        [Fact]
        public void MainMenuOpensEachScreenAndComesBackWhenItCloses()
        {
            using (FormMainMenu menu = ShownMenu())
            {
                // Each pair is a menu handler and the screen type it should open.
                foreach (var pair in new[] { Tuple.Create("button1_Click", typeof(Form1)), Tuple.Create("button2_Click", typeof(FormEditCode)), Tuple.Create("button3_Click", typeof(FormSaveConfig)) })
                {
                    Click(menu, pair.Item1);
                    // The newest open form is the one the click has just opened.
                    Form screen = Application.OpenForms.Cast<Form>().Last();
                    Assert.IsType(pair.Item2, screen);
                    Assert.True(screen.Visible);
                    Assert.False(menu.Visible);
                    screen.Close();
                    Assert.True(menu.Visible);
                }
            }
        }

        [Fact]
        public void ModifySaveFileAppendsTheCodeAndListsItWithItsInformation()
        {
            // The file starts with one code followed by a blank line, so the append below has to
            // cope with a trailing blank line that is already there.
            string path = Path.GetTempFileName();
            File.WriteAllText(path, OldOne + "\n\n");
            try
            {
                using (FormSaveConfig save = new FormSaveConfig(new Form()))
                {
                    save.Show();
                    Get<OpenFileDialog>(save, "openFileDialog1").FileName = path;
                    Get<TextBox>(save, "textBox1").Text = SpeedRun;
                    // The path is set on the dialog's field rather than showing the dialog;
                    // button2 then appends the code in textBox1.
                    Click(save, "button2_Click");
                    // The blank line stays and the code goes on the next line. The list skips the
                    // blank line and selects the new code at index 1, showing its information
                    // while the code stays in textBox1.
                    Assert.Equal(new[] { OldOne, "", SpeedRun }, File.ReadAllLines(path));
                    ListBox list = Get<ListBox>(save, "listBox1");
                    Assert.Equal(new object[] { OldOne, SpeedRun }, list.Items.Cast<object>().ToArray());
                    Assert.Equal(1, list.SelectedIndex);
                    Assert.True(Get<Button>(save, "button4").Enabled);
                    string info = Get<TextBox>(save, "textBox2").Text;
                    Assert.StartsWith("Challenge Name: Speed Run\r\n\r\nAuthor: Tester\r\n\r\n", info);
                    Assert.EndsWith("Removed Rooms: Shops, Treasure Rooms\r\n\r\nGenerated in The Binding of Isaac Challenge Creator version 1.1", info);
                    Assert.Equal(SpeedRun, Get<TextBox>(save, "textBox1").Text);

                    // A line ending in a backslash, a suffixed name before its base name, and the same code twice.
                    File.WriteAllText(path, SpeedRun.Replace("Speed Run", "Speed Run (1)") + "\nBroken\\\n" + SpeedRun + "\n");
                    // Reading the rewritten file again gives its three lines plus the appended
                    // copy, four entries. Speed Run and Speed Run (1) are both taken, so the
                    // appended copy is shown as Speed Run (2), while the earlier identical line at
                    // index 2 keeps its plain name.
                    Click(save, "button2_Click");
                    Assert.Equal(4, list.Items.Count);
                    Assert.StartsWith("Challenge Name: Speed Run (2)\r\n", Get<TextBox>(save, "textBox2").Text);
                    list.SelectedIndex = 2;
                    Assert.StartsWith("Challenge Name: Speed Run\r\n", Get<TextBox>(save, "textBox2").Text);
                    // Changing the code text replaces the shown information with the prompt to
                    // validate again.
                    Get<TextBox>(save, "textBox1").Text = "Speed";
                    Assert.StartsWith("Click \"Validate Code\"", Get<TextBox>(save, "textBox2").Text);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void EditAChallengeValidatesACodeAndRefusesAnInvalidOne()
        {
            bool editable;
            string info = Validate(SpeedRun, out editable);
            Assert.True(editable);
            Assert.Contains("Challenge Character: Judas\r\n\r\nChallenge Goal: The Lamb\r\n\r\n", info);

            // Both the version 2.0 variant and a code cut off after a trailing backslash give the
            // failure text and leave Edit Challenge disabled.
            Assert.Equal(Failed, Validate(SpeedRun.Replace(":1.1", ":2.0"), out editable));
            Assert.False(editable);
            Assert.Equal(Failed, Validate("Speed Run:Tester\\", out editable));
            Assert.False(editable);
        }

        [Fact]
        public void EditChallengeFillsForm1AndGenerateCodeGivesTheCodeBack()
        {
            // The name holds an escaped colon, so the code has one more colon than its six fields
            // need, and Form1 must show Speed:Run.
            const string code = "Speed\\:Run:Tester:Go fast\\nnow:1,2,105:3A2101020B00B4C440005:1.1";
            using (FormMainMenu menu = ShownMenu())
            {
                Form1 form = EditInForm1(menu, code);
                Assert.False(menu.Visible);
                Assert.Equal("Speed:Run", Get<TextBox>(form, "textBox1").Text);
                Assert.Equal("Go fast\nnow", Get<TextBox>(form, "textBox3").Text);
                Assert.Equal("Judas", Get<ComboBox>(form, "comboBox1").Text);
                Assert.Equal("The Lamb", Get<ComboBox>(form, "comboBox2").Text);
                Assert.Equal(new[] { 1, 3 }, Get<CheckedListBox>(form, "checkedListBox1").CheckedIndices.Cast<int>());
                // curseBoxes holds seven combo boxes, compared here by their selected indices in
                // order.
                Assert.Equal(new[] { 2, 1, 0, 0, 0, 2, 1 }, Get<ComboBox[]>(form, "curseBoxes").Select(box => box.SelectedIndex));
                Assert.Equal(new[] { 0, 2, 18 }, Get<CheckedListBox>(form, "checkedListBox2").CheckedIndices.Cast<int>());
                Assert.Equal(code, Get<TextBox>(form, "textBox5").Text);

                // Clearing the code box and pressing Generate Code must rebuild exactly the code
                // that was loaded, escaped colon included.
                Get<TextBox>(form, "textBox5").Text = "";
                Click(form, "button1_Click");
                Assert.Equal(code, Get<TextBox>(form, "textBox5").Text);

                // Changing only the goal to index 9 changes a single hex character, and the rest
                // of the code stays the same.
                Get<ComboBox>(form, "comboBox2").SelectedIndex = 9;
                Click(form, "button1_Click");
                Assert.Equal(code.Replace("0B00B4C4", "0B0094C4"), Get<TextBox>(form, "textBox5").Text);

                form.Close();
                Assert.True(menu.Visible);
            }
        }

        [Fact]
        public void A10CodeFillsForm1AndItsGeneratedCodeDecodesTheSame()
        {
            // A 1.0 code, with an empty version and a 20-character hex part.
            const string code = "Old One:Someone::3:C1V00000003C7A200800:";
            using (FormMainMenu menu = ShownMenu())
            {
                Form1 form = EditInForm1(menu, code);
                Assert.Equal(new[] { 0, 0, 0, 0, 2, 0, 0 }, Get<ComboBox[]>(form, "curseBoxes").Select(box => box.SelectedIndex));
                Assert.Equal(new[] { 11 }, Get<CheckedListBox>(form, "checkedListBox2").CheckedIndices.Cast<int>());
                Assert.Equal(31m, Get<NumericUpDown>(form, "numericUpDown1").Value);
                Assert.Equal("The Left Hand", Get<ComboBox>(form, "comboBox6").Text);
                // Generating from the loaded controls writes a 1.1 code, whose hex part is one
                // character longer at 21.
                Click(form, "button1_Click");
                string generated = Get<TextBox>(form, "textBox5").Text;
                Assert.Equal("Old One:Someone::3:C1V00000003C70A200800:1.1", generated);
                form.Close();

                bool editable;
                // Both codes must describe the same challenge, so the only difference in the shown
                // text is the version line.
                string before = Validate(code, out editable);
                string after = Validate(generated, out editable);
                Assert.True(editable);
                Assert.Equal(before.Replace("version 1.0", "version 1.1"), after);
            }
        }

        [Fact]
        public void CreateAChallengeEscapesTheTypedTextAndTheCodeValidates()
        {
            using (FormMainMenu menu = ShownMenu())
            {
                Click(menu, "button1_Click");
                Form1 form = Opened<Form1>();
                // The typed text holds each character that needs escaping: backslash, colon, tab
                // and CR LF.
                Get<TextBox>(form, "textBox1").Text = "A\\B:C\tD";
                Get<TextBox>(form, "textBox3").Text = "one\r\ntwo";
                Get<TextBox>(form, "textBox4").Text = "1";
                Get<ComboBox>(form, "comboBox1").SelectedIndex = 12;
                Get<NumericUpDown>(form, "numericUpDown2").Value = 31;
                Get<ComboBox>(form, "comboBox3").SelectedIndex = 69;
                Click(form, "button1_Click");
                string code = Get<TextBox>(form, "textBox5").Text;
                // A backslash is doubled, a colon becomes \:, a tab \t and CR LF \r\n, while the
                // empty author leaves two colons side by side and the version is 1.1.
                Assert.Equal("A\\\\B\\:C\\tD::one\\r\\ntwo:1:C00V45000000000000000:1.1", code);
                form.Close();

                bool editable;
                // Decoding reverses the escapes, so the shown name and description match what was
                // typed. The character, heart and pocket choices come back as Black Judas, 31
                // black hearts and R U A Wizard?.
                string info = Validate(code, out editable);
                Assert.True(editable);
                Assert.StartsWith("Challenge Name: A\\B:C\tD\r\n\r\nAuthor: \r\n\r\nChallenge Description:\r\none\r\ntwo\r\n\r\nChallenge Character: Black Judas", info);
                Assert.Contains("Extra Hearts: 31 black hearts\r\n\r\nStarting Pocket Items: R U A Wizard?\r\n\r\n", info);
            }
        }
    }
}
