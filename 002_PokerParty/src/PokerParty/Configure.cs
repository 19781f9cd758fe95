/*
 * Provides a Windows Forms dialog for editing a tournament round schedule, which is a grid bound
 * to the "Round" table of a Data dataset. The constructor builds the column styles and places an
 * Action combo column second. When Auto Recalc is checked, committed edits to Start Time or
 * Duration re-derive every start time through RecalcTimes, and committed Small Blind edits
 * re-derive blinds and limits through RecalcLimits. CreateSchedule rebuilds the table from the
 * static settings on Create, using MyRound and roundingTable to pick rising blinds. Header labels
 * are stored as key/value rows in the Strings table through GetString and SetString and copied
 * into the static fields of EditHeaders.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PokerParty
{
	/// <summary>
	/// Set DataSource before showing the form so edits land in the caller's dataset, and set Caller
	/// before the Create button is used, because accepting Create calls Caller.Reset().
	/// </summary>
	public class Configure : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.Button buttonLoad;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.Button buttonCreate;
		private System.Windows.Forms.CheckBox checkBoxAutoRecalc;
		private System.Windows.Forms.Button buttonAccept;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		/// <summary>
		/// data2 only supplies the Break/Play lookup rows for the Action combo column, while data1
		/// is the schedule that the grid, the recalculation methods and the Strings helpers all
		/// work on.
		/// </summary>
		private Data data2;
		private Data data1;
		private System.Windows.Forms.Button button1;
		/// <summary>
		/// These styles are built at field initialization rather than in InitializeComponent, so
		/// the constructor must configure and attach them after InitializeComponent has created
		/// dataGridTableStyle1.
		/// </summary>
		private DataGridExtensions.DataGridTextBoxColumnStyle dataGridTextBoxColumn2 = new DataGridExtensions.DataGridTextBoxColumnStyle();
		private DataGridExtensions.DataGridTextBoxColumnStyle dataGridTextBoxColumn3 = new DataGridExtensions.DataGridTextBoxColumnStyle();
		private DataGridExtensions.DataGridTextBoxColumnStyle dataGridTextBoxColumn4 = new DataGridExtensions.DataGridTextBoxColumnStyle();
		private DataGridExtensions.DataGridTextBoxColumnStyle dataGridTextBoxColumn5 = new DataGridExtensions.DataGridTextBoxColumnStyle();
		private DataGridExtensions.DataGridTextBoxColumnStyle dataGridTextBoxColumn6 = new DataGridExtensions.DataGridTextBoxColumnStyle();
		private DataGridExtensions.DataGridTextBoxColumnStyle dataGridTextBoxColumn7 = new DataGridExtensions.DataGridTextBoxColumnStyle();
		private DataGridExtensions.DataGridTextBoxColumnStyle dataGridTextBoxColumn8 = new DataGridExtensions.DataGridTextBoxColumnStyle();
		private DataGridExtensions.DataGridTextBoxColumnStyle dataGridTextBoxColumnAnte = new DataGridExtensions.DataGridTextBoxColumnStyle();
		/// <summary>
		/// Must be non-null before a Create dialog is accepted.
		/// </summary>
		public Form1 Caller;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;        

		/// <summary>
		/// InitializeComponent must run first, because data2 and dataGridTableStyle1 used below are
		/// created there.
		/// </summary>
		public Configure()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The drop-down's values are the RoundAction values that the Action column holds.
			data2.Actions.AddActionsRow("Break", (int)RoundAction.Break);
			data2.Actions.AddActionsRow("Play", (int)RoundAction.Play);

			this.dataGridTextBoxColumn8.Format = "";
			this.dataGridTextBoxColumn8.FormatInfo = null;
			this.dataGridTextBoxColumn8.HeaderText = "Title";
			this.dataGridTextBoxColumn8.MappingName = "Title";
			this.dataGridTextBoxColumn8.Width = 100;
			// Every column, including the Action combo column, shares one Painting handler that
			// shades Play rows.
			this.dataGridTextBoxColumn8.Painting +=new DataGridExtensions.DataGridTextBoxColumnStyle.PaintingEventHandler(dataGridTextBoxColumns_Painting);
			this.dataGridTextBoxColumn8.TextBox.MaxLength=30;
			
			// "T" shows only the time of day, although StartTime is a full DateTime.
			this.dataGridTextBoxColumn2.Format = "T";
			this.dataGridTextBoxColumn2.FormatInfo = null;
			this.dataGridTextBoxColumn2.HeaderText = "Start Time";
			this.dataGridTextBoxColumn2.MappingName = "StartTime";
			// Rows whose StartTime is still null show an empty cell.
			this.dataGridTextBoxColumn2.NullText = "";
			this.dataGridTextBoxColumn2.Width = 75;
			this.dataGridTextBoxColumn2.Committed += new DataGridExtensions.DataGridTextBoxColumnStyle.CommittedEventHandler(this.dataGridTextBoxColumn2_Committed);
			this.dataGridTextBoxColumn2.Painting +=new DataGridExtensions.DataGridTextBoxColumnStyle.PaintingEventHandler(dataGridTextBoxColumns_Painting);

			// Duration is a DateTime whose time of day is the length, so twenty minutes displays
			// as 00:20:00 and the code reads it through TimeOfDay.
			this.dataGridTextBoxColumn3.Format = "HH:mm:ss";
			this.dataGridTextBoxColumn3.FormatInfo = null;
			this.dataGridTextBoxColumn3.HeaderText = "Duration";
			this.dataGridTextBoxColumn3.MappingName = "Duration";
			this.dataGridTextBoxColumn3.Width = 75;
			this.dataGridTextBoxColumn3.Committed += new DataGridExtensions.DataGridTextBoxColumnStyle.CommittedEventHandler(this.dataGridTextBoxColumn3_Committed);
			this.dataGridTextBoxColumn3.Painting +=new DataGridExtensions.DataGridTextBoxColumnStyle.PaintingEventHandler(dataGridTextBoxColumns_Painting);

			// "C" shows the float as a currency amount.
			this.dataGridTextBoxColumnAnte.Format = "C";
			this.dataGridTextBoxColumnAnte.FormatInfo = null;
			this.dataGridTextBoxColumnAnte.HeaderText = "Ante";
			this.dataGridTextBoxColumnAnte.MappingName = "Ante";
			this.dataGridTextBoxColumnAnte.Width = 75;
			this.dataGridTextBoxColumnAnte.Alignment = HorizontalAlignment.Center;
			this.dataGridTextBoxColumnAnte.Painting +=new DataGridExtensions.DataGridTextBoxColumnStyle.PaintingEventHandler(dataGridTextBoxColumns_Painting);

			this.dataGridTextBoxColumn4.Format = "C";
			this.dataGridTextBoxColumn4.FormatInfo = null;
			this.dataGridTextBoxColumn4.HeaderText = "Small Blind";
			this.dataGridTextBoxColumn4.MappingName = "SmallBlind";
			this.dataGridTextBoxColumn4.Width = 75;
			this.dataGridTextBoxColumn4.Alignment = HorizontalAlignment.Center;
			// Only Small Blind has a Committed handler, so hand edits to Big Blind or the limits
			// are kept until a later Small Blind edit overwrites them while Auto Recalc is on.
			this.dataGridTextBoxColumn4.Committed += new DataGridExtensions.DataGridTextBoxColumnStyle.CommittedEventHandler(this.dataGridTextBoxColumn4_Committed);
			this.dataGridTextBoxColumn4.Painting +=new DataGridExtensions.DataGridTextBoxColumnStyle.PaintingEventHandler(dataGridTextBoxColumns_Painting);

			this.dataGridTextBoxColumn5.Format = "C";
			this.dataGridTextBoxColumn5.FormatInfo = null;
			this.dataGridTextBoxColumn5.HeaderText = "Big Blind";
			this.dataGridTextBoxColumn5.MappingName = "BigBlind";
			this.dataGridTextBoxColumn5.Width = 75;
			this.dataGridTextBoxColumn5.Alignment = HorizontalAlignment.Center;
			this.dataGridTextBoxColumn5.Painting +=new DataGridExtensions.DataGridTextBoxColumnStyle.PaintingEventHandler(dataGridTextBoxColumns_Painting);

			this.dataGridTextBoxColumn6.Format = "C";
			this.dataGridTextBoxColumn6.FormatInfo = null;
			this.dataGridTextBoxColumn6.HeaderText = "Limit 1";
			this.dataGridTextBoxColumn6.MappingName = "Limit1";
			this.dataGridTextBoxColumn6.Width = 75;
			this.dataGridTextBoxColumn6.Alignment = HorizontalAlignment.Center;
			this.dataGridTextBoxColumn6.Painting +=new DataGridExtensions.DataGridTextBoxColumnStyle.PaintingEventHandler(dataGridTextBoxColumns_Painting);

			this.dataGridTextBoxColumn7.Format = "C";
			this.dataGridTextBoxColumn7.FormatInfo = null;
			this.dataGridTextBoxColumn7.HeaderText = "Limit 2";
			this.dataGridTextBoxColumn7.MappingName = "Limit2";
			this.dataGridTextBoxColumn7.Width = 75;
			this.dataGridTextBoxColumn7.Alignment = HorizontalAlignment.Center;
			this.dataGridTextBoxColumn7.Painting +=new DataGridExtensions.DataGridTextBoxColumnStyle.PaintingEventHandler(dataGridTextBoxColumns_Painting);

			// Display order at this point is Title, Start Time, Duration, Ante, Small Blind, Big
			// Blind, Limit 1, Limit 2.
			this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																						this.dataGridTextBoxColumn8,
																						this.dataGridTextBoxColumn2,
																						this.dataGridTextBoxColumn3,
																						this.dataGridTextBoxColumnAnte,
																						this.dataGridTextBoxColumn4,
																						this.dataGridTextBoxColumn5,
																						this.dataGridTextBoxColumn6,
																						this.dataGridTextBoxColumn7 	});


			// Insert the combobox column after the first column
			System.Windows.Forms.DataGridColumnStyle[] columns = new System.Windows.Forms.DataGridColumnStyle[dataGridTableStyle1.GridColumnStyles.Count];
			// The columns are copied out and the collection is cleared so it can be rebuilt with
			// the combo column in position two.
			dataGridTableStyle1.GridColumnStyles.CopyTo(columns,0);
			dataGridTableStyle1.GridColumnStyles.Clear();

			// The loop runs once and adds only Title.
			for(int i=0;i<1;i++)
				this.dataGridTableStyle1.GridColumnStyles.Add(columns[i]);

			// Create the combobox column
			DataGridExtensions.DataGridComboBoxColumnStyle dataGridTextBoxColumnAction = new DataGridExtensions.DataGridComboBoxColumnStyle();
			dataGridTextBoxColumnAction.MappingName = "Action";
			dataGridTextBoxColumnAction.HeaderText = "Action";
			// The combo box shows each Actions row's Key ("Break" or "Play") and writes its Value,
			// the RoundAction number, into the Action column.
			dataGridTextBoxColumnAction.DataSource = data2.Actions;
			dataGridTextBoxColumnAction.DisplayMember="Key";
			dataGridTextBoxColumnAction.ValueMember="Value";
			dataGridTextBoxColumnAction.Width=50;
			dataGridTextBoxColumnAction.Painting +=new DataGridExtensions.DataGridComboBoxColumnStyle.PaintingEventHandler(dataGridTextBoxColumns_Painting);
			this.dataGridTableStyle1.GridColumnStyles.Add(dataGridTextBoxColumnAction);

			
			// This re-adds Start Time through Limit 2 after Action, giving Title, Action, Start
			// Time, and so on.
			for(int i=1;i<columns.Length;i++)
				this.dataGridTableStyle1.GridColumnStyles.Add(columns[i]);
		

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Configure));
			this.data1 = new Data();
			this.panel1 = new System.Windows.Forms.Panel();
			this.buttonAccept = new System.Windows.Forms.Button();
			this.checkBoxAutoRecalc = new System.Windows.Forms.CheckBox();
			this.buttonCreate = new System.Windows.Forms.Button();
			this.buttonSave = new System.Windows.Forms.Button();
			this.buttonLoad = new System.Windows.Forms.Button();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.data2 = new Data();
			this.button1 = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.data1)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.data2)).BeginInit();
			this.SuspendLayout();
			// 
			// data1
			// 
			this.data1.DataSetName = "Data";
			this.data1.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Green;
			this.panel1.Controls.Add(this.button1);
			this.panel1.Controls.Add(this.buttonAccept);
			this.panel1.Controls.Add(this.checkBoxAutoRecalc);
			this.panel1.Controls.Add(this.buttonCreate);
			this.panel1.Controls.Add(this.buttonSave);
			this.panel1.Controls.Add(this.buttonLoad);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(698, 43);
			this.panel1.TabIndex = 3;
			// 
			// buttonAccept
			// 
			this.buttonAccept.BackColor = System.Drawing.SystemColors.Control;
			this.buttonAccept.Location = new System.Drawing.Point(600, 11);
			this.buttonAccept.Name = "buttonAccept";
			this.buttonAccept.TabIndex = 7;
			this.buttonAccept.Text = "Accept";
			this.buttonAccept.Click += new System.EventHandler(this.buttonAccept_Click);
			// 
			// checkBoxAutoRecalc
			// 
			this.checkBoxAutoRecalc.Checked = true;
			this.checkBoxAutoRecalc.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxAutoRecalc.Location = new System.Drawing.Point(500, 11);
			this.checkBoxAutoRecalc.Name = "checkBoxAutoRecalc";
			this.checkBoxAutoRecalc.Size = new System.Drawing.Size(87, 24);
			this.checkBoxAutoRecalc.TabIndex = 6;
			this.checkBoxAutoRecalc.Text = "Auto Recalc";
			// 
			// buttonCreate
			// 
			this.buttonCreate.BackColor = System.Drawing.SystemColors.Control;
			this.buttonCreate.Location = new System.Drawing.Point(222, 11);
			this.buttonCreate.Name = "buttonCreate";
			this.buttonCreate.Size = new System.Drawing.Size(130, 23);
			this.buttonCreate.TabIndex = 5;
			this.buttonCreate.Text = "Create new Schedule...";
			this.buttonCreate.Click += new System.EventHandler(this.buttonCreate_Click);
			// 
			// buttonSave
			// 
			this.buttonSave.BackColor = System.Drawing.SystemColors.Control;
			this.buttonSave.Location = new System.Drawing.Point(114, 11);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(100, 23);
			this.buttonSave.TabIndex = 4;
			this.buttonSave.Text = "Save Schedule...";
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonLoad
			// 
			this.buttonLoad.BackColor = System.Drawing.SystemColors.Control;
			this.buttonLoad.Location = new System.Drawing.Point(8, 11);
			this.buttonLoad.Name = "buttonLoad";
			this.buttonLoad.Size = new System.Drawing.Size(98, 23);
			this.buttonLoad.TabIndex = 3;
			this.buttonLoad.Text = "Load Schedule...";
			this.buttonLoad.Click += new System.EventHandler(this.buttonLoad_Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "Poker Countdown Schedule | *.PokerCountdownSchedule";
			this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog1_FileOk);
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.Filter = "Poker Countdown Schedule | *.PokerCountdownSchedule";
			this.saveFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog1_FileOk);
			// 
			// dataGrid1
			// 
			this.dataGrid1.AllowNavigation = false;
			this.dataGrid1.AllowSorting = false;
			this.dataGrid1.DataMember = "Round";
			this.dataGrid1.DataSource = this.data1;
			this.dataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(0, 43);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.ParentRowsVisible = false;
			this.dataGrid1.RowHeadersVisible = false;
			this.dataGrid1.Size = new System.Drawing.Size(698, 423);
			this.dataGrid1.TabIndex = 4;
			this.dataGrid1.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																								  this.dataGridTableStyle1});
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.AllowSorting = false;
			this.dataGridTableStyle1.DataGrid = this.dataGrid1;
			this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle1.MappingName = "Round";
			this.dataGridTableStyle1.RowHeadersVisible = false;
			// 
			// data2
			// 
			this.data2.DataSetName = "Data";
			this.data2.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// button1
			// 
			this.button1.BackColor = System.Drawing.SystemColors.Control;
			this.button1.Location = new System.Drawing.Point(402, 11);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(88, 23);
			this.button1.TabIndex = 8;
			this.button1.Text = "Edit Headers...";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// Configure
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(698, 466);
			this.Controls.Add(this.dataGrid1);
			this.Controls.Add(this.panel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Configure";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Configure";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Configure_Closing);
			this.Load += new System.EventHandler(this.Configure_Load);
			((System.ComponentModel.ISupportInitialize)(this.data1)).EndInit();
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.data2)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		

		/// <summary>
		/// The setter rebinds the grid to the new dataset's "Round" table, which keeps data1 and
		/// the grid's DataSource the same object, and the recalculation loops rely on that.
		/// </summary>
		public Data DataSource
		{
			get {return data1;}
			set {data1 = value; this.dataGrid1.SetDataBinding(value, "Round");}
		}

		private void Configure_Load(object sender, System.EventArgs e)
		{


		}

		/// <summary>
		/// Both Save and Load only show a MustPurchase dialog.
		/// </summary>
		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			MustPurchase mp = new MustPurchase();
			mp.ShowDialog(this);

		}

		private void saveFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
		
		}

		private void buttonLoad_Click(object sender, System.EventArgs e)
		{		
			MustPurchase mp = new MustPurchase();
			mp.ShowDialog(this);

        }

		private void openFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{

		}

		private void ConvertDateTimes(Data ds)
		{
			System.TimeSpan difference = System.TimeZone.CurrentTimeZone.GetUtcOffset(System.DateTime.Now);
			string val = this.GetString("UTC_OFFSET", difference.ToString());
			System.TimeSpan previous = System.TimeSpan.Parse(val);
			System.TimeSpan diff = previous.Subtract(difference);

			foreach(Data.RoundRow row in ds.Round)
			{
				row.Duration = System.DateTime.Parse(row.Duration.Add(diff).ToShortTimeString());
				row.StartTime = System.DateTime.Parse(row.StartTime.Add(diff).ToShortTimeString());
			}
			this.SetString("UTC_OFFSET", difference.ToString());
        }

		/// <summary>
		/// The Create dialog fills the static settings on Create, and only on OK is the bound
		/// schedule replaced and Caller reset.
		/// </summary>
		private void buttonCreate_Click(object sender, System.EventArgs e)
		{
			Create create = new Create();
			
			DialogResult result = create.ShowDialog(this);
			
			if(result == DialogResult.OK)
			{
				CreateSchedule(this.DataSource);
				Caller.Reset();
			}
		}

		private void buttonAccept_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
        
		/// <summary>
		/// Clears all Round rows, then appends rows until the small blind reaches Players*Stake or
		/// i passes 999. Break iterations also advance i, which is written as each row's number.
		/// </summary>
		public static void CreateSchedule(Data dataset)
		{
			Data.RoundDataTable rounds = dataset.Round;
			rounds.Clear();
			float currentSmallBlind = Create.InitialSmallBlind;
			int currentRound = 0;
			System.DateTime startTime;
			// Starts on the next full hour, for example 15:00 when it is 14:10. At minute 59 the
			// start is half past the next hour, so 14:59 gives 15:30. The parsed time carries
			// the date of the next hour, so 23:10 gives midnight tomorrow.
			if(DateTime.Now.Minute < 59)
			{
				startTime = System.DateTime.Parse(System.DateTime.Now.AddHours(1).ToString("yyyy-MM-dd HH") + ":00:00");
			}
			else
			{
				startTime = System.DateTime.Parse(System.DateTime.Now.AddHours(1).ToString("yyyy-MM-dd HH") + ":30:00");
			}
			uint i;
			int roundsSinceLastBreak = 0;
			if(Create.PregameBreak)
			{
				rounds.AddRoundRow((int)RoundAction.Break, 
					Create.BreakDuration, 
					0u, 
					0.0f, 
					0.0f, 
					0.0f, 
					false, 
					false, 
					"Pre-game Break", 
					startTime, 0,0,0);
				// Only the time-of-day part of BreakDuration moves the clock, so a 00:15:00 break
				// shifts the start by fifteen minutes.
				startTime += Create.BreakDuration.TimeOfDay;
				i=1;
			}
			else
				i=0;
			// With InitialSmallBlind 1, Players 10 and Stake 20, rows keep coming while the small
			// blind is below 200.
			for(; currentSmallBlind < Create.Players*Create.Stake && i <= 999; i++)
			{
				// Because of the post-increment, RoundsBetweenBreaks = 3 gives Play, Play, Play,
				// then Break (the counter is 3, so the test fails), and the counter then restarts
				// at 0.
				if(roundsSinceLastBreak++ < Create.RoundsBetweenBreaks)
				{
					currentRound++;
					// No-limit play rows leave the last three values at zero, and the other branch
					// sets them to twice and four times the small blind.
					if(Create.Limits == Create.LimitType.NoLimit)
					{
						rounds.AddRoundRow((int)RoundAction.Play, 
							Create.RoundDuration, 
							i, 
							0f,
							currentSmallBlind, 
							currentSmallBlind*2, 
							false, 
							false, 
							"Round " + currentRound, 
							startTime, 0,0,0);
					}
					else
					{
						rounds.AddRoundRow((int)RoundAction.Play, 
							Create.RoundDuration, 
							i, 
							0f,
							currentSmallBlind, 
							currentSmallBlind*2, 
							false, 
							false, 
							"Round " + currentRound, 
							startTime, 
							currentSmallBlind*2, 
							currentSmallBlind*4, 
							0);
					}
					// previous lets MyRound return a value strictly above the current blind.
					float previous = currentSmallBlind;
					if(Create.UseDollarIncrement)
						currentSmallBlind+=Create.DollarIncrement;
					else
					{
						// For example, PercentIncrement 0.5 with a blind of 10 gives 15, and
						// MyRound(15, 10, 1) keeps 15, because 15 is a table entry above 10.
						currentSmallBlind+=currentSmallBlind*Create.PercentIncrement;
						currentSmallBlind = MyRound(currentSmallBlind, previous, Create.InitialSmallBlind);
						
					}
					startTime += Create.RoundDuration.TimeOfDay;
				}
				else
				{
					rounds.AddRoundRow((int)RoundAction.Break, 
						Create.BreakDuration, 
						i, 
						0.0f, 
						0.0f, 
						0.0f, 
						false, 
						false, 
						"Break", 
						startTime, 0,0,0);
					roundsSinceLastBreak = 0;
					startTime += Create.BreakDuration.TimeOfDay;
				}


			}

			// The static EditHeaders value and the dataset's "Limits" string are both updated,
			// since this static method has no instance for SetString.
			if(Create.Limits == Create.LimitType.Minimum)
			{
				EditHeaders.Limits = "Minimum\nBet/Raise:";
				Data.StringsRow sr = dataset.Strings.FindByKey("Limits");
				if(sr != null)
				{
					sr.Value = EditHeaders.Limits;
				}
				else
				{
					dataset.Strings.AddStringsRow("Limits", EditHeaders.Limits);
				}
			}

		}

		/// <summary>
		/// Formats in exponent notation with digits-1 decimals and parses the result back, so
		/// 1234.5 with 3 digits becomes 1.23e+003, which is 1230.
		/// </summary>
		public float SignificantDigits(float val, int digits)
		{
			digits--;

			string valStr = val.ToString("e" + digits);

			float ans = float.Parse(valStr);

			return ans;
		}
		

		/// <summary>
		/// The entries must stay ascending, because MyRound stops scanning as soon as the distance
		/// to val starts growing.
		/// </summary>
		static float[] roundingTable = new float[] 
		{			
		0.25F,
		0.5F,
		0.75F,
		1F,	
		2F,		
		3F,		
		4F,	
		5F,		
		6F,		
		8F,		
		10F,		
		15F,		
		20F,		
		25F,		
		30F,		
		40F,		
		50F,		
		80F,		
		100F,		
		150F,		
		200F,		
		250F,		
		300F,		
		400F,		
		500F,		
		800F,		
		1000F,		
		1500F,	
		2000F,		
		2500F,		
		3000F,		
		4000F,		
		5000F,		
		8000F,		
		10000F,		
		15000F,		
		20000F,		
		25000F,		
		30000F,		
		40000F,		
		50000F,		
		80000F,		
		100000F,		
		150000F,		
		200000F,		
		250000F,		
		300000F,		
		400000F,		
		500000F,		
		800000F,		
		1000000F,		
		1500000F,		
		2000000F,		
		2500000F,		
		3000000F,		
		4000000F,		
		5000000F,		
		8000000F,		
		10000000F		
		};

		/// <summary>
		/// Given a value, this function rounds it to a "nice" number.  
		/// The function won't round to less than Min, or more than the rounding table.
		/// If the value computed by rounding is less than or equal to the previous value
		/// the value is rounded to the next number in the rounding table.
		/// Thus, the sequence has a value greater than the previous value.
		/// </summary>

		public static float MyRound(float val, float previous, float min)
		{

			
			
			// value's already a min ;-)
			if(val == min)
				return val;

			// don't go less than a min
			if(val < (min*2))
				return (min*2);


			// delta starts at the largest float, so the first entry always becomes the current
			// best.
			float delta = float.MaxValue;
			int table = 0;

			// Determine the value in the table closest to val
			for(int i = 0; i < roundingTable.Length; i++)
			{
				float d = Math.Abs(val - roundingTable[i]);
				// The break needs a strictly greater distance, so a tie moves to the larger entry:
				// val 2.5 is 0.5 from both 2 and 3 and picks 3.
				if(d > delta)
					break;
				else
				{
					delta = d;
					table = i;
				}
			}

			// The loop steps up the table until the rounded value exceeds previous. For example,
			// val 37, previous 25 and min 1 find 40 (distance 3) and return 40.
			do
			{
				val = roundingTable[table];

				// This snaps the table value to a multiple of min: with min 4, the entry 15 gives
				// 15/4 = 3.75, which rounds to 4, giving 16.
				val = (float)Math.Round(val/min,0)*min;

				table++;
			}
			while(val <= previous);



			return val;

		}

		/// <summary>
		/// Returns the power of ten just at or below val: for 250, i climbs from -2 until 10^3 &gt;
		/// 250 and 2 is returned, and values below 0.01 give -3.
		/// </summary>
		public static int Magnitude(float val)
		{
			int i = -2;

			float c = (float)Math.Pow(10,i);


			while(val >= c)
			{
				i++;
				c = (float)Math.Pow(10,i);
			}

			// subtract one b/c the loop's one too tall;
			return i-1;


		}


		// This function recalcs the startTimes of a data table row
		private void RecalcTimes(int rowNumber)
		{
			// Don't do anything unless AutoRecalc is checked
			if(this.checkBoxAutoRecalc.Checked)
			{
				// A row index at or past the end, such as the new-row line, is ignored.
				if(rowNumber >= data1.Round.Count)
					return;

				// go back in time, subtracting durations and arrive at first start time
				//		then step through the rest of the table from that value

				System.DateTime start = data1.Round[rowNumber].StartTime;
				// The edited row's start time is held fixed and earlier starts are derived
				// backwards. With 20-minute rows and row 2 set to 19:00, row 0 becomes 18:20, row
				// 1 18:40 and row 3 19:20.
				for(int i = rowNumber-1; i >= 0; i--)
				{
					start -= this.data1.Round[i].Duration.TimeOfDay;
				}



				// Every row from 0 onward is rewritten, so a changed Duration in row k shifts all
				// later starts.
				for(int j = 0; j < ((Data)this.dataGrid1.DataSource).Round.Count; j++)
				{
					data1.Round[j].StartTime = start;
					start += this.data1.Round[j].Duration.TimeOfDay;
				}

			}
		}

		private void RecalcLimits(int rowNumber)
		{
			if(this.checkBoxAutoRecalc.Checked)
			{
				if(rowNumber >= data1.Round.Count)
					return;

				// Break rows have no blinds, so editing one changes nothing.
				if(this.data1.Round[rowNumber].Action == (int)RoundAction.Break)
					return;

				// The edited row's own big blind and limits are always rederived as 2x, 2x and 4x,
				// even for a no-limit schedule.
				float sb = this.data1.Round[rowNumber].SmallBlind;	

				data1.Round[rowNumber].BigBlind = sb*2;
				data1.Round[rowNumber].Limit1 = sb*2;
				data1.Round[rowNumber].Limit2 = sb*4;

				// Row 0 is a break when the schedule has a pre-game break.
				int first = 0;
				// The loop stops at or before rowNumber, because that row is known to be Play.
				while(this.data1.Round[first].Action == (int)RoundAction.Break)
					first++;

				// Break rows are skipped without advancing sb, and each later Play row gets the
				// next step using whatever settings Create currently holds.
				for(int j = rowNumber+1; j < ((Data)this.dataGrid1.DataSource).Round.Count; j++)
				{
					if(data1.Round[j].Action == (int)RoundAction.Play)
					{
						float previous = sb;
						if(Create.UseDollarIncrement)
							sb += Create.DollarIncrement;
						else
						{
							sb += sb * Create.PercentIncrement;
							// The first play row's small blind serves as the rounding minimum here,
							// while CreateSchedule uses Create.InitialSmallBlind.
							sb = Configure.MyRound(sb, previous, this.data1.Round[first].SmallBlind);
						}

						data1.Round[j].SmallBlind = sb;
						data1.Round[j].BigBlind = sb*2;
						data1.Round[j].Limit1 = sb*2;
						data1.Round[j].Limit2 = sb*4;

					}
				}
			}
		}




		private void dataGridTextBoxColumn2_Committed(DataGridExtensions.CommittedEventArgs args)
		{
			// recalculate rows starting with row committed
			RecalcTimes(args.RowNumber);
		}

		private void dataGridTextBoxColumn3_Committed(DataGridExtensions.CommittedEventArgs args)
		{
			// recalculate rows starting with row committed
			RecalcTimes(args.RowNumber);
		}

		private void dataGridTextBoxColumn4_Committed(DataGridExtensions.CommittedEventArgs args)
		{
			RecalcLimits(args.RowNumber);

		}

		/// <summary>
		/// The bounds check skips the new-row line. Reading Action from a row where it is null
		/// throws in a typed dataset, and the empty catch leaves that row unshaded.
		/// </summary>
		private void dataGridTextBoxColumns_Painting(ref DataGridExtensions.PaintingEventArgs e)
		{
			try
			{
				if(e.RowNumber < this.data1.Round.Count && this.data1.Round[e.RowNumber].Action == (int)RoundAction.Play)
				{
					e.BackgroundBrush = System.Drawing.Brushes.PaleGreen;
				}
			}
			catch{}

		}

		/// <summary>
		/// Closing fills nulls so that later reads of typed row properties do not throw. Parsing
		/// "00:00:00" gives midnight of the current date.
		/// </summary>
		private void Configure_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// find any rows that haven't been commited.
			// commit them with default values

			foreach(Data.RoundRow row in this.DataSource.Round)
			{
				if(row.IsActionNull())
					row.Action = (int)RoundAction.Play;

				if(row.IsAnteNull())
					row.Ante = 0F;

				if(row.IsAllowAddonNull())
					row.AllowAddon = false;

				if(row.IsAllowRebuyNull())
					row.AllowRebuy = false;

				if(row.IsBigBlindNull())
					row.BigBlind = 0F;

				if(row.IsDurationNull())
					row.Duration = DateTime.Parse("00:00:00");

				if(row.IsLimit1Null())
					row.Limit1 = 0F;

				if(row.IsLimit2Null())
					row.Limit2 = 0F;

				if(row.IsNumberNull())
					row.Number = 0;

				if(row.IsSmallBlindNull())
					row.SmallBlind = 0F;

				if(row.IsStartTimeNull())
					row.StartTime = DateTime.Parse("00:00:00");

				if(row.IsTitleNull())
					row.Title = "New Round";
			}
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			// This loads the stored labels into EditHeaders first, so the dialog opens showing the
			// current values.
			UpdateHeaders();

			EditHeaders eh = new EditHeaders();

			DialogResult result = eh.ShowDialog(this);
			if(result == DialogResult.OK)
			{
				this.SetString("Ante",EditHeaders.Ante);
				this.SetString("Blinds",EditHeaders.Blinds);
				this.SetString("SmallBlind",EditHeaders.SmallBlind);
				this.SetString("BigBlind",EditHeaders.BigBlind);
				this.SetString("Limits",EditHeaders.Limits);
				this.SetString("Limit1",EditHeaders.Limit1);
				this.SetString("Limit2",EditHeaders.Limit2);
				this.SetString("Limit3",EditHeaders.Limit3);

				this.UpdateHeaders();
			}

		}

		/// <summary>
		/// Labels missing from Strings fall back to the defaults given here. Only five grid headers
		/// are changed, and Blinds, Limits and Limit3 are only stored.
		/// </summary>
		private void UpdateHeaders()
		{
			EditHeaders.Blinds = GetString("Blinds","Blinds:");
			EditHeaders.Ante = GetString("Ante", "Ante");
			EditHeaders.SmallBlind = GetString("SmallBlind", "Small Blind");
			EditHeaders.BigBlind = GetString("BigBlind", "Big Blind");
			EditHeaders.Limits = GetString("Limits", "Limits:");
			EditHeaders.Limit1 = GetString("Limit1", "Before Turn");
			EditHeaders.Limit2 = GetString("Limit2", "After Turn");
			EditHeaders.Limit3 = GetString("Limit3", "");

			// Update table
			dataGridTextBoxColumnAnte.HeaderText = EditHeaders.Ante;
			dataGridTextBoxColumn4.HeaderText = EditHeaders.SmallBlind;
			dataGridTextBoxColumn5.HeaderText = EditHeaders.BigBlind;
			dataGridTextBoxColumn6.HeaderText = EditHeaders.Limit1;
			dataGridTextBoxColumn7.HeaderText = EditHeaders.Limit2;
			this.dataGrid1.Refresh();


		}

		/// <summary>
		/// Updates the row matching the key or adds one, so each key has one Strings row.
		/// </summary>
		private void SetString(string key, string val)
		{
			Data.StringsRow sr = this.data1.Strings.FindByKey(key);
			if(sr != null)
			{
				sr.Value = val;
			}
			else
			{
				this.data1.Strings.AddStringsRow(key, val);
			}
		}

		/// <summary>
		/// Returns defaultValue when no Strings row has the key.
		/// </summary>
		private string GetString(string key, string defaultValue)
		{
			Data.StringsRow sr = this.data1.Strings.FindByKey(key);
			if(sr != null)
			{
				return sr.Value;
			}
			else
			{
				return defaultValue;
			}
		}
	}
}
