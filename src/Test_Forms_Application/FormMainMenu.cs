/*
 * A main menu whose three buttons each open another form and then hide the menu, passing the menu
 * in so that form can show it again.
 */
using System;
using System.Windows.Forms;

namespace Test_Forms_Application
{
	public class FormMainMenu : Form
	{
		Button button1;
		Button button2;
		Button button3;

		public FormMainMenu()
		{
			InitializeComponent();
		}

		void InitializeComponent()
		{
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(12, 12);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(260, 30);
			this.button1.TabIndex = 0;
			this.button1.Text = "Create A Challenge";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(12, 48);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(260, 30);
			this.button2.TabIndex = 1;
			this.button2.Text = "Edit A Challenge";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(12, 84);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(260, 30);
			this.button3.TabIndex = 2;
			this.button3.Text = "Modify Save File";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// FormMainMenu
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 126);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.Name = "FormMainMenu";
			this.Text = "The Binding of Isaac Challenge Creator";
			this.ResumeLayout(false);
		}

		void button1_Click(object sender, EventArgs e)
		{
			new Form1(this).Show();
			this.Hide();
		}

		void button2_Click(object sender, EventArgs e)
		{
			new FormEditCode(this).Show();
			this.Hide();
		}

		void button3_Click(object sender, EventArgs e)
		{
			new FormSaveConfig(this).Show();
			this.Hide();
		}
	}
}
