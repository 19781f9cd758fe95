/*
 * Keeps the caption texts in static fields that Form1 reads each time it redraws its labels, so a
 * change shows on the next timer tick. The constructor fills the text boxes from the statics and
 * the OK handler copies them back, while Cancel changes nothing. Any text is accepted, including
 * an empty one.
 */
using System;
using System.Windows.Forms;

namespace PokerParty
{
	/// <summary>
	/// Edits the captions that the schedule's columns and the main window show.
	/// </summary>
	public class EditHeaders : System.Windows.Forms.Form
	{
		/// <summary>
		/// Blinds, Ante and Limits head their label blocks in the main window, and SmallBlind,
		/// BigBlind, Limit1 and Limit2 prefix each amount there.
		/// </summary>
		public static string Blinds = "Blinds:";
		public static string Ante = "Ante";
		public static string SmallBlind = "Small Blind";
		public static string BigBlind = "Big Blind";
		public static string Limits = "Limits:";
		public static string Limit1 = "Before Turn";
		public static string Limit2 = "After Turn";
		public static string Limit3 = "";

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxBlinds;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxAnte;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxSmallBlind;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBoxBigBlind;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox textBoxLimits;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox textBoxLimit1;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox textBoxLimit2;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox textBoxLimit3;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;

		public EditHeaders()
		{
			InitializeComponent();

			textBoxBlinds.Text = Blinds;
			textBoxAnte.Text = Ante;
			textBoxSmallBlind.Text = SmallBlind;
			textBoxBigBlind.Text = BigBlind;
			textBoxLimits.Text = Limits;
			textBoxLimit1.Text = Limit1;
			textBoxLimit2.Text = Limit2;
			textBoxLimit3.Text = Limit3;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxBlinds = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxAnte = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxSmallBlind = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textBoxBigBlind = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.textBoxLimits = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.textBoxLimit1 = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.textBoxLimit2 = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.textBoxLimit3 = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 20);
			this.label1.Text = "Blinds:";
			// 
			// textBoxBlinds
			// 
			this.textBoxBlinds.Location = new System.Drawing.Point(96, 12);
			this.textBoxBlinds.Name = "textBoxBlinds";
			this.textBoxBlinds.Size = new System.Drawing.Size(180, 20);
			this.textBoxBlinds.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 43);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 20);
			this.label2.Text = "Ante:";
			// 
			// textBoxAnte
			// 
			this.textBoxAnte.Location = new System.Drawing.Point(96, 40);
			this.textBoxAnte.Name = "textBoxAnte";
			this.textBoxAnte.Size = new System.Drawing.Size(180, 20);
			this.textBoxAnte.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 71);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 20);
			this.label3.Text = "Small Blind:";
			// 
			// textBoxSmallBlind
			// 
			this.textBoxSmallBlind.Location = new System.Drawing.Point(96, 68);
			this.textBoxSmallBlind.Name = "textBoxSmallBlind";
			this.textBoxSmallBlind.Size = new System.Drawing.Size(180, 20);
			this.textBoxSmallBlind.TabIndex = 2;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 99);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(80, 20);
			this.label4.Text = "Big Blind:";
			// 
			// textBoxBigBlind
			// 
			this.textBoxBigBlind.Location = new System.Drawing.Point(96, 96);
			this.textBoxBigBlind.Name = "textBoxBigBlind";
			this.textBoxBigBlind.Size = new System.Drawing.Size(180, 20);
			this.textBoxBigBlind.TabIndex = 3;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 127);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(80, 20);
			this.label5.Text = "Limits:";
			// 
			// textBoxLimits
			// 
			this.textBoxLimits.Location = new System.Drawing.Point(96, 124);
			this.textBoxLimits.Name = "textBoxLimits";
			this.textBoxLimits.Size = new System.Drawing.Size(180, 20);
			this.textBoxLimits.TabIndex = 4;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 155);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(80, 20);
			this.label6.Text = "Limit 1:";
			// 
			// textBoxLimit1
			// 
			this.textBoxLimit1.Location = new System.Drawing.Point(96, 152);
			this.textBoxLimit1.Name = "textBoxLimit1";
			this.textBoxLimit1.Size = new System.Drawing.Size(180, 20);
			this.textBoxLimit1.TabIndex = 5;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 183);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(80, 20);
			this.label7.Text = "Limit 2:";
			// 
			// textBoxLimit2
			// 
			this.textBoxLimit2.Location = new System.Drawing.Point(96, 180);
			this.textBoxLimit2.Name = "textBoxLimit2";
			this.textBoxLimit2.Size = new System.Drawing.Size(180, 20);
			this.textBoxLimit2.TabIndex = 6;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 211);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(80, 20);
			this.label8.Text = "Limit 3:";
			// 
			// textBoxLimit3
			// 
			this.textBoxLimit3.Location = new System.Drawing.Point(96, 208);
			this.textBoxLimit3.Name = "textBoxLimit3";
			this.textBoxLimit3.Size = new System.Drawing.Size(180, 20);
			this.textBoxLimit3.TabIndex = 7;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(120, 240);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 8;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(201, 240);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 9;
			this.buttonCancel.Text = "Cancel";
			// 
			// EditHeaders
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(288, 276);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																	this.label1,
																	this.textBoxBlinds,
																	this.label2,
																	this.textBoxAnte,
																	this.label3,
																	this.textBoxSmallBlind,
																	this.label4,
																	this.textBoxBigBlind,
																	this.label5,
																	this.textBoxLimits,
																	this.label6,
																	this.textBoxLimit1,
																	this.label7,
																	this.textBoxLimit2,
																	this.label8,
																	this.textBoxLimit3,
																	this.buttonOK,
																	this.buttonCancel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "EditHeaders";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit Headers";
			this.ResumeLayout(false);

		}
		#endregion

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			Blinds = textBoxBlinds.Text;
			Ante = textBoxAnte.Text;
			SmallBlind = textBoxSmallBlind.Text;
			BigBlind = textBoxBigBlind.Text;
			Limits = textBoxLimits.Text;
			Limit1 = textBoxLimit1.Text;
			Limit2 = textBoxLimit2.Text;
			Limit3 = textBoxLimit3.Text;
			// The dialog closes with OK only after every caption has been stored, so a caller that
			// checks the result sees all eight new values.
			this.DialogResult = DialogResult.OK;
		}
	}
}
