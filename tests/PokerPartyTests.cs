/*
 * Drives the real forms in process with xUnit: the tests show windows, press buttons and edit grid
 * cells, then check the schedule in Data and the labels. Modal dialogs block the calling code, so
 * WhenShown arms a UI timer that acts on the dialog from inside its message loop. The assertions
 * after PerformClick therefore run once the dialog has closed. Since the settings and captions
 * live in static fields, each test sets them through Settings or NewSchedule first and restores
 * any caption it changes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PokerParty;
using Xunit;

// The windows share one X display and the settings are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PokerPartyTests
{
	static T Find<T>(Control parent, string name) where T : Control
	{
		// Searches nested controls too; indexing the first match throws if no control has that
		// name.
		return (T)parent.Controls.Find(name, true)[0];
	}

	static Data Schedule(Form1 form)
	{
		// The schedule field is private, so reflection fetches the same instance the window draws
		// from.
		return (Data)typeof(Form1).GetField("data1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
	}

	// Acts on the dialog of type T once the program shows it.
	static void WhenShown<T>(Action<T> act) where T : Form
	{
		Timer timer = new Timer();
		timer.Interval = 50;
		// The WinForms timer ticks on the UI thread, so it also runs inside a modal dialog's loop.
		// Disposing it before acting prevents a second call, and checking Visible skips forms not
		// yet shown.
		timer.Tick += delegate
		{
			T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
			if(dialog != null)
			{
				timer.Dispose();
				act(dialog);
			}
		};
		timer.Start();
	}

	static void Wait(Func<bool> done)
	{
		// Pumps messages for at most 250 × 20 ms, about 5 seconds, and returns quietly on timeout
		// so that the following asserts report the failure.
		for(int i = 0; i < 250 && !done(); i++)
		{
			Application.DoEvents();
			System.Threading.Thread.Sleep(20);
		}
	}

	static Form1 ShowMainWindow()
	{
		// Set before the window is built, since its constructor creates the schedule from these
		// settings.
		Settings(4, false);
		Form1 form = new Form1();
		form.Show();
		return form;
	}

	static Configure ShowConfigure(Data data)
	{
		Configure configure = new Configure();
		configure.DataSource = data;
		configure.Show();
		return configure;
	}

	// Types text into a cell of the grid and moves on, which commits the edit.
	static void EditCell(Configure configure, int row, string column, string text)
	{
		DataGrid grid = Find<DataGrid>(configure, "dataGrid1");
		GridColumnStylesCollection styles = grid.TableStyles[0].GridColumnStyles;
		DataGridTextBoxColumn style = (DataGridTextBoxColumn)styles[column];
		// The column index comes from the style's position in the table style, not from the data
		// table.
		grid.CurrentCell = new DataGridCell(row, styles.IndexOf(style));
		style.TextBox.Text = text;
		grid.CurrentCell = new DataGridCell(row, 0);
	}

	// The settings that Configure.CreateSchedule, and so the main window at start, build from.
	static void Settings(int roundsBetweenBreaks, bool pregameBreak)
	{
		Create.InitialSmallBlind = 5F;
		Create.Players = 4;
		Create.Stake = 100F;
		Create.RoundsBetweenBreaks = roundsBetweenBreaks;
		Create.PregameBreak = pregameBreak;
		Create.UseDollarIncrement = false;
		Create.PercentIncrement = 0.5F;
		// Durations are not reset here; no test changes them, so rounds last 20 minutes and breaks
		// 10.
		Create.Limits = Create.LimitType.NoLimit;
	}

	static Data NewSchedule(int roundsBetweenBreaks, bool pregameBreak)
	{
		Settings(roundsBetweenBreaks, pregameBreak);
		Data data = new Data();
		Configure.CreateSchedule(data);
		return data;
	}

	static Data.RoundRow[] Rows(Data data)
	{
		return data.Round.Cast<Data.RoundRow>().ToArray();
	}

	static int FirstBreak(Data data)
	{
		// Action is stored as an int, so the enum is cast for the lookup; the result is -1 if the
		// schedule has no break.
		return Rows(data).Select(r => r.Action).ToList().IndexOf((int)RoundAction.Break);
	}

	static float[] SmallBlinds(Data data)
	{
		return Rows(data).Select(r => r.SmallBlind).ToArray();
	}

	[Fact]
	public void MainWindowCountsDownAndSoundsTheAlertWhenANewLevelBegins()
	{
		string sound = Path.GetTempFileName();
		Environment.SetEnvironmentVariable("PLAYSOUND_OUT", sound);
		Form1 form = ShowMainWindow();
		Data data = Schedule(form);
		Label title = Find<Label>(form, "labelTitle");
		Label time = Find<Label>(form, "labelTime");

		// Before the first start the first level counts down to it.
		Assert.Equal(data.Round[0].Title, title.Text);
		Assert.InRange((data.Round[0].StartTime - DateTime.Now - TimeSpan.Parse(time.Text)).TotalSeconds, -2, 2);

		DateTime start = DateTime.Now.AddMinutes(-5);
		// Round 0 is moved to end exactly five minutes ago and round 1 to start then, so the next
		// tick finds a new level. With 20-minute rounds, about 15 minutes remain.
		data.Round[0].StartTime = start - data.Round[0].Duration.TimeOfDay;
		data.Round[1].StartTime = start;
		Wait(() => title.Text == data.Round[1].Title && new FileInfo(sound).Length > 0);

		Assert.Equal(data.Round[1].Title, title.Text);
		Assert.InRange((start + data.Round[1].Duration.TimeOfDay - DateTime.Now - TimeSpan.Parse(time.Text)).TotalSeconds, -2, 2);
		string blinds = Find<Label>(form, "labelBlinds").Text;
		Assert.Contains(EditHeaders.SmallBlind + " " + data.Round[1].SmallBlind.ToString("C"), blinds);
		Assert.Contains(EditHeaders.BigBlind + " " + data.Round[1].BigBlind.ToString("C"), blinds);
		Assert.Contains(EditHeaders.Limit1 + " " + data.Round[1].Limit1.ToString("C"), Find<Label>(form, "labelLimits").Text);
		MemoryStream alert = new MemoryStream();
		typeof(Form1).Assembly.GetManifestResourceStream("PokerParty.Alert.wav").CopyTo(alert);
		// The file named by PLAYSOUND_OUT must hold exactly the embedded alert, which shows that
		// the level change sounded it.
		Assert.Equal(alert.ToArray(), File.ReadAllBytes(sound));
		form.Close();
		File.Delete(sound);
	}

	[Fact]
	public void ResetShowsABreakInProgressAtOnceWithItsTitleAndTimeOnly()
	{
		Form1 form = ShowMainWindow();
		Data data = Schedule(form);
		int brk = FirstBreak(data);
		DateTime start = DateTime.Now.AddMinutes(-1);
		// Walks back from the first break so that the break began a minute ago and each earlier
		// row ends where the next starts. With a 10-minute break, about 540 seconds remain, and
		// the range allows for elapsed time.
		for(int i = brk; i >= 0; i--)
		{
			data.Round[i].StartTime = start;
			start -= data.Round[i].Duration.TimeOfDay;
		}

		form.Reset();

		Assert.Equal("Break", Find<Label>(form, "labelTitle").Text);
		Assert.InRange(TimeSpan.Parse(Find<Label>(form, "labelTime").Text).TotalSeconds, 535, 540);
		Assert.False(Find<Label>(form, "labelBlinds").Visible);
		Assert.False(Find<Label>(form, "labelLimits").Visible);
		form.Close();
	}

	[Fact]
	public void ConfigureShowsTheScheduleWithActionsAndPaintsPlayRowsGreen()
	{
		Form1 form = ShowMainWindow();
		Data data = Schedule(form);
		int brk = FirstBreak(data);
		Configure shown = null;
		string[] columns = null;
		string action = null;
		Color play = Color.Empty, pause = Color.Empty;
		WhenShown<Configure>(configure =>
		{
			shown = configure;
			DataGrid grid = Find<DataGrid>(configure, "dataGrid1");
			columns = grid.TableStyles[0].GridColumnStyles.Cast<DataGridColumnStyle>().Select(s => s.MappingName).ToArray();
			Bitmap bitmap = new Bitmap(grid.Width, grid.Height);
			grid.DrawToBitmap(bitmap, new Rectangle(0, 0, grid.Width, grid.Height));
			Rectangle cell = grid.GetCellBounds(0, 0);
			// Samples a pixel near the right edge of the first column to read the row's
			// background; row 0 is a play row because there is no pre-game break.
			play = bitmap.GetPixel(cell.Right - 5, cell.Top + 3);
			cell = grid.GetCellBounds(brk, 0);
			pause = bitmap.GetPixel(cell.Right - 5, cell.Top + 3);

			grid.CurrentCell = new DataGridCell(brk, 1);
			ComboBox combo = grid.Controls.OfType<ComboBox>().Single(c => c.Visible);
			action = combo.Text;
			combo.SelectedIndex = combo.FindStringExact("Play");
			// Moving to another cell commits the combo box choice, which is stored as the int
			// value of RoundAction.Play.
			grid.CurrentCell = new DataGridCell(brk, 0);
			configure.Close();
		});
		Find<Button>(form, "buttonConfigure").PerformClick();

		Assert.Same(form, shown.Caller);
		Assert.Same(data, shown.DataSource);
		Assert.Equal(new[] { "Title", "Action", "StartTime", "Duration", "Ante", "SmallBlind", "BigBlind", "Limit1", "Limit2" }, columns);
		Assert.Equal(Color.PaleGreen.ToArgb(), play.ToArgb());
		Assert.NotEqual(Color.PaleGreen.ToArgb(), pause.ToArgb());
		Assert.Equal("Break", action);
		Assert.Equal((int)RoundAction.Play, data.Round[brk].Action);
		form.Close();
	}

	[Fact]
	public void CreateNewScheduleFillsTheScheduleFromTheDialogAndResetsTheMainWindow()
	{
		Form1 form = ShowMainWindow();
		Data data = Schedule(form);
		string blinds = null;
		WhenShown<Configure>(configure =>
		{
			WhenShown<Create>(create =>
			{
				Find<NumericUpDown>(create, "numericUpDownSmallBlind").Value = 25;
				Find<Button>(create, "buttonOK").PerformClick();
			});
			Find<Button>(configure, "buttonCreate").PerformClick();
			// Read while Configure is still open, so the main window must have been refreshed
			// before Configure closes, not by the Reset that follows ShowDialog.
			blinds = Find<Label>(form, "labelBlinds").Text;
			configure.Close();
		});
		Find<Button>(form, "buttonConfigure").PerformClick();

		Assert.Equal(25F, Create.InitialSmallBlind);
		Assert.Equal(25F, data.Round[0].SmallBlind);
		Assert.Contains(EditHeaders.SmallBlind + " " + 25F.ToString("C"), blinds);
		form.Close();
	}

	[Fact]
	public void CreateSchedulePutsABreakAfterEveryRoundsBetweenBreaksAndStopsAtPlayersTimesStake()
	{
		Data data = NewSchedule(2, true);

		// Percent steps of 50% rounded by MyRound; 250 would become 400, which is Players*Stake.
		Assert.Equal(new float[] { 0, 5, 10, 0, 15, 25, 0, 40, 50, 0, 80, 100, 0, 150, 250 }, SmallBlinds(data));
		// 1 marks a break and 0 a play row: a pre-game break first, then one after every two
		// rounds.
		Assert.Equal(new[] { 1, 0, 0, 1, 0, 0, 1, 0, 0, 1, 0, 0, 1, 0, 0 }, Rows(data).Select(r => r.Action).ToArray());
		Assert.Equal("Pre-game Break", data.Round[0].Title);
		Assert.Equal("Round 1", data.Round[1].Title);
		Assert.Equal("Break", data.Round[3].Title);
		for(int i = 1; i < data.Round.Count; i++)
		{
			Assert.Equal((uint)i, data.Round[i].Number);
			Assert.Equal(data.Round[i - 1].StartTime + data.Round[i - 1].Duration.TimeOfDay, data.Round[i].StartTime);
		}
		Assert.Equal(0F, data.Round[1].Limit1);

		Create.UseDollarIncrement = true;
		Create.DollarIncrement = 5F;
		// 4 players × 7.5 gives 30, so steps of 5 stop after 25.
		Create.Stake = 7.5F;
		Configure.CreateSchedule(data);
		Assert.Equal(new float[] { 0, 5, 10, 0, 15, 20, 0, 25 }, SmallBlinds(data));
	}

	[Fact]
	public void CreateScheduleFillsTheLimitColumnsByLimitType()
	{
		Data data = NewSchedule(4, false);
		Create.Limits = Create.LimitType.Limit;
		EditHeaders.Limits = "Limits:";
		Configure.CreateSchedule(data);
		// With Limit, Limit1 is the big blind of 10 and Limit2 is twice that.
		Assert.Equal(10F, data.Round[0].Limit1);
		Assert.Equal(20F, data.Round[0].Limit2);
		Assert.Equal("Limits:", EditHeaders.Limits);
		Assert.Null(data.Strings.FindByKey("Limits"));

		Create.Limits = Create.LimitType.Minimum;
		Configure.CreateSchedule(data);
		// Run twice to show that the Minimum caption is stored once, not duplicated, as the count
		// of 1 confirms.
		Configure.CreateSchedule(data);
		Assert.Equal(20F, data.Round[1].Limit1);
		Assert.Equal("Minimum\nBet/Raise:", EditHeaders.Limits);
		Assert.Equal("Minimum\nBet/Raise:", data.Strings.FindByKey("Limits").Value);
		Assert.Equal(1, data.Strings.Count);
		// Restores the static caption so later tests see the default.
		EditHeaders.Limits = "Limits:";
	}

	[Fact]
	public void AutoRecalcRetimesTheRowsAndRaisesTheLaterBlindsAfterAnEdit()
	{
		Data data = NewSchedule(2, true);
		Configure configure = ShowConfigure(data);

		// Rounded with the first play row's small blind as the minimum, past the pre-game break.
		EditCell(configure, 2, "SmallBlind", "20");
		Assert.Equal(new float[] { 0, 5, 20, 0, 30, 50, 0, 80 }, SmallBlinds(data).Take(8));
		// The edited row's big blind is twice the small blind, and its limits are filled from it,
		// 40 and 80, even under NoLimit.
		Assert.Equal(40F, data.Round[2].BigBlind);
		Assert.Equal(40F, data.Round[2].Limit1);
		Assert.Equal(80F, data.Round[2].Limit2);
		Assert.Equal(100F, data.Round[5].BigBlind);

		EditCell(configure, 3, "Duration", "00:30:00");
		Assert.Equal(data.Round[3].StartTime.AddMinutes(30), data.Round[4].StartTime);

		EditCell(configure, 3, "StartTime", "13:00:00");
		// Rows 0 to 2 last 10 + 20 + 20 = 50 minutes, so fixing row 3 at 13:00 moves row 0 to
		// 12:10. Row 3's new 30 minutes put row 4 at 13:30.
		Assert.Equal(DateTime.Today.AddHours(12).AddMinutes(10), data.Round[0].StartTime);
		Assert.Equal(DateTime.Today.AddHours(13).AddMinutes(30), data.Round[4].StartTime);
		configure.Close();
	}

	[Fact]
	public void AutoRecalcUncheckedChangesOnlyTheEditedCell()
	{
		Data data = NewSchedule(2, false);
		DateTime second = data.Round[1].StartTime;
		Configure configure = ShowConfigure(data);
		Find<CheckBox>(configure, "checkBoxAutoRecalc").Checked = false;

		EditCell(configure, 1, "SmallBlind", "20");
		EditCell(configure, 0, "Duration", "00:30:00");

		// Only the typed cells change: row 1's big blind stays 20 and row 3 keeps 15.
		Assert.Equal(new float[] { 5, 20, 0, 15 }, SmallBlinds(data).Take(4));
		Assert.Equal(20F, data.Round[1].BigBlind);
		Assert.Equal(second, data.Round[1].StartTime);
		configure.Close();
	}

	[Fact]
	public void EditHeadersShowsTheCaptionsAndStoresThemInTheSchedule()
	{
		Data data = NewSchedule(4, false);
		// Set before Configure opens, so the dialog's captions must be loaded from the schedule's
		// Strings table.
		data.Strings.AddStringsRow("Blinds", "Blind Level:");
		Configure configure = ShowConfigure(data);
		string shown = null;
		WhenShown<EditHeaders>(editHeaders =>
		{
			shown = Find<TextBox>(editHeaders, "textBoxBlinds").Text;
			Find<TextBox>(editHeaders, "textBoxAnte").Text = "Antes";
			Find<Button>(editHeaders, "buttonOK").PerformClick();
		});
		Find<Button>(configure, "button1").PerformClick();

		Assert.Equal("Blind Level:", shown);
		Assert.Equal("Antes", EditHeaders.Ante);
		Assert.Equal("Antes", data.Strings.FindByKey("Ante").Value);
		Assert.Equal("Blind Level:", data.Strings.FindByKey("Blinds").Value);
		// The untouched default is stored too, so OK writes every caption.
		Assert.Equal("Small Blind", data.Strings.FindByKey("SmallBlind").Value);
		Assert.Equal("Antes", Find<DataGrid>(configure, "dataGrid1").TableStyles[0].GridColumnStyles["Ante"].HeaderText);
		configure.Close();
		EditHeaders.Ante = "Ante";
		EditHeaders.Blinds = "Blinds:";
	}

	[Fact]
	public void AcceptGivesUnfinishedRowsDefaultValuesAndCloses()
	{
		Data data = NewSchedule(4, false);
		Data.RoundRow row = data.Round.NewRoundRow();
		// Added with no values set, which is the state Accept must repair.
		data.Round.AddRoundRow(row);
		Configure configure = ShowConfigure(data);

		Find<Button>(configure, "buttonAccept").PerformClick();

		Assert.True(configure.IsDisposed);
		Assert.Equal((int)RoundAction.Play, row.Action);
		Assert.Equal("New Round", row.Title);
		Assert.Equal(TimeSpan.Zero, row.Duration.TimeOfDay);
		Assert.Equal(0F, row.SmallBlind);
		Assert.False(row.AllowRebuy);
	}

	[Fact]
	public void LoadAndSaveShowThePurchaseNoticeOnly()
	{
		Data data = NewSchedule(4, false);
		int rows = data.Round.Count;
		Configure configure = ShowConfigure(data);
		int notices = 0;
		foreach(string button in new[] { "buttonLoad", "buttonSave" })
		{
			WhenShown<MustPurchase>(notice =>
			{
				notices++;
				Find<Button>(notice, "buttonOK").PerformClick();
			});
			Find<Button>(configure, button).PerformClick();
		}

		Assert.Equal(2, notices);
		// The notices are the only effect: the schedule keeps its row count.
		Assert.Equal(rows, data.Round.Count);
		configure.Close();
	}
}
