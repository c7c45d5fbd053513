/*
 * Lets the user choose a challenge to edit, either by loading a text file of saved codes or by
 * typing one code, and shows the decoded details before handing the code to the editor form. A
 * loaded file becomes two parallel arrays that share indices: the raw lines in codeArray and the
 * decoded ChallengeData objects in dataArray. The list box shows the decoded names, and selecting
 * one writes its raw line into the code box. A typed code is decoded only when Validate Code is
 * clicked, and any user edit of the code box disables Edit Challenge until the code validates
 * again. Closing the form shows the previous form again, unless Edit Challenge has replaced it
 * with Form1.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Test_Forms_Application
{
    /// <summary>
    /// Window that decodes colon-separated challenge codes into name, author, description, items,
    /// hex and version fields, with backslash escaping, and enables the Edit Challenge button only
    /// for codes that validate.
    /// </summary>
    public class FormEditCode : Form
    {
        // Form for editing code
        private string[] codeArray;
        /// <summary>
        /// Decoded challenges from the last loaded file, one per codeArray entry, filled in the
        /// same order.
        /// </summary>
        private ChallengeData[] dataArray;
        private bool IPurposefullyChangedTheTextPleaseDont;
        /// <summary>
        /// The form that opened this one; it is shown again when this form closes and is passed on
        /// to Form1.
        /// </summary>
        private Form lastForm;
        private Label label1;
        private ListBox listBox1;
        private Button button1;
        private TextBox textBox1;
        private Button button2;
        private Button button3;
        private Label label2;
        private TextBox textBox2;
        private OpenFileDialog openFileDialog1;
        private Button button4;
        private ToolTip toolTip1;
        private System.ComponentModel.IContainer components;
        private bool WindowSwapPlsNoShow; // When the form closes it shows lastForm again, unless this is set because another window takes over.
                                          // IPurposefullyChangedTheText lets it know that the text changed from the program and not the user.

        public FormEditCode(Form f)
        {
            InitializeComponent();
            lastForm = f;
            WindowSwapPlsNoShow = false;
            IPurposefullyChangedTheTextPleaseDont = false;
        }

        /// <summary>
        /// Releases the designer components container, which owns toolTip1, when disposing from
        /// code; the base class then disposes the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. listBox1 and button2 start disabled, textBox2 is read-only, the file
        /// dialog offers only .txt files, and the click, list, text-change and FormClosing handlers
        /// are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEditCode));
            this.label1 = new System.Windows.Forms.Label();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.button1 = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.button4 = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(423, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Please enter in the code of the challenge you want to edit, or select one from a " +
    "save file.";
            // 
            // listBox1
            // 
            this.listBox1.ColumnWidth = 249;
            this.listBox1.Enabled = false;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.HorizontalScrollbar = true;
            this.listBox1.Location = new System.Drawing.Point(12, 33);
            this.listBox1.MultiColumn = true;
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(747, 238);
            this.listBox1.TabIndex = 1;
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(441, 4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(318, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "Load A Save File";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(103, 490);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(398, 20);
            this.textBox1.TabIndex = 2;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // button2
            // 
            this.button2.Enabled = false;
            this.button2.Location = new System.Drawing.Point(675, 490);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(84, 23);
            this.button2.TabIndex = 5;
            this.button2.Text = "Edit Challenge";
            this.toolTip1.SetToolTip(this.button2, "Click this to edit the current code. The code must be error-free in order to be e" +
        "dited.");
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(594, 490);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(75, 23);
            this.button3.TabIndex = 4;
            this.button3.Text = "Clear Code";
            this.toolTip1.SetToolTip(this.button3, "This button clears the text box.");
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 493);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(85, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Challenge Code:";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(12, 277);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox2.Size = new System.Drawing.Size(747, 207);
            this.textBox2.TabIndex = 7;
            this.textBox2.TabStop = false;
            this.textBox2.Text = "Select a challenge from a file or enter a challenge code in order to view challeng" +
    "e information.";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "txt files (*.txt)|*.txt";
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(507, 490);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(81, 23);
            this.button4.TabIndex = 3;
            this.button4.Text = "Validate Code";
            this.toolTip1.SetToolTip(this.button4, "Click this in order to read the code\'s information. This verifies that the code i" +
        "s editable.");
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // FormEditCode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(771, 520);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormEditCode";
            this.Text = "Edit A Challenge";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormEditCode_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Loads a save file of codes, one per line, decodes each line into a ChallengeData,
        /// renames duplicate names and refreshes the list. Cancelling the dialog does nothing, and
        /// a read error shows a message and returns before anything is decoded or the list is
        /// touched.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                int num, i, l;
                Char c;
                int o;
                string name, author = "", desc = "", hex = "", items = "", version = "", path;
                int p, x;
                string temptext;
                int arrLength = 0;
                int arr2len;
                string textfromfile;
                
                path = openFileDialog1.FileName;
                if (path != null) // Gets the selected file's address. Had issues getting null values so this check is here.
                {
                    try
                    {
                        using StreamReader reader = new StreamReader(path);
                        // Starts empty, so a new load replaces the codes from an earlier file
                        // instead of appending to them.
                        codeArray = new string[0];
                        while (reader.EndOfStream == false)
                        {
                            textfromfile = reader.ReadLine(); // Reads each of the lines and puts them into their own strings. Ignores blank lines.
                            // Blank lines are skipped, so codeArray indices count only non-empty
                            // lines; a file with lines "a", "", "b" gives a two-entry array.
                            if (textfromfile != "")
                            {
                                arr2len = arrLength + 1;
                                // Grows by exactly one slot for each kept line, so the array
                                // length always equals the number of non-blank lines read so far.
                                Array.Resize(ref codeArray, arr2len); // Resizes the array for each line of the saved file to contain the codes that are saved from each line
                                codeArray[arrLength] = textfromfile;
                                arrLength = arr2len;
                            }
                        }
                        reader.Close();
                    }
                    catch (Exception err)
                    {
                        MessageBox.Show("Something went wrong while saving; maybe the path was invalid.\nHere's the stack trace:\n\n" + err.StackTrace + "\n\nThe program might still work, just close this box.", "Exception");
                        return;
                    }

                    // One slot per kept line, filled in order below, so the duplicate check only
                    // has to look at earlier slots.
                    dataArray = new ChallengeData[codeArray.Length];
                    for (x = 0; x < codeArray.Length; x++) // Decode the codes!
                    {
                        items = "";
                        version = "";
                        author = "";
                        desc = "";
                        hex = "";
                        name = "";
                        // o picks the field that the next character goes to, l is the read
                        // position, and i stays one ahead of l so it can peek at the character
                        // after a backslash; all three restart for each line.
                        o = 0;
                        l = 0;
                        i = 1;
                        while (l < codeArray[x].Length) // Iterates for each "character" in the code
                        {
                            c = codeArray[x][l]; // Focuses on the exact character that is in the string
                            // Colons past the sixth field push o above 5, and no branch matches
                            // then, so any later text is dropped.
                            if (c == ':') // Text is split from each other with colons. o = (which text "box" to put it in, name is 0, author is 1, etc.)
                            {
                                o++;
                            }
                            else if (o == 0)
                            {
                                if (c == '\\') // If there's a backslash, the next character cannot be processed. So, fill it with the next character and move on!
                                {
                                    // The backslash is kept together with the escaped character,
                                    // and this extra l++/i++ plus the pair at the end of the loop
                                    // skip over both, so an escaped colon stays inside the field.
                                    // For example, "A\:B:Me" gives name "A\:B" and author "Me". A
                                    // trailing backslash adds only the backslash.
                                    name = name + '\\' + (i < codeArray[x].Length ? codeArray[x][i].ToString() : "");
                                    l++;
                                    i++;
                                }
                                else
                                {
                                    name = name + c;
                                }
                            }
                            else if (o == 1)
                            {
                                if (c == '\\')
                                {
                                    author = author + '\\' + (i < codeArray[x].Length ? codeArray[x][i].ToString() : "");
                                    l++;
                                    i++;
                                }
                                else
                                {
                                    author = author + c;
                                }
                            }
                            else if (o == 2)
                            {
                                if (c == '\\')
                                {
                                    desc = desc + '\\' + (i < codeArray[x].Length ? codeArray[x][i].ToString() : "");
                                    l++;
                                    i++;
                                }
                                else
                                {
                                    desc = desc + c;
                                }
                            }
                            else if (o == 3)
                            {
                                if (c == '\\')
                                {
                                    items = items + '\\' + (i < codeArray[x].Length ? codeArray[x][i].ToString() : "");
                                    l++;
                                    i++;
                                }
                                else
                                {
                                    items = items + c;
                                }
                            }
                            else if (o == 4)
                            {
                                if (c == '\\')
                                {
                                    hex = hex + '\\' + (i < codeArray[x].Length ? codeArray[x][i].ToString() : "");
                                    l++;
                                    i++;
                                }
                                else
                                {
                                    hex = hex + c;
                                }
                            }
                            else if (o == 5)
                            {
                                if (c == '\\')
                                {
                                    version = version + '\\' + (i < codeArray[x].Length ? codeArray[x][i].ToString() : "");
                                    l++;
                                    i++;
                                }
                                else
                                {
                                    version = version + c;
                                }
                            }
                            // Both cursors advance together, so i always stays at l + 1.
                            l++;
                            i++;
                        }
                        // The version from the sixth field is given first, and the other fields
                        // are fed in afterwards through the input methods.
                        dataArray[x] = new ChallengeData(version); // Constructer will then check for validity.
                        temptext = name;
                        // num is the suffix being tried. Example: with three lines all named "X",
                        // the third one first matches "X" on entry 0 and tries "X (1)". The
                        // restart then finds "X (1)" on entry 1, so it tries "X (2)", and a last
                        // full pass finds no match.
                        num = 0;
                        p = 0;
                        while (p < x) // Name duplication checker. Despite the fact that the code has its own checkpoint system, if the player tampers with the code manually, duplicates can happen.
                        {
                            if (dataArray[p].name == temptext) // If the names are equal, we rename the challenge to SAVENAME (1), or instead of 1 if there's already one there, 2, so on so forth.
                            {
                                num++;
                                temptext = name + " (" + num + ")";
                                p = -1; // The new name may match one that was already checked, so check them all again.
                            }
                            p++;
                        }
                        dataArray[x].inputName(temptext); // Again, all this information is validity checked in the class, and anything conflicting is changed. Mostly if the name, character, or item indexes don't work.
                        dataArray[x].inputAuthor(author);
                        dataArray[x].inputDesc(desc);
                        dataArray[x].inputItems(items);
                        dataArray[x].inputHex(hex);
                    }
                    updateCodeList(); // Updates the challenge list with these changes. See updateCodeList() in the method directory
                }
                else
                {
                    MessageBox.Show("Error: the filename was null for some reason.", "Load Error");
                }
            }
        }

        /// <summary>
        /// Rebuilds the list from dataArray. Clearing textBox1 runs TextChanged, which resets the
        /// details text and disables Edit Challenge. Setting SelectedIndex to 0 then runs
        /// listBox1_SelectedIndexChanged, which fills in the details and code of the first
        /// challenge. This order lets the selection's output stand. With an empty file, the list
        /// stays empty and disabled.
        /// </summary>
        private void updateCodeList()
        {
            listBox1.Items.Clear(); // Clears the loaded codes, sets the textbox to blank, and if there's no codes to load, disables the listbox controls.
            textBox1.Text = "";
            if (dataArray.Length == 0)
            {
                listBox1.Enabled = false;
            }
            else
            {
                listBox1.Enabled = true;
                foreach (var x in dataArray)
                {
                    if (x != null)
                    {
                        listBox1.Items.Add(x.name);
                    }
                }
                listBox1.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Shows the form that opened this one, unless button2_Click has already opened Form1 and
        /// set WindowSwapPlsNoShow.
        /// </summary>
        private void FormEditCode_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (WindowSwapPlsNoShow == false)
            {
                lastForm.Show();
            }
        }

        /// <summary>
        /// Shows the details of the selected challenge and puts its raw code into textBox1, so that
        /// Edit Challenge can pass it on.
        /// </summary>
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing or replacing the list items can leave no selection; nothing is shown then.
            if (listBox1.SelectedItem == null)
            {
                return;
            }
            ChallengeData data;
            int i;
            // The first entry whose stored name equals the selected text is used, and that same
            // index then picks the raw line from codeArray.
            for (i = 0; i < dataArray.Length; i++)
            {
                if (dataArray[i].name == (string)listBox1.SelectedItem)
                {
                    break;
                }
            }
            // The loop ran off the end without finding a match.
            if (i >= dataArray.Length)
            {
                MessageBox.Show("The data for this challenge name could not be found.", "Error");
                return;
            }
            // A stored entry that failed validation shows the failure text and keeps Edit
            // Challenge off, but its code is not copied into textBox1.
            if (dataArray[i].isValid == false)
            {
                textBox2.Text = "The code that you entered failed to validate. Please ensure that the entire challenge code was pasted, and that there is nothing else inside the textbox other than the code.";
                button2.Enabled = false;
            }
            else
            {
                button2.Enabled = true;
                data = dataArray[i];
                textBox2.Text = data.formattedName + data.author + data.desc + data.character + data.goal + data.listOfItems + data.affectedStats + data.hearts + data.pocketItems + data.trinkets + data.curses + data.cursesRemoved + data.rooms + data.versionText;
                // Raising the flag first keeps TextChanged from replacing the details just written
                // and disabling Edit Challenge again.
                IPurposefullyChangedTheTextPleaseDont = true;
                textBox1.Text = codeArray[i];
                IPurposefullyChangedTheTextPleaseDont = false; // The text may already have been this code, and then TextChanged did not clear it.
            }
        }

        /// <summary>
        /// Any text change made by the user makes the shown details stale. The details box falls
        /// back to a prompt, and Edit Challenge stays disabled until Validate Code or a list
        /// selection succeeds.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            if (IPurposefullyChangedTheTextPleaseDont == true) // So this bit of code is so that if a challenge is selected and the text changes, instead of resetting the info of the challenge.
            {                                                  // It doesn't reset the information of the challenge, and instead just sets this variable to false.
                IPurposefullyChangedTheTextPleaseDont = false;
            }
            else
            {
                // Empty text gets the initial prompt; any other text asks the user to validate.
                if (textBox1.Text == "")
                {
                    textBox2.Text = "Select a challenge from a file or enter a challenge code in order to view challenge information.";
                    button2.Enabled = false;
                }
                else
                {
                    textBox2.Text = "Click \"Validate Code\" in order to display the challenge's information.";
                    button2.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Clear Code resets the details box and disables Edit Challenge directly. Clearing
        /// textBox1 also raises TextChanged, which writes the same prompt when the flag is not set.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            textBox2.Text = "Select a challenge from a file or enter a challenge code in order to view challenge information.";
            textBox1.Text = "";
            button2.Enabled = false;
        }

        /// <summary>
        /// Validate Code decodes textBox1 with the same field and escape rules as the file loader.
        /// Here p is the field index, o the read position and b stays one ahead of o. No duplicate
        /// renaming is needed because only one code is involved.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            ChallengeData data;
            int b, o;
            char c;
            int p;
            string version = "";
            string name, hex, items, desc, author;
            author = "";
            desc = "";
            items = "";
            hex = "";
            name = "";
            p = 0;
            o = 0;
            b = 1;
            while (o < textBox1.Text.Length) // Decodes the challenge and shoves it into the Edit Challenge menu. Exact same code as above, see above.
            {
                c = textBox1.Text[o];
                if (c == ':')
                {
                    p++;
                }
                else if (p == 0)
                {
                    if (c == '\\')
                    {
                        name = name + '\\' + (b < textBox1.Text.Length ? textBox1.Text[b].ToString() : "");
                        o++;
                        b++;
                    }
                    else
                    {
                        name = name + c;
                    }
                }
                else if (p == 1)
                {
                    if (c == '\\')
                    {
                        author = author + '\\' + (b < textBox1.Text.Length ? textBox1.Text[b].ToString() : "");
                        o++;
                        b++;
                    }
                    else
                    {
                        author = author + c;
                    }
                }
                else if (p == 2)
                {
                    if (c == '\\')
                    {
                        desc = desc + '\\' + (b < textBox1.Text.Length ? textBox1.Text[b].ToString() : "");
                        o++;
                        b++;
                    }
                    else
                    {
                        desc = desc + c;
                    }
                }
                else if (p == 3)
                {
                    if (c == '\\')
                    {
                        items = items + '\\' + (b < textBox1.Text.Length ? textBox1.Text[b].ToString() : "");
                        o++;
                        b++;
                    }
                    else
                    {
                        items = items + c;
                    }
                }
                else if (p == 4)
                {
                    if (c == '\\')
                    {
                        hex = hex + '\\' + (b < textBox1.Text.Length ? textBox1.Text[b].ToString() : "");
                        o++;
                        b++;
                    }
                    else
                    {
                        hex = hex + c;
                    }
                }
                else if (p == 5)
                {
                    if (c == '\\')
                    {
                        version = version + '\\' + (b < textBox1.Text.Length ? textBox1.Text[b].ToString() : "");
                        o++;
                        b++;
                    }
                    else
                    {
                        version = version + c;
                    }
                }
                o++;
                b++;
            }
            // A fresh object is built on each click and is not stored in dataArray or codeArray,
            // so the list is unaffected. Validity here is judged from the Error text in
            // listOfItems and character, not from isValid as in the list handler.
            data = new ChallengeData(version);
            data.inputName(name);
            data.inputAuthor(author);
            data.inputDesc(desc);
            data.inputItems(items);
            data.inputHex(hex);
            if (data.listOfItems != "Error\r\n\r\n" && data.character != "Error\r\n\r\n") // Check for "Error" to see if everything validated successfully, and if so, displays the information and enables the Edit Button, else displays error message.
            {
                button2.Enabled = true;
                textBox2.Text = data.formattedName + data.author + data.desc + data.character + data.goal + data.listOfItems + data.affectedStats + data.hearts + data.pocketItems + data.trinkets + data.curses + data.cursesRemoved + data.rooms + data.versionText;
            }
            else
            {
                textBox2.Text = "The code that you entered failed to validate. Please ensure that the entire challenge code was pasted, and that there is nothing else inside the textbox other than the code.";
                button2.Enabled = false;
            }
        }

        private void button2_Click(object sender, EventArgs e) // Creates Form 1, tells Form 1 to fill out its form based on the code in the textbox, shows it and closes this form.
        {
            var editor = new Form1(lastForm);
            // Passes the text of the box, which is the raw code whether it was typed or filled in
            // by a list selection. Edit Challenge is enabled only while that text is the code that
            // last validated, since any user edit disables it.
            editor.SetInfoFromCode(textBox1.Text);
            editor.Show();
            // Must be set before Close, because Close raises FormClosing, which would otherwise
            // show lastForm alongside the editor.
            WindowSwapPlsNoShow = true;
            this.Close();
        }
    }
}
