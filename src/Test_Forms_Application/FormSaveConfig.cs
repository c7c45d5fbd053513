/*
 * Lets the user open a text file of challenge codes, one per line, list them, view the selected
 * one's details, and add or remove codes in that file. Each load, add or remove reads the file
 * again into codeArray, skipping blank lines, and parses every line into a matching dataArray
 * entry of ChallengeData, so both arrays share indices with the list box. Adding appends a line
 * and removing rewrites the file without the selected line, each followed by that reload. Choosing
 * a list item fills the detail box and the code box, and a flag stops the code box's change
 * handler from overwriting those details.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Test_Forms_Application
{
	public class FormSaveConfig : Form
	{
		/// <summary>
		/// Non-blank lines of the open file, in file order; the list box items are these same
		/// string objects.
		/// </summary>
		string[] codeArray;
		/// <summary>
		/// One parsed entry per codeArray line at the same index, with repeated names numbered.
		/// </summary>
		ChallengeData[] dataArray;

		/// <summary>
		/// Set just before the selection handler writes the code box, so textBox1_TextChanged skips
		/// its reset of the details text once.
		/// </summary>
		bool IPurposefullyChangedTheTextPleaseDont = false;

		/// <summary>
		/// Form passed to the constructor, shown again when this form closes.
		/// </summary>
		Form lastForm;

		TextBox textBox2;
		Label label2;
		Button button3;
		TextBox textBox1;
		Button button1;
		ListBox listBox1;
		Label label1;
		Button button2;
		Button button4;
		OpenFileDialog openFileDialog1;
		ToolTip toolTip1;
		Label label3;
		System.ComponentModel.IContainer components;

		public FormSaveConfig(Form f)
        {
            InitializeComponent();
			lastForm = f;
        }

		/// <summary>
		/// Disposing the container also disposes toolTip1, which was created with it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
        /// <summary>
        /// The list and the add and remove buttons start disabled; updateCodeList enables them once
        /// a file has been read. The file dialog offers only .txt files.
        /// </summary>
        void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSaveConfig));
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.button3 = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(12, 277);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox2.Size = new System.Drawing.Size(747, 207);
            this.textBox2.TabIndex = 16;
            this.textBox2.TabStop = false;
            this.textBox2.Text = "Select a challenge from a file or enter a challenge code in order to view challen" +
                "ge information.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 493);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(85, 13);
            this.label2.TabIndex = 15;
            this.label2.Text = "Challenge Code:";
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(507, 488);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(252, 23);
            this.button3.TabIndex = 3;
            this.button3.Text = "Clear Code";
            this.toolTip1.SetToolTip(this.button3, "This will clear the text box.");
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(103, 490);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(398, 20);
            this.textBox1.TabIndex = 2;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(282, 4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(477, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "Load A Save File";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // listBox1
            // 
            this.listBox1.Enabled = false;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.HorizontalScrollbar = true;
            this.listBox1.Location = new System.Drawing.Point(12, 59);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(747, 212);
            this.listBox1.TabIndex = 1;
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(264, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "Please select a .txt save file that you would like to edit.";
            // 
            // button2
            // 
            this.button2.Enabled = false;
            this.button2.Location = new System.Drawing.Point(12, 516);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(376, 23);
            this.button2.TabIndex = 4;
            this.button2.Text = "Add Currently Entered Code to Save File";
            this.toolTip1.SetToolTip(this.button2, "This button will add the code in the above textbox to the currently opened file.");
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button4
            // 
            this.button4.Enabled = false;
            this.button4.Location = new System.Drawing.Point(394, 517);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(365, 23);
            this.button4.TabIndex = 5;
            this.button4.Text = "Remove Selected Code";
            this.toolTip1.SetToolTip(this.button4, "This will remove the highlighted code from the currently open file.");
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "txt files (*.txt)|*.txt";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 31);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(156, 13);
            this.label3.TabIndex = 20;
            this.label3.Text = "No save file has been selected.";
            // 
            // FormSaveConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(772, 549);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormSaveConfig";
            this.Text = "Modify Save File";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSaveConfig_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		/// <summary>
		/// Nothing happens if the dialog is cancelled. A read failure returns before the label and
		/// dataArray are updated, though codeArray may already have been partly refilled.
		/// </summary>
		void button1_Click(object sender, System.EventArgs e)
		{		
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				string path = openFileDialog1.FileName;
				string tempLine;
				int lineCount;
				
				if (path != null)
				{
					try
					{
						using StreamReader sr = new StreamReader(path);
						// The array grows by one slot per kept line, so its final length equals
						// the number of non-blank lines, and array indices can differ from file
						// line numbers.
						codeArray = new string[0];
						lineCount = 0;
						while (!sr.EndOfStream)
						{
							tempLine = sr.ReadLine();
							// Only exactly empty lines are skipped; a line of spaces is kept and
							// parsed as a name made of spaces.
							if (tempLine == "")
								continue;
							int i = lineCount + 1;
							Array.Resize<string>(ref codeArray, i);
							codeArray[lineCount] = tempLine;
							lineCount = i;
						}
						sr.Close();
					}
					catch (System.Exception f)
					{
						MessageBox.Show("Something went wrong while saving; maybe the path was invalid." +
						"\nHere's the stack trace:\n\n" + f.StackTrace + "\n\n" +
						"The program might still work, just close this box.",
						"Exception");
						return;
					}
					
					label3.Text = "Current File: " + openFileDialog1.FileName;
					
					// Entry i is parsed from line i of codeArray.
					dataArray = new ChallengeData[codeArray.Length];
					for (int i = 0; i < codeArray.Length; i++)
					{
						String items = "";
						String name = "";
						String hex = "";
						String desc = "";
						String author = "";
						String version = "";
						// delimCount counts the ':' characters seen so far and selects the field:
						// 0 name, 1 author, 2 description, 3 items, 4 hex, 5 version. Characters
						// after a sixth ':' are dropped.
						int delimCount = 0;
						int j = 0;
						if (codeArray[i].Length > 0)
						{
							// iterCounter2 stays one ahead of j, so it indexes the character after
							// the current one.
							int iterCounter2 = 1;
							do
							{
								char c = codeArray[i][j];
								if (c == ':')
								{
									delimCount++;
								}
								else if (delimCount == 0)
								{
									if (c == '\\')
									{
										// A backslash keeps itself and the next character in the
										// field and skips past that character, so an escaped ':'
										// does not count as a separator. For example, a\:b:c gives
										// name a\:b and author c. At the end of a line, only the
										// backslash is kept.
										name = name + '\\' + (iterCounter2 < codeArray[i].Length ? codeArray[i][iterCounter2].ToString() : "");
										j++;
										iterCounter2++;
									}
									else
									{
										name = name + c;
									}
								}
								else if (delimCount == 1)
								{
									if (c == '\\')
									{
										author = author + '\\' + (iterCounter2 < codeArray[i].Length ? codeArray[i][iterCounter2].ToString() : "");
										j++;
										iterCounter2++;
									}
									else
									{
										author = author + c;
									}
								}
								else if (delimCount == 2)
								{
									if (c == '\\')
									{
										desc = desc + '\\' + (iterCounter2 < codeArray[i].Length ? codeArray[i][iterCounter2].ToString() : "");
										j++;
										iterCounter2++;
									}
									else
									{
										desc = desc + c;
									}
								}
								else if (delimCount == 3)
								{
									if (c == '\\')
									{
										items = items + '\\' + (iterCounter2 < codeArray[i].Length ? codeArray[i][iterCounter2].ToString() : "");
										j++;
										iterCounter2++;
									}
									else
									{
										items = items + c;
									}
								}
								else if (delimCount == 4)
								{
									if (c == '\\')
									{
										hex = hex + '\\' + (iterCounter2 < codeArray[i].Length ? codeArray[i][iterCounter2].ToString() : "");
										j++;
										iterCounter2++;
									}
									else
									{
										hex = hex + c;
									}
								}
								else if (delimCount == 5)
								{
									if (c == '\\')
									{
										version = version + '\\' + (iterCounter2 < codeArray[i].Length ? codeArray[i][iterCounter2].ToString() : "");
										j++;
										iterCounter2++;
									}
									else
									{
										version = version + c;
									}
								}
								j++;
								iterCounter2++;
							} while (j < codeArray[i].Length);
						}
						// The version goes to the constructor; the other fields are fed in
						// afterwards, in the order below.
						dataArray[i] = new ChallengeData(version);
						String dataName = name;
						// Renames repeats: the candidate is checked against the name of every
						// earlier entry, and the scan restarts from 0 after each rename (y = -1,
						// then y++). With three lines named Foo, the third becomes Foo (1),
						// clashes with the second, and ends as Foo (2).
						int nameCounter = 0;
						int y = 0;
						if (i > 0)
						{
							do
							{
								if (dataArray[y].name == dataName)
								{
									nameCounter++;
									dataName = name + " (" + nameCounter + ")";
									y = -1;
								}
								y++;
							} while (y < i);
						}
						dataArray[i].inputName(dataName);
						dataArray[i].inputAuthor(author);
						dataArray[i].inputDesc(desc);
						dataArray[i].inputItems(items);
						dataArray[i].inputHex(hex);
					}
					updateCodeList();
				}
				else
				{
					MessageBox.Show("Error: the filename was null for some reason.", "Load Error");
				}
			}	
		}
		
		/// <summary>
		/// Refills the list from codeArray and selects the first entry, which runs
		/// listBox1_SelectedIndexChanged and shows that entry's details. Clearing textBox1 first
		/// runs textBox1_TextChanged, which resets the details prompt.
		/// </summary>
		void updateCodeList()
		{
			button2.Enabled = true;
			listBox1.Items.Clear();
			textBox1.Text = "";
			if (dataArray.Length != 0)
			{
				listBox1.Enabled = true;
				for (int i = 0; i < dataArray.Length; i++)
				{
					// The parse fills every slot, so list index i matches codeArray and dataArray
					// index i; button4_Click relies on this.
					if (dataArray[i] != null)
						listBox1.Items.Add(codeArray[i]);
				}
				// Setting the selection raises the selection handler.
				listBox1.SelectedIndex = 0;
				button4.Enabled = true;
			}
			else
			{
				listBox1.Enabled = false;
			}
		}
		
		/// <summary>
		/// Brings back lastForm whenever this window closes, whatever the close reason.
		/// </summary>
		void FormSaveConfig_FormClosing(object sender, FormClosingEventArgs e)
		{
			lastForm.Show();
		}
		
		/// <summary>
		/// Finds the entry behind the selected item by a linear search over codeArray.
		/// </summary>
		void listBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (listBox1.SelectedItem == null)
				return;
			int i = 0;
            if (i < dataArray.Length)
			{
				// The (object) cast makes this a reference comparison, so it finds the exact
				// string object added to the list, not merely an equal string.
				while ((object)codeArray[i] != this.listBox1.SelectedItem)
				{
					i++;
                    if (!(i < dataArray.Length))
					{
						MessageBox.Show("The data for this challenge name could not be found.", "Error");
						return;
					}
				}
				ChallengeData j = dataArray[i];
				// An entry that failed validation shows only the failure notice, and the code box
				// is left unchanged.
				if(!j.isValid)
				{
					this.textBox2.Text = "The code that you entered failed to validate. Please ensure that the entire challenge code was pasted, and that there is nothing else inside the textbox other than the code.";
				}
				else
				{
					// The detail strings are joined in this order exactly as ChallengeData returns
					// them.
					this.textBox2.Text = j.formattedName + j.author + j.desc + j.character + j.goal +
						j.listOfItems + j.affectedStats + j.hearts + j.pocketItems + j.trinkets +
						j.curses + j.cursesRemoved + j.rooms + j.versionText;
					// Raising the flag keeps textBox1_TextChanged from replacing the details just
					// written. It is lowered again afterwards in case the text was unchanged and
					// no change event fired.
					IPurposefullyChangedTheTextPleaseDont = true;
					this.textBox1.Text = codeArray[i];
					IPurposefullyChangedTheTextPleaseDont = false;
				}
			}
			else
			{
				MessageBox.Show("The data for this challenge name could not be found.", "Error");
			}
		}
		
		/// <summary>
		/// Runs on every change to the code box, including changes made by code. A pending flag is
		/// consumed instead of changing the details.
		/// </summary>
		void textBox1_TextChanged(object sender, EventArgs e)
		{
			if (IPurposefullyChangedTheTextPleaseDont == true)
			{
				IPurposefullyChangedTheTextPleaseDont = false;
			}
			else if (textBox1.Text == "")
			{
				textBox2.Text = "Select a challenge from a file or enter a challenge code in order to view challenge information.";
			}
			else
			{
				textBox2.Text = "Click \"Validate Code\" in order to display the challenge's information.";
			}
		}
		/// <summary>
		/// Clearing textBox1 also triggers textBox1_TextChanged, which writes the same prompt.
		/// </summary>
		void button3_Click(object sender, EventArgs e)
		{
			this.textBox2.Text = "Select a challenge from a file or enter a challenge code in order to view challenge information.";
			this.textBox1.Text = "";
		}
		
		/// <summary>
		/// Parses the typed code the same way as a file line and warns if validation produced
		/// errors. It then appends the code to the open file, reloads the file and selects the new
		/// last entry.
		/// </summary>
		void button2_Click(object sender, EventArgs e)
		{
			if (textBox1.Text == "")
			{
				MessageBox.Show("Please enter a code in the text box at the bottom of this window if you would like to add a code.", "Error");
				return;
			}
			String items = "";
            String name = "";
            String hex = "";
            String desc = "";
			String author = "";
			String version = "";
			int delimCount = 0;
            int j = 0;
			if (textBox1.Text.Length > 0)
			{
				int iterCounter2 = 1;
				do
				{
					char c = textBox1.Text[j];
					if (c == ':')
					{
						delimCount++;
					}
					else if (delimCount == 0)
					{
						if (c == '\\')
						{
							name = name + '\\' + (iterCounter2 < textBox1.Text.Length ? textBox1.Text[iterCounter2].ToString() : "");
							j++;
							iterCounter2++;
						}
						else
						{
							name = name + c;
						}
					}
					else if (delimCount == 1)
					{
						if (c == '\\')
						{
							author = author + '\\' + (iterCounter2 < textBox1.Text.Length ? textBox1.Text[iterCounter2].ToString() : "");
							j++;
							iterCounter2++;
						}
						else
						{
							author = author + c;
						}
					}
					else if (delimCount == 2)
					{
						if (c == '\\')
						{
							desc = desc + '\\' + (iterCounter2 < textBox1.Text.Length ? textBox1.Text[iterCounter2].ToString() : "");
							j++;
							iterCounter2++;
						}
						else
						{
							desc = desc + c;
						}
					}
					else if (delimCount == 3)
					{
						if (c == '\\')
						{
							items = items + '\\' + (iterCounter2 < textBox1.Text.Length ? textBox1.Text[iterCounter2].ToString() : "");
							j++;
							iterCounter2++;
						}
						else
						{
							items = items + c;
						}
					}
					else if (delimCount == 4)
					{
						if (c == '\\')
						{
							hex = hex + '\\' + (iterCounter2 < textBox1.Text.Length ? textBox1.Text[iterCounter2].ToString() : "");
							j++;
							iterCounter2++;
						}
						else
						{
							hex = hex + c;
						}
					}
					else if (delimCount == 5)
					{
						if (c == '\\')
						{
							version = version + '\\' + (iterCounter2 < textBox1.Text.Length ? textBox1.Text[iterCounter2].ToString() : "");
							j++;
							iterCounter2++;
						}
						else
						{
							version = version + c;
						}
					}
					j++;
					iterCounter2++;
				} while (j < textBox1.Text.Length);
			}
			ChallengeData data = new ChallengeData(version);
			data.inputName(name);
			data.inputAuthor(author);
			data.inputDesc(desc);
			data.inputItems(items);
			data.inputHex(hex);
			// The Yes/No box appears only when the items or character text equals the error
			// marker, because && binds tighter than || and || short-circuits.
			if (!(data.listOfItems == "Error\r\n\r\n") && !(data.character == "Error\r\n\r\n") || MessageBox.Show("This challenge code did not pass validation and has errors. Are you sure you still want to add the code?", "Warning", MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				try
				{
					using StreamWriter sw = new StreamWriter(openFileDialog1.FileName, true);
					// The writer opens in append mode, so the code becomes the last line of the
					// file the dialog last picked.
					sw.WriteLine(textBox1.Text);
					sw.Close();
				}
				catch (System.Exception g)
				{
					MessageBox.Show("Something went wrong while saving; maybe the path was invalid." +
						"\nHere's the stack trace:\n\n" + g.StackTrace + "\n\n" +
						"The program might still work, just close this box.",
						"Exception");
					return;
				}
				string tempLine;
				try
				{
					using StreamReader sr = new StreamReader(openFileDialog1.FileName);
					codeArray = new string[0];
					int lineCount = 0;
					while (!sr.EndOfStream)
					{
						tempLine = sr.ReadLine();
						if (tempLine == "")
							continue;
						int i = lineCount + 1;
						Array.Resize<string>(ref codeArray, i);
						codeArray[lineCount] = tempLine;
						lineCount = i;
					}
					sr.Close();
				}
				catch (System.Exception g)
				{
					MessageBox.Show("Something went wrong while reading; maybe the path was invalid." +
					"\nHere's the stack trace:\n\n" + g.StackTrace + "\n\n" +
					"The program might still work, just close this box.",
					"Exception");
					return;
				}

				// Rebuilds both arrays from the file just written, using the same steps as
				// loading.
				dataArray = new ChallengeData[codeArray.Length];
				int i2 = 0;
				while (i2 < codeArray.Length)
				{
					// These locals were declared before the loop, so each must be reset per line,
					// or fields from the previous line would carry over.
					name = "";
					hex = "";
					desc = "";
					items = "";
					author = "";
					version = "";
					delimCount = 0;
					j = 0;
					if (codeArray[i2].Length > 0)
					{
						int x = 1;
						do
						{
							char c = codeArray[i2][j];
							if (c == ':')
							{
								delimCount++;
							}
							else if (delimCount == 0)
							{
								if (c == '\\')
								{
									name = name + '\\' + (x < codeArray[i2].Length ? codeArray[i2][x].ToString() : "");
									j++;
									x++;
								}
								else
								{
									name = name + c;
								}
							}
							else if (delimCount == 1)
							{
								if (c == '\\')
								{
									author = author + '\\' + (x < codeArray[i2].Length ? codeArray[i2][x].ToString() : "");
									j++;
									x++;
								}
								else
								{
									author = author + c;
								}
							}
							else if (delimCount == 2)
							{
								if (c == '\\')
								{
									desc = desc + '\\' + (x < codeArray[i2].Length ? codeArray[i2][x].ToString() : "");
									j++;
									x++;
								}
								else
								{
									desc = desc + c;
								}
							}
							else if (delimCount == 3)
							{
								if (c == '\\')
								{
									items = items + '\\' + (x < codeArray[i2].Length ? codeArray[i2][x].ToString() : "");
									j++;
									x++;
								}
								else
								{
									items = items + c;
								}
							}
							else if (delimCount == 4)
							{
								if (c == '\\')
								{
									hex = hex + '\\' + (x < codeArray[i2].Length ? codeArray[i2][x].ToString() : "");
									j++;
									x++;
								}
								else
								{
									hex = hex + c;
								}
							}
							else if (delimCount == 5)
							{
								if (c == '\\')
								{
									version = version + '\\' + (x < codeArray[i2].Length ? codeArray[i2][x].ToString() : "");
									j++;
									x++;
								}
								else
								{
									version = version + c;
								}
							}
							j++;
							x++;
						} while (j < codeArray[i2].Length);
					}
					dataArray[i2] = new ChallengeData(version);
					String dataName = name;
					int nameCounter = 0;
					int k = 0;
					if (i2 > 0)
					{
						do
						{
							if (dataArray[k].name == dataName)
							{
								// Same renaming rule as in loading: for example, a second Foo
								// becomes Foo (1).
								nameCounter++;
								dataName = name + " (" + nameCounter + ")";
								k = -1;
							}
							k++;
						} while (k < i2);
					}
					dataArray[i2].inputName(dataName);
					dataArray[i2].inputAuthor(author);
					dataArray[i2].inputDesc(desc);
					dataArray[i2].inputItems(items);
					dataArray[i2].inputHex(hex);
					i2++;
				}
				updateCodeList();
				// The appended line is the last non-blank line, so the last list item is the new
				// code, and selecting it shows that code's details.
				listBox1.SelectedIndex = listBox1.Items.Count - 1;
			}
		}
		
		/// <summary>
		/// Removes the selected line by rewriting the whole file without it, then reloads.
		/// </summary>
		void button4_Click(object sender, EventArgs e)
		{
			if (listBox1.SelectedIndex == -1)
			{
				MessageBox.Show("Please select a challenge code.", "Error");
				return;
			}
			if (MessageBox.Show("Are you sure that you would like to delete this code?", "Confirmation", MessageBoxButtons.YesNo) != DialogResult.Yes)
				return;
			try
			{
				using StreamWriter sw = new StreamWriter(openFileDialog1.FileName, false);
				// SelectedIndex equals the codeArray index (see updateCodeList). Blank lines of
				// the file are not written back, since codeArray never held them.
				for (int i = 0; i < this.codeArray.Length; i = i + 1)
				{
					if (i != listBox1.SelectedIndex)
					{
						sw.WriteLine(this.codeArray[i]);
					}
				}
				sw.Close();
			}
			catch (System.Exception g)
			{
				MessageBox.Show("Something went wrong while saving; maybe the path was invalid." +
				"\nHere's the stack trace:\n\n" + g.StackTrace + "\n\n" +
				"The program might still work, just close this box.",
				"Exception");
				return;
			}
			string tempLine;
			try
			{
				using StreamReader sr = new StreamReader(openFileDialog1.FileName);
				codeArray = new string[0];
				int lineCount = 0;
				while (!sr.EndOfStream)
				{
					tempLine = sr.ReadLine();
					if (tempLine == "")
						continue;
					int j = lineCount + 1;
					Array.Resize<string>(ref codeArray, j);
					codeArray[lineCount] = tempLine;
					lineCount = j;
				}
				sr.Close();
			}
			catch (System.Exception g)
			{
				MessageBox.Show("Something went wrong while reading; maybe the path was invalid." +
				"\nHere's the stack trace:\n\n" + g.StackTrace + "\n\n" +
				"The program might still work, just close this box.",
				"Exception");
				return;
			}
			// Same parse and renaming as in button1_Click. Afterwards the first entry is selected,
			// or the list is disabled when the file is now empty.
			dataArray = new ChallengeData[codeArray.Length];
			for (int i = 0; i < codeArray.Length; i++)
			{
				String items = "";
				String name = "";
				String hex = "";
				String desc = "";
				String author = "";
				String version = "";
				int delimCount = 0;
				int k = 0;
				if (codeArray[i].Length > 0)
				{
					int iterCounter2 = 1;
					do
					{
						char c = codeArray[i][k];
						if (c == ':')
						{
							delimCount++;
						}
						else if (delimCount == 0)
						{
							if (c == '\\')
							{
								name = name + '\\' + (iterCounter2 < codeArray[i].Length ? codeArray[i][iterCounter2].ToString() : "");
								k++;
								iterCounter2++;
							}
							else
							{
								name = name + c;
							}
						}
						else if (delimCount == 1)
						{
							if (c == '\\')
							{
								author = author + '\\' + (iterCounter2 < codeArray[i].Length ? codeArray[i][iterCounter2].ToString() : "");
								k++;
								iterCounter2++;
							}
							else
							{
								author = author + c;
							}
						}
						else if (delimCount == 2)
						{
							if (c == '\\')
							{
								desc = desc + '\\' + (iterCounter2 < codeArray[i].Length ? codeArray[i][iterCounter2].ToString() : "");
								k++;
								iterCounter2++;
							}
							else
							{
								desc = desc + c;
							}
						}
						else if (delimCount == 3)
						{
							if (c == '\\')
							{
								items = items + '\\' + (iterCounter2 < codeArray[i].Length ? codeArray[i][iterCounter2].ToString() : "");
								k++;
								iterCounter2++;
							}
							else
							{
								items = items + c;
							}
						}
						else if (delimCount == 4)
						{
							if (c == '\\')
							{
								hex = hex + '\\' + (iterCounter2 < codeArray[i].Length ? codeArray[i][iterCounter2].ToString() : "");
								k++;
								iterCounter2++;
							}
							else
							{
								hex = hex + c;
							}
						}
						else if (delimCount == 5)
						{
							if (c == '\\')
							{
								version = version + '\\' + (iterCounter2 < codeArray[i].Length ? codeArray[i][iterCounter2].ToString() : "");
								k++;
								iterCounter2++;
							}
							else
							{
								version = version + c;
							}
						}
						k++;
						iterCounter2++;
					} while (k < codeArray[i].Length);
				}
				this.dataArray[i] = new ChallengeData(version);
				string dataName = name;
				int nameCounter = 0;
				int y = 0;
				if (i > 0)
				{
					do
					{
						if (this.dataArray[y].name == dataName)
						{
							nameCounter++;
							dataName = name + " (" + nameCounter + ")";
							y = -1;
						}
						y++;
					} while (y < i);
				}
				this.dataArray[i].inputName(dataName);
				this.dataArray[i].inputAuthor(author);
				this.dataArray[i].inputDesc(desc);
				this.dataArray[i].inputItems(items);
				this.dataArray[i].inputHex(hex);
			}
			this.updateCodeList();
		}
	}
}
