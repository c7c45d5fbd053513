/*
 * Builds a challenge code from a form of controls, and fills those controls back in from a code.
 * The constructor fills each list from ChallengeData by decoding a hex string that sets a single
 * value, so list indices match hex digit values. SetInfoFromCode splits a code into
 * colon-separated parts and reads each control's value from a fixed hex position. button1_Click
 * writes the same positions back from the controls. When the form closes, it shows the form that
 * was passed to the constructor again.
 */
using System;
using System.Windows.Forms;

namespace Test_Forms_Application
{
    public class Form1 : Form
    {
        // Form for making a challenge: every part of the code has its control, and Generate Code writes the code from them.
        private Form lastForm;
        /// <summary>
        /// textBox1 to textBox3 hold the name, author and description, which are escaped in the
        /// code; textBox4 holds the item IDs, which are written as typed.
        /// </summary>
        private TextBox textBox1;
        private TextBox textBox2;
        private TextBox textBox3;
        private TextBox textBox4;
        private ComboBox comboBox1;
        private ComboBox comboBox2;
        private ComboBox comboBox3;
        private ComboBox comboBox4;
        private ComboBox comboBox5;
        private ComboBox comboBox6;
        /// <summary>
        /// Blue and black hearts run from 0 to 31, so each fits one base 32 digit of the hex.
        /// </summary>
        private NumericUpDown numericUpDown1;
        private NumericUpDown numericUpDown2;
        private CheckedListBox checkedListBox1;
        private CheckedListBox checkedListBox2;
        private Button button1;
        private TextBox textBox5;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label label11;
        private Label label12;
        private Label label13;
        private Label label14;
        private ComboBox[] curseBoxes; // comboBox7 to comboBox13: Darkness, Labyrinth, Lost, Unknown, Cursed, Maze, Blind, in the order of the code's base 3 digits.
        private Label[] curseLabels;   // label15 to label21

        public Form1(Form f)
        {
            InitializeComponent();
            lastForm = f;
            // Each list holds ChallengeData's own names in the order it reads them, so a list's index is the value in the code.
            for (int i = 0; i < 13; i++)
                comboBox1.Items.Add(DecodedName(0, i.ToString("X"), d => d.character));
            for (int i = 0; i < 12; i++)
                comboBox2.Items.Add(DecodedName(12, i.ToString("X"), d => d.goal));
            comboBox3.Items.Add("No Item");
            // Index 0 is added by hand and decoding starts at 1, so item i sits at index i; for
            // example, i = 10 decodes with 0A at position 4.
            for (int i = 1; i < 70; i++)
                comboBox3.Items.Add(DecodedName(4, i.ToString("X2"), d => d.pocketItems));
            comboBox5.Items.Add("No Trinket");
            for (int i = 1; i < 61; i++)
                comboBox5.Items.Add(DecodedName(8, i.ToString("X2"), d => d.trinkets));
            // The second pocket item and trinket lists copy the first ones, so both slots share
            // the same indices.
            foreach (object item in comboBox3.Items)
                comboBox4.Items.Add(item);
            foreach (object item in comboBox5.Items)
                comboBox6.Items.Add(item);
            for (int i = 0; i < 4; i++)
                checkedListBox1.Items.Add(DecodedName(1, (1 << i).ToString("X"), d => d.affectedStats));
            // Room i is bit i of the five digits at position 16; for example, i = 4 decodes 00010.
            for (int i = 0; i < 19; i++)
                checkedListBox2.Items.Add(DecodedName(16, (1 << i).ToString("X5"), d => d.rooms));
            // Curse i has weight 3 to the power i, and its label is the name decoded for 2 *
            // weight, the Added value; for example, i = 2 writes 18, hex 012, at position 13.
            for (int i = 0, weight = 1; i < 7; i++, weight *= 3)
            {
                curseLabels[i].Text = DecodedName(13, (2 * weight).ToString("X3"), d => d.curses);
                curseBoxes[i].Items.AddRange(new object[] { "As the game has it", "Removed", "Added" });
                curseBoxes[i].SelectedIndex = 0;
            }
            foreach (ComboBox box in new ComboBox[] { comboBox1, comboBox2, comboBox3, comboBox4, comboBox5, comboBox6 })
                box.SelectedIndex = 0;
        }

        /// <summary>
        /// Writes digits over 21 zeros at position so only one value is set; for example, position
        /// 4 with digits 0A gives 00000A followed by 15 zeros. After inputHex, part picks one text
        /// of the data, and the name is whatever follows its first ": ", with trailing line breaks
        /// removed.
        /// </summary>
        private static string DecodedName(int position, string digits, Func<ChallengeData, string> part)
        {
            ChallengeData data = new ChallengeData("1.1");
            data.inputHex(new string('0', 21).Remove(position, digits.Length).Insert(position, digits));
            string text = part(data);
            return text.Substring(text.IndexOf(": ") + 2).TrimEnd('\r', '\n');
        }

        private void InitializeComponent()
        {
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.comboBox4 = new System.Windows.Forms.ComboBox();
            this.comboBox5 = new System.Windows.Forms.ComboBox();
            this.comboBox6 = new System.Windows.Forms.ComboBox();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.checkedListBox2 = new System.Windows.Forms.CheckedListBox();
            this.button1 = new System.Windows.Forms.Button();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.curseBoxes = new ComboBox[7];
            this.curseLabels = new Label[7];
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(110, 12);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(250, 20);
            this.textBox1.TabIndex = 0;
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(110, 38);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(250, 20);
            this.textBox2.TabIndex = 1;
            // 
            // textBox3
            // 
            this.textBox3.AcceptsReturn = true;
            this.textBox3.Multiline = true;
            this.textBox3.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox3.Location = new System.Drawing.Point(110, 64);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(250, 80);
            this.textBox3.TabIndex = 2;
            // 
            // textBox4
            // 
            this.textBox4.Location = new System.Drawing.Point(110, 150);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(250, 20);
            this.textBox4.TabIndex = 3;
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Location = new System.Drawing.Point(110, 176);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(250, 21);
            this.comboBox1.TabIndex = 4;
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.Location = new System.Drawing.Point(110, 203);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(250, 21);
            this.comboBox2.TabIndex = 5;
            // 
            // comboBox3
            // 
            this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox3.Location = new System.Drawing.Point(110, 230);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(250, 21);
            this.comboBox3.TabIndex = 6;
            // 
            // comboBox4
            // 
            this.comboBox4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox4.Location = new System.Drawing.Point(110, 257);
            this.comboBox4.Name = "comboBox4";
            this.comboBox4.Size = new System.Drawing.Size(250, 21);
            this.comboBox4.TabIndex = 7;
            // 
            // comboBox5
            // 
            this.comboBox5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox5.Location = new System.Drawing.Point(110, 284);
            this.comboBox5.Name = "comboBox5";
            this.comboBox5.Size = new System.Drawing.Size(250, 21);
            this.comboBox5.TabIndex = 8;
            // 
            // comboBox6
            // 
            this.comboBox6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox6.Location = new System.Drawing.Point(110, 311);
            this.comboBox6.Name = "comboBox6";
            this.comboBox6.Size = new System.Drawing.Size(250, 21);
            this.comboBox6.TabIndex = 9;
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Location = new System.Drawing.Point(110, 338);
            this.numericUpDown1.Maximum = new decimal(new int[] { 31, 0, 0, 0 });
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(60, 20);
            this.numericUpDown1.TabIndex = 10;
            // 
            // numericUpDown2
            // 
            this.numericUpDown2.Location = new System.Drawing.Point(110, 364);
            this.numericUpDown2.Maximum = new decimal(new int[] { 31, 0, 0, 0 });
            this.numericUpDown2.Name = "numericUpDown2";
            this.numericUpDown2.Size = new System.Drawing.Size(60, 20);
            this.numericUpDown2.TabIndex = 11;
            // 
            // checkedListBox1
            // 
            this.checkedListBox1.CheckOnClick = true;
            this.checkedListBox1.Location = new System.Drawing.Point(380, 30);
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.Size = new System.Drawing.Size(180, 64);
            this.checkedListBox1.TabIndex = 12;
            // 
            // checkedListBox2
            // 
            this.checkedListBox2.CheckOnClick = true;
            this.checkedListBox2.Location = new System.Drawing.Point(580, 30);
            this.checkedListBox2.Name = "checkedListBox2";
            this.checkedListBox2.Size = new System.Drawing.Size(180, 289);
            this.checkedListBox2.TabIndex = 13;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(640, 370);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(120, 23);
            this.button1.TabIndex = 21;
            this.button1.Text = "Generate Code";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // textBox5
            // 
            this.textBox5.Location = new System.Drawing.Point(110, 402);
            this.textBox5.Name = "textBox5";
            this.textBox5.ReadOnly = true;
            this.textBox5.Size = new System.Drawing.Size(650, 20);
            this.textBox5.TabIndex = 22;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Challenge Name:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Text = "Author:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 67);
            this.label3.Name = "label3";
            this.label3.Text = "Description:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 153);
            this.label4.Name = "label4";
            this.label4.Text = "Item IDs:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 179);
            this.label5.Name = "label5";
            this.label5.Text = "Character:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 206);
            this.label6.Name = "label6";
            this.label6.Text = "Goal:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 233);
            this.label7.Name = "label7";
            this.label7.Text = "Pocket Items:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 287);
            this.label8.Name = "label8";
            this.label8.Text = "Trinkets:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 341);
            this.label9.Name = "label9";
            this.label9.Text = "Blue Hearts:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 367);
            this.label10.Name = "label10";
            this.label10.Text = "Black Hearts:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(380, 12);
            this.label11.Name = "label11";
            this.label11.Text = "Other Affected Stats:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(580, 12);
            this.label12.Name = "label12";
            this.label12.Text = "Removed Rooms:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(380, 105);
            this.label13.Name = "label13";
            this.label13.Text = "Curses:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(12, 405);
            this.label14.Name = "label14";
            this.label14.Text = "Challenge Code:";
            // 
            // curseBoxes and curseLabels: one row a curse, below label13
            // 
            for (int i = 0; i < 7; i++)
            {
                this.curseLabels[i] = new System.Windows.Forms.Label();
                this.curseLabels[i].AutoSize = true;
                this.curseLabels[i].Location = new System.Drawing.Point(380, 128 + 27 * i);
                this.curseLabels[i].Name = "label" + (15 + i);
                this.curseBoxes[i] = new System.Windows.Forms.ComboBox();
                this.curseBoxes[i].DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.curseBoxes[i].Location = new System.Drawing.Point(450, 125 + 27 * i);
                this.curseBoxes[i].Name = "comboBox" + (7 + i);
                this.curseBoxes[i].Size = new System.Drawing.Size(120, 21);
                this.curseBoxes[i].TabIndex = 14 + i;
                this.Controls.Add(this.curseLabels[i]);
                this.Controls.Add(this.curseBoxes[i]);
            }
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(772, 434);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox5);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.checkedListBox2);
            this.Controls.Add(this.checkedListBox1);
            this.Controls.Add(this.numericUpDown2);
            this.Controls.Add(this.numericUpDown1);
            this.Controls.Add(this.comboBox6);
            this.Controls.Add(this.comboBox5);
            this.Controls.Add(this.comboBox4);
            this.Controls.Add(this.comboBox3);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.textBox4);
            this.Controls.Add(this.textBox3);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.textBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "Form1";
            this.Text = "Create A Challenge";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Shows the form passed to the constructor again.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            lastForm.Show();
        }

        public void SetInfoFromCode(string code) // Fills every control from the code, read the way ChallengeData reads it.
        {
            // The six parts are name, author, description, item IDs, hex and version; parts the
            // code lacks stay empty, and text after a sixth colon is dropped.
            string[] parts = { "", "", "", "", "", "" };
            int p = 0;
            for (int i = 0; i < code.Length; i++) // Colons split the parts; a backslash takes the next character with it, as in the other forms.
            {
                if (code[i] == ':')
                    p++;
                else if (p < 6)
                {
                    // The backslash takes the next character before the colon test sees it, so
                    // "a\:b:c" splits into "a\:b" and "c".
                    if (code[i] == '\\')
                        parts[p] = parts[p] + code[i++];
                    parts[p] = parts[p] + code[i];
                }
            }
            ChallengeData data = new ChallengeData(parts[5]);
            string hex = parts[4];
            bool newLayout = data.version == "1.1"; // 1.1 has a third curse digit for Maze and Blind, so its rooms start one later.
            textBox1.Text = data.ReliteralizeString(parts[0]);
            textBox2.Text = data.ReliteralizeString(parts[1]);
            textBox3.Text = data.ReliteralizeString(parts[2]);
            textBox4.Text = parts[3];
            SelectValue(comboBox1, data.HexStringToInt(hex.Substring(0, 1)));
            int stats = data.HexStringToInt(hex.Substring(1, 1));
            for (int i = 0; i < 4; i++)
                checkedListBox1.SetItemChecked(i, (stats >> i) % 2 == 1);
            numericUpDown1.Value = data.ThirtyTwoStringToInt(hex.Substring(2, 1));
            numericUpDown2.Value = data.ThirtyTwoStringToInt(hex.Substring(3, 1));
            SelectValue(comboBox3, data.HexStringToInt(hex.Substring(4, 2)));
            SelectValue(comboBox4, data.HexStringToInt(hex.Substring(6, 2)));
            SelectValue(comboBox5, data.HexStringToInt(hex.Substring(8, 2)));
            SelectValue(comboBox6, data.HexStringToInt(hex.Substring(10, 2)));
            SelectValue(comboBox2, data.HexStringToInt(hex.Substring(12, 1)));
            // Seven curses in base 3 need 2187 values, up to hex 88A, which is three digits; the
            // older two-digit layout holds five curses, 243 values. For example, 1.1 digits 013 =
            // 19 give Darkness Removed, Labyrinth as the game has it and Lost Added.
            int curses = data.HexStringToInt(hex.Substring(13, newLayout ? 3 : 2)) % (newLayout ? 2187 : 243);
            for (int i = 0; i < 7; i++, curses /= 3)
                curseBoxes[i].SelectedIndex = curses % 3;
            // The 19 room bits fit in five hex digits, up to 7FFFF.
            int rooms = data.HexStringToInt(hex.Substring(newLayout ? 16 : 15, 5));
            for (int i = 0; i < 19; i++)
                checkedListBox2.SetItemChecked(i, (rooms >> i) % 2 == 1);
            textBox5.Text = code;
        }

        private static void SelectValue(ComboBox box, int value) // ChallengeData names no character above C and no goal above B: those stay on the first entry.
        {
            box.SelectedIndex = value < box.Items.Count ? value : 0;
        }

        private void button1_Click(object sender, EventArgs e) // Generate Code: writes name:author:description:items:hex:1.1 from the controls.
        {
            // Digits for 0 to 31, the range of both heart counters.
            const string base32 = "0123456789ABCDEFGHIJKLMNOPQRSTUV";
            int stats = 0, rooms = 0, curses = 0;
            // Each checked index i adds bit 1 << i, so the four stats fit one hex digit.
            foreach (int i in checkedListBox1.CheckedIndices)
                stats += 1 << i;
            foreach (int i in checkedListBox2.CheckedIndices)
                rooms += 1 << i;
            // Looping from the last curse down makes curse 0 the lowest base 3 digit, the order
            // SetInfoFromCode reads.
            for (int i = 6; i >= 0; i--)
                curses = curses * 3 + curseBoxes[i].SelectedIndex;
            // The hex positions are: 0 character, 1 stats, 2 and 3 hearts, 4 to 11 pocket items
            // and trinkets, 12 goal, 13 to 15 curses, and 16 to 20 rooms. That makes 21 digits,
            // the same positions DecodedName uses.
            string hex = comboBox1.SelectedIndex.ToString("X") + stats.ToString("X")
                + base32[(int)numericUpDown1.Value] + base32[(int)numericUpDown2.Value]
                + comboBox3.SelectedIndex.ToString("X2") + comboBox4.SelectedIndex.ToString("X2")
                + comboBox5.SelectedIndex.ToString("X2") + comboBox6.SelectedIndex.ToString("X2")
                + comboBox2.SelectedIndex.ToString("X") + curses.ToString("X3") + rooms.ToString("X5");
            textBox5.Text = Escape(textBox1.Text) + ":" + Escape(textBox2.Text) + ":" + Escape(textBox3.Text) + ":" + textBox4.Text + ":" + hex + ":1.1";
        }

        private static string Escape(string text) // The escapes that ReliteralizeString reads back, so the code holds exactly the text that was typed.
        {
            // Backslashes are doubled first; if this were done later, it would also double the
            // backslashes the other replacements add.
            return text.Replace("\\", "\\\\").Replace(":", "\\:").Replace("\r", "\\r").Replace("\n", "\\n").Replace("\t", "\\t");
        }
    }
}
