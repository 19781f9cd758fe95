/*
 * Runs the program. At startup the window loads the embedded alert sound and fills its schedule
 * from the Create settings. Once a second it works out which schedule row the clock is in. Reset
 * picks that row silently, while the timer sounds the alert whenever the row changes; both then
 * redraw the title, the remaining time and the amounts. The Configure button lets the user edit
 * the same schedule object in a modal dialog, and the display re-syncs when the dialog closes.
 */
using System;
using System.Windows.Forms;

namespace PokerParty
{
	/// <summary>
	/// The main window: counts down the levels of the schedule.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button buttonConfigure;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Label labelTime;
		private System.Windows.Forms.Label labelBlinds;
		private System.Windows.Forms.Label labelAnte;
		private System.Windows.Forms.Label labelLimits;
		private System.Windows.Forms.Timer timer1;
		private System.ComponentModel.IContainer components;
		private Data data1;

		// The row of the level in progress, and the alert sounded when a new one begins.
		private int level;
		private byte[] alert;

		public Form1()
		{
			InitializeComponent();

			// The whole resource is read into memory once, so every alert plays from the same
			// bytes.
			System.IO.Stream stream = typeof(Form1).Assembly.GetManifestResourceStream("PokerParty.Alert.wav");
			alert = new byte[stream.Length];
			stream.Read(alert, 0, alert.Length);

			Configure.CreateSchedule(data1);
			Reset();
		}

		[STAThread]
		static void Main()
		{
			Application.Run(new Form1());
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.data1 = new Data();
			this.panel1 = new System.Windows.Forms.Panel();
			this.buttonConfigure = new System.Windows.Forms.Button();
			this.labelTitle = new System.Windows.Forms.Label();
			this.labelTime = new System.Windows.Forms.Label();
			this.labelBlinds = new System.Windows.Forms.Label();
			this.labelAnte = new System.Windows.Forms.Label();
			this.labelLimits = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.data1)).BeginInit();
			this.panel1.SuspendLayout();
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
			this.panel1.Controls.Add(this.buttonConfigure);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(480, 43);
			this.panel1.TabIndex = 0;
			// 
			// buttonConfigure
			// 
			this.buttonConfigure.BackColor = System.Drawing.SystemColors.Control;
			this.buttonConfigure.Location = new System.Drawing.Point(8, 11);
			this.buttonConfigure.Name = "buttonConfigure";
			this.buttonConfigure.Size = new System.Drawing.Size(90, 23);
			this.buttonConfigure.TabIndex = 0;
			this.buttonConfigure.Text = "Configure...";
			this.buttonConfigure.Click += new System.EventHandler(this.buttonConfigure_Click);
			// 
			// labelTitle
			// 
			this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold);
			this.labelTitle.Location = new System.Drawing.Point(0, 51);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(480, 40);
			this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelTime
			// 
			this.labelTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Bold);
			this.labelTime.Location = new System.Drawing.Point(0, 95);
			this.labelTime.Name = "labelTime";
			this.labelTime.Size = new System.Drawing.Size(480, 80);
			this.labelTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelBlinds
			// 
			this.labelBlinds.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
			this.labelBlinds.Location = new System.Drawing.Point(8, 185);
			this.labelBlinds.Name = "labelBlinds";
			this.labelBlinds.Size = new System.Drawing.Size(150, 80);
			// 
			// labelAnte
			// 
			this.labelAnte.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
			this.labelAnte.Location = new System.Drawing.Point(166, 185);
			this.labelAnte.Name = "labelAnte";
			this.labelAnte.Size = new System.Drawing.Size(150, 80);
			// 
			// labelLimits
			// 
			this.labelLimits.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
			this.labelLimits.Location = new System.Drawing.Point(324, 185);
			this.labelLimits.Name = "labelLimits";
			this.labelLimits.Size = new System.Drawing.Size(150, 100);
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(480, 292);
			this.Controls.Add(this.labelLimits);
			this.Controls.Add(this.labelAnte);
			this.Controls.Add(this.labelBlinds);
			this.Controls.Add(this.labelTime);
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.panel1);
			this.Name = "Form1";
			this.Text = "PokerParty";
			((System.ComponentModel.ISupportInitialize)(this.data1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Finds the level in progress again and shows it at once.
		/// </summary>
		public void Reset()
		{
			level = CurrentLevel();
			UpdateDisplay();
		}

		// The last row whose start has passed; before the first start, the first row.
		private int CurrentLevel()
		{
			int current = 0;
			for(int i = 0; i < data1.Round.Count; i++)
			{
				if(data1.Round[i].StartTime <= DateTime.Now)
					current = i;
			}
			return current;
		}

		private void UpdateDisplay()
		{
			// Guards an empty schedule, where CurrentLevel still returns 0.
			if(level >= data1.Round.Count)
				return;

			Data.RoundRow row = data1.Round[level];
			// Before the start the time counts down to it, then to the end of the level.
			DateTime end = row.StartTime > DateTime.Now ? row.StartTime : row.StartTime + row.Duration.TimeOfDay;
			labelTitle.Text = row.Title;
			// Clamped at zero, so the last level shows 00:00:00 once it is over; with 90 seconds
			// left it shows 00:01:30.
			labelTime.Text = new DateTime(Math.Max(0, (end - DateTime.Now).Ticks)).ToString("HH:mm:ss");

			bool play = (RoundAction)row.Action == RoundAction.Play;
			// The labels are hidden for any row that is not Play, such as a break, though their
			// text is still refreshed.
			labelBlinds.Visible = labelAnte.Visible = labelLimits.Visible = play;
			labelBlinds.Text = EditHeaders.Blinds + "\n" + EditHeaders.SmallBlind + " " + row.SmallBlind.ToString("C") + "\n" + EditHeaders.BigBlind + " " + row.BigBlind.ToString("C");
			labelAnte.Text = EditHeaders.Ante + "\n" + row.Ante.ToString("C");
			labelLimits.Text = EditHeaders.Limits + "\n" + EditHeaders.Limit1 + " " + row.Limit1.ToString("C") + "\n" + EditHeaders.Limit2 + " " + row.Limit2.ToString("C");
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			try
			{
				int current = CurrentLevel();
				if(current != level)
				{
					level = current;
					Sound.Play(alert);
				}
				UpdateDisplay();
			}
			// A row being added in Configure may still have empty columns.
			catch(System.Data.StrongTypingException){}
		}

		private void buttonConfigure_Click(object sender, System.EventArgs e)
		{
			Configure configure = new Configure();
			configure.Caller = this;
			configure.DataSource = data1;
			configure.ShowDialog(this);
			// ShowDialog blocks until Configure closes, so this line runs after all edits and
			// picks the current row without sounding the alert.
			Reset();
		}
	}
}
