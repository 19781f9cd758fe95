/*
 * Holds the settings for a new schedule in static fields that outlive each dialog. Because they
 * are static, the next Create dialog opens with the last accepted values, and
 * Configure.CreateSchedule reads them without needing an instance. The constructor copies the
 * statics into the controls. Only the OK handler copies the controls back, so Cancel, whose button
 * sets DialogResult.Cancel, leaves every setting as it was. The percent setting is kept as a
 * fraction but edited as a whole percent.
 */
using System;
using System.Windows.Forms;

namespace PokerParty
{
	/// <summary>
	/// The settings from which Configure.CreateSchedule builds a new schedule.
	/// </summary>
	public class Create : System.Windows.Forms.Form
	{
		/// <summary>
		/// The member order must match the order of the combo box items, because the constructor
		/// and the OK handler convert between the two with plain int casts: No Limit is 0, Minimum
		/// Bet/Raise 1, Limit 2.
		/// </summary>
		public enum LimitType
		{
			NoLimit,
			Minimum,
			Limit
		}

		public static float InitialSmallBlind = 5F;
		public static int Players = 10;
		public static float Stake = 100F;
		public static int RoundsBetweenBreaks = 4;
		// Durations are DateTimes whose time of day is the length.
		public static DateTime RoundDuration = DateTime.Parse("00:20:00");
		public static DateTime BreakDuration = DateTime.Parse("00:10:00");
		public static bool PregameBreak = false;
		public static LimitType Limits = LimitType.NoLimit;
		public static bool UseDollarIncrement = false;
		public static float DollarIncrement = 5F;
		// A fraction: 0.5 raises the small blind by 50% a round.
		public static float PercentIncrement = 0.5F;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown numericUpDownSmallBlind;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown numericUpDownPlayers;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown numericUpDownStake;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.NumericUpDown numericUpDownRounds;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.DateTimePicker dateTimePickerRound;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.DateTimePicker dateTimePickerBreak;
		private System.Windows.Forms.CheckBox checkBoxPregame;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox comboBoxLimits;
		private System.Windows.Forms.CheckBox checkBoxDollar;
		private System.Windows.Forms.NumericUpDown numericUpDownDollar;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.NumericUpDown numericUpDownPercent;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;

		public Create()
		{
			InitializeComponent();

			// A NumericUpDown throws if given a value outside its Minimum (0 by default) and
			// Maximum, so a static set below zero or above the maximums set in InitializeComponent
			// fails here.
			numericUpDownSmallBlind.Value = (decimal)InitialSmallBlind;
			numericUpDownPlayers.Value = Players;
			numericUpDownStake.Value = (decimal)Stake;
			numericUpDownRounds.Value = RoundsBetweenBreaks;
			dateTimePickerRound.Value = RoundDuration;
			dateTimePickerBreak.Value = BreakDuration;
			checkBoxPregame.Checked = PregameBreak;
			comboBoxLimits.SelectedIndex = (int)Limits;
			checkBoxDollar.Checked = UseDollarIncrement;
			numericUpDownDollar.Value = (decimal)DollarIncrement;
			// Shown as a whole percent, so 0.5 appears as 50.
			numericUpDownPercent.Value = (decimal)(PercentIncrement * 100);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.numericUpDownSmallBlind = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.numericUpDownPlayers = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.numericUpDownStake = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.numericUpDownRounds = new System.Windows.Forms.NumericUpDown();
			this.label5 = new System.Windows.Forms.Label();
			this.dateTimePickerRound = new System.Windows.Forms.DateTimePicker();
			this.label6 = new System.Windows.Forms.Label();
			this.dateTimePickerBreak = new System.Windows.Forms.DateTimePicker();
			this.checkBoxPregame = new System.Windows.Forms.CheckBox();
			this.label7 = new System.Windows.Forms.Label();
			this.comboBoxLimits = new System.Windows.Forms.ComboBox();
			this.checkBoxDollar = new System.Windows.Forms.CheckBox();
			this.numericUpDownDollar = new System.Windows.Forms.NumericUpDown();
			this.label8 = new System.Windows.Forms.Label();
			this.numericUpDownPercent = new System.Windows.Forms.NumericUpDown();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(130, 20);
			this.label1.Text = "Initial Small Blind:";
			// 
			// numericUpDownSmallBlind
			// 
			this.numericUpDownSmallBlind.DecimalPlaces = 2;
			this.numericUpDownSmallBlind.Location = new System.Drawing.Point(144, 12);
			this.numericUpDownSmallBlind.Maximum = new decimal(1000000);
			this.numericUpDownSmallBlind.Name = "numericUpDownSmallBlind";
			this.numericUpDownSmallBlind.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 43);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(130, 20);
			this.label2.Text = "Players:";
			// 
			// numericUpDownPlayers
			// 
			this.numericUpDownPlayers.Location = new System.Drawing.Point(144, 40);
			this.numericUpDownPlayers.Maximum = new decimal(10000);
			this.numericUpDownPlayers.Name = "numericUpDownPlayers";
			this.numericUpDownPlayers.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 71);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(130, 20);
			this.label3.Text = "Stake:";
			// 
			// numericUpDownStake
			// 
			this.numericUpDownStake.DecimalPlaces = 2;
			this.numericUpDownStake.Location = new System.Drawing.Point(144, 68);
			this.numericUpDownStake.Maximum = new decimal(1000000);
			this.numericUpDownStake.Name = "numericUpDownStake";
			this.numericUpDownStake.TabIndex = 2;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 99);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(130, 20);
			this.label4.Text = "Rounds between Breaks:";
			// 
			// numericUpDownRounds
			// 
			this.numericUpDownRounds.Location = new System.Drawing.Point(144, 96);
			this.numericUpDownRounds.Maximum = new decimal(1000);
			this.numericUpDownRounds.Name = "numericUpDownRounds";
			this.numericUpDownRounds.TabIndex = 3;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 127);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(130, 20);
			this.label5.Text = "Round Duration:";
			// 
			// dateTimePickerRound
			// 
			this.dateTimePickerRound.CustomFormat = "HH:mm:ss";
			this.dateTimePickerRound.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerRound.Location = new System.Drawing.Point(144, 124);
			this.dateTimePickerRound.Name = "dateTimePickerRound";
			this.dateTimePickerRound.ShowUpDown = true;
			this.dateTimePickerRound.Size = new System.Drawing.Size(120, 20);
			this.dateTimePickerRound.TabIndex = 4;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 155);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(130, 20);
			this.label6.Text = "Break Duration:";
			// 
			// dateTimePickerBreak
			// 
			this.dateTimePickerBreak.CustomFormat = "HH:mm:ss";
			this.dateTimePickerBreak.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerBreak.Location = new System.Drawing.Point(144, 152);
			this.dateTimePickerBreak.Name = "dateTimePickerBreak";
			this.dateTimePickerBreak.ShowUpDown = true;
			this.dateTimePickerBreak.Size = new System.Drawing.Size(120, 20);
			this.dateTimePickerBreak.TabIndex = 5;
			// 
			// checkBoxPregame
			// 
			this.checkBoxPregame.Location = new System.Drawing.Point(144, 180);
			this.checkBoxPregame.Name = "checkBoxPregame";
			this.checkBoxPregame.Size = new System.Drawing.Size(120, 20);
			this.checkBoxPregame.TabIndex = 6;
			this.checkBoxPregame.Text = "Pre-game Break";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 211);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(130, 20);
			this.label7.Text = "Limits:";
			// 
			// comboBoxLimits
			// 
			this.comboBoxLimits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxLimits.Items.AddRange(new object[] {
																"No Limit",
																"Minimum Bet/Raise",
																"Limit"});
			this.comboBoxLimits.Location = new System.Drawing.Point(144, 208);
			this.comboBoxLimits.Name = "comboBoxLimits";
			this.comboBoxLimits.Size = new System.Drawing.Size(120, 21);
			this.comboBoxLimits.TabIndex = 7;
			// 
			// checkBoxDollar
			// 
			this.checkBoxDollar.Location = new System.Drawing.Point(8, 236);
			this.checkBoxDollar.Name = "checkBoxDollar";
			this.checkBoxDollar.Size = new System.Drawing.Size(130, 20);
			this.checkBoxDollar.TabIndex = 8;
			this.checkBoxDollar.Text = "Dollar Increment:";
			// 
			// numericUpDownDollar
			// 
			this.numericUpDownDollar.DecimalPlaces = 2;
			this.numericUpDownDollar.Location = new System.Drawing.Point(144, 236);
			this.numericUpDownDollar.Maximum = new decimal(1000000);
			this.numericUpDownDollar.Name = "numericUpDownDollar";
			this.numericUpDownDollar.TabIndex = 9;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 267);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(130, 20);
			this.label8.Text = "Percent Increment (%):";
			// 
			// numericUpDownPercent
			// 
			this.numericUpDownPercent.Location = new System.Drawing.Point(144, 264);
			this.numericUpDownPercent.Maximum = new decimal(1000);
			this.numericUpDownPercent.Name = "numericUpDownPercent";
			this.numericUpDownPercent.TabIndex = 10;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(108, 300);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 11;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(189, 300);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 12;
			this.buttonCancel.Text = "Cancel";
			// 
			// Create
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(276, 334);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.label1,
																		  this.numericUpDownSmallBlind,
																		  this.label2,
																		  this.numericUpDownPlayers,
																		  this.label3,
																		  this.numericUpDownStake,
																		  this.label4,
																		  this.numericUpDownRounds,
																		  this.label5,
																		  this.dateTimePickerRound,
																		  this.label6,
																		  this.dateTimePickerBreak,
																		  this.checkBoxPregame,
																		  this.label7,
																		  this.comboBoxLimits,
																		  this.checkBoxDollar,
																		  this.numericUpDownDollar,
																		  this.label8,
																		  this.numericUpDownPercent,
																		  this.buttonOK,
																		  this.buttonCancel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "Create";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Create new Schedule";
			this.ResumeLayout(false);

		}
		#endregion

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			InitialSmallBlind = (float)numericUpDownSmallBlind.Value;
			Players = (int)numericUpDownPlayers.Value;
			Stake = (float)numericUpDownStake.Value;
			RoundsBetweenBreaks = (int)numericUpDownRounds.Value;
			RoundDuration = dateTimePickerRound.Value;
			BreakDuration = dateTimePickerBreak.Value;
			PregameBreak = checkBoxPregame.Checked;
			Limits = (LimitType)comboBoxLimits.SelectedIndex;
			UseDollarIncrement = checkBoxDollar.Checked;
			DollarIncrement = (float)numericUpDownDollar.Value;
			PercentIncrement = (float)numericUpDownPercent.Value / 100;
			// Setting DialogResult closes the modal dialog and tells the caller that the new
			// values were stored.
			this.DialogResult = DialogResult.OK;
		}
	}
}
