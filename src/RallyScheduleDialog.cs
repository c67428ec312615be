/*
 * Lets the user edit a rally's start schedule in a grid. Each row shows one boat: start time, a
 * penalties button, GPS name, boat name, skipper, speed, length, optional custom columns and
 * computed expected times at each course mark. The constructor builds mSchedule from the event's
 * schedule and Populate fills the controls. After that, each control handler changes mSchedule and
 * redraws through UpdateGrid, UpdateTimes, UpdateGpsCells and UpdateExpectedTimes. The shared flag
 * mbInOperation stops the nested change events that these programmatic control updates raise.
 * Apply and OK read the grid back, give a changed schedule and start time to the event data, and
 * save it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using SelnoRa.Model;
using System.Globalization;
using SelnoRa.Framework;
using SelnoRa.Reports;

namespace SelnoRa.View
{
	/// <summary>
	/// Start times are held as whole-second offsets after mStartTime, so moving the event start
	/// shifts every displayed time.
	/// </summary>
	public class RallyScheduleDialog : TTForm
	{
        /// <summary>
        /// Number of rows given to a schedule that arrives with no entries.
        /// </summary>
        private const int StartCount = 10;
		
        /// <summary>
        /// Event being edited; it receives the schedule and the start time only in ApplyChanges.
        /// </summary>
        private EventData mEventData;
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private FlowLayoutPanel flowLayoutPanel2;
        private Label label1;
        private NumericUpDown udHour;
        private Label label2;
        private NumericUpDown udMinute;
        private CheckBox cbGpsNameIsBoatName;
        private Label label3;
        private NumericUpDown udRows;
        private Label label4;
        private ComboBox cmbInterval;
        private DataGridView gridSchedule;
        private FlowLayoutPanel flowLayoutPanel3;
        private Button btOk;
        private Button btApply;
        private Button btCancel;
        private Label lbHeader;
        private Panel panel1;
        private Button btInsert;
        private Button btDelete;
        private Button btAdd;
        private Button btMoveDown;
        private Button btMoveUp;
        private FlowLayoutPanel flowLayoutPanel1;
        private Label label6;
        private Button btPrint;
        private ToolTip mTtHour = new ToolTip();
        private ToolTip mTtMin = new ToolTip();
        private ToolTip mTtInterval = new ToolTip();
        private ToolTip mTtCb = new ToolTip();
        private ToolTip mTtRows = new ToolTip();
        private DataGridViewTextBoxColumn StartCol;
        private DataGridViewButtonColumn PenaltiesCol;
        private DataGridViewTextBoxColumn GpsNameCol;
        private DataGridViewTextBoxColumn BoatNameCol;
        private DataGridViewTextBoxColumn SkipperNameCol;
        private DataGridViewTextBoxColumn BoatSpeedCol;
        private DataGridViewTextBoxColumn LengthCol;
        /// <summary>
        /// Index of the last column that is not an expected-time column. It starts at 6 (the
        /// designer columns 0 to 6) and Populate adds one per custom column. UpdateExpectedTimes
        /// removes every column above it; with both custom columns it is 8, so columns from 9 up
        /// are rebuilt.
        /// </summary>
        private int mBaseCols = 6;

        /// <summary>
        /// Event start as currently edited; the hour and minute handlers replace it, and SetTime
        /// and CellToOffset convert offsets against it.
        /// </summary>
        private DateTime mStartTime;
        /// <summary>
        /// Start time when the dialog opened; ApplyChanges writes mStartTime back only if it
        /// differs from this.
        /// </summary>
        private DateTime mOrigStartTime;
        /// <summary>
        /// Working schedule that every edit goes into; it is handed to the event only when
        /// ApplyChanges finds it changed.
        /// </summary>
        private RallySchedule mSchedule;
        /// <summary>
        /// Re-entry guard: set while a handler or Populate changes controls, so the change events
        /// those changes raise return without acting.
        /// </summary>
        private bool mbInOperation;
        /// <summary>
        /// Formats accepted for typed start times: hour and minute with optional seconds, split by
        /// colon, dot, comma or semicolon, so "9.05" and "9:05:30" both parse.
        /// </summary>
        private string[] mDateTimeFormats = new string[] { "H:m", "H.m", "H,m", "H;m",
                                                           "H:m:s", "H.m.s", "H,m,s", "H;m;s",
                                                           "H:m;s", "H;m:s" };
        /// <summary>
        /// Grid rows are added before Populate because Populate reads mSchedule[row.Index] for each
        /// row. Handlers are attached before Populate, which is why Populate raises mbInOperation
        /// while it sets control values.
        /// </summary>
        public RallyScheduleDialog(EventData aEventData)
        {
            InitializeComponent();
            mEventData = aEventData;
            mStartTime = mEventData.StartLocalTime;
            mOrigStartTime = mStartTime;

            mSchedule = new RallySchedule(mEventData.RallySchedule);
            // An empty schedule gets StartCount entries so the grid opens with blank rows to fill.
            if (mSchedule.Count == 0)
            {
                mSchedule.Count = StartCount;
            }

            for (int ii = 0; ii < mSchedule.Count; ii++)
            {
                gridSchedule.Rows.Add();
            }

            udHour.ValueChanged += new EventHandler(HandleHourChanged);
            udMinute.ValueChanged += new EventHandler(HandleMinuteChanged);
            cmbInterval.SelectedIndexChanged += new EventHandler(HandleIntervalChanged);
            cbGpsNameIsBoatName.CheckedChanged += new EventHandler(HandleGpsNameIsBoatNameChanged);
            udRows.ValueChanged += new EventHandler(HandleRowCountChanged);
            btAdd.Click += new EventHandler(HandleAddRow);
            btInsert.Click += new EventHandler(HandleInsertRow);
            btDelete.Click += new EventHandler(HandleDeleteRow);
            btOk.Click += new EventHandler(HandleOK);
            btApply.Click += new EventHandler(HandleApply);
            btCancel.Click += new EventHandler(HandleCancel);
            btMoveUp.Click += new EventHandler(HandleMoveRowUp);
            btMoveDown.Click += new EventHandler(HandleMoveRowDown);

            mTtHour.SetToolTip(udHour, "Start hour");
            mTtMin.SetToolTip(udMinute, "Start minute");
            mTtInterval.SetToolTip(cmbInterval, "Start interval");
            mTtCb.SetToolTip(cbGpsNameIsBoatName, "If checked, the value of the Name field saved to the GPS must match the Boat Name column.\nIf unchecked, the saved GPS name must match the GPS Name column and the track will be mapped to the Boat Name when loaded.\nBest practice is to leave unchecked.");
            mTtRows.SetToolTip(udRows, "Number of rows in table");
            
            Populate();
        }

		
		/// <summary>
		/// Sets every control from mSchedule and the start time while mbInOperation is true, so
		/// none of the handlers attached in the constructor react. It then writes all rows, draws
		/// start, expected-time and GPS cells, and lists any schedule errors in the header.
		/// </summary>
		private void Populate()
		{
            mbInOperation = true;

            udHour.Value = mStartTime.Hour;
            udMinute.Value = mStartTime.Minute;
            cmbInterval.Items.Clear();
            cmbInterval.Items.AddRange(RallySchedule.GetStartIntervalChoices());
            // Setting SelectedIndex raises SelectedIndexChanged; the flag makes
            // HandleIntervalChanged ignore it.
            cmbInterval.SelectedIndex = mSchedule.StartIntervalIndex;
            cbGpsNameIsBoatName.Checked = mSchedule.GpsNameIsBoatName;
            udRows.Value = mSchedule.Count;

            // Column 6 is the length column; its header names the unit that ReadRow and WriteRow
            // convert to and from.
            if (Settings.DefaultLengthUnits == Settings.LengthUnits.Ft)
            {
                gridSchedule.Columns[6].HeaderText = "Boat Length (ft)";
            }
            else
            {
                gridSchedule.Columns[6].HeaderText = "Boat Length (m)";
            }

            // Add custom columns if required 
            if (mSchedule.IsCustomCol1)
            {
                gridSchedule.Columns.Add("CustCol1", mSchedule.CustomCol1);
                // Custom columns become columns 7 and 8, the positions ReadRow and WriteRow use.
                // Raising mBaseCols keeps UpdateExpectedTimes from deleting them.
                mBaseCols++;
            }
            if (mSchedule.IsCustomCol2)
            {
                gridSchedule.Columns.Add("CustCol2", mSchedule.CustomCol2);
                mBaseCols++;
            }

            foreach (DataGridViewRow row in gridSchedule.Rows)
            {
                RallySchedule.BoatData boatData = mSchedule[row.Index];
                WriteRow(row, boatData);
            }

            // UpdateTimes must fill the start cells first, because UpdateExpectedTimes reads each
            // row's start back from cell 0.
            UpdateTimes();
            UpdateExpectedTimes();
            UpdateGpsCells();
            mbInOperation = false;

            // The header turns red only when the schedule reports errors; otherwise it keeps its
            // designer text.
            if (mSchedule.Errors != null && mSchedule.Errors.Length > 0)
            {
                // Errors were found
                lbHeader.Text = "Errors found!  Corrective action is required." + "\n" + string.Join("\n", mSchedule.Errors);
                lbHeader.BackColor = System.Drawing.Color.LightCoral;
            }
 		}

        /// <summary>
        /// Builds the new start on the same date from the new hour and the old minute, dropping any
        /// seconds. AdjustCustomStartOffsets gets the shift before mStartTime changes; going from
        /// 10:00 to 11:00 passes +3600 s. The start cells and expected times are then redrawn
        /// against the new start.
        /// </summary>
        private void HandleHourChanged(object sender, EventArgs e)
        {
            if (!mbInOperation)
            {
                mbInOperation = true;
                DateTime newStartTime = mStartTime.Date + new TimeSpan((int)udHour.Value, mStartTime.Minute, 0);
                mSchedule.AdjustCustomStartOffsets(newStartTime - mStartTime);
                mStartTime = newStartTime;
                UpdateTimes();
                UpdateExpectedTimes();
                mbInOperation = false;
            }
        }

        /// <summary>
        /// Same as HandleHourChanged but for the minute; 10:00 to 10:15 passes +900 s to
        /// AdjustCustomStartOffsets.
        /// </summary>
        private void HandleMinuteChanged(object sender, EventArgs e)
        {
            if (!mbInOperation)
            {
                mbInOperation = true;
                DateTime newStartTime = mStartTime.Date + new TimeSpan(mStartTime.Hour, (int)udMinute.Value, 0);
                mSchedule.AdjustCustomStartOffsets(newStartTime - mStartTime);
                mStartTime = newStartTime;
                UpdateTimes();
                UpdateExpectedTimes();
                mbInOperation = false;
            }
        }

        /// <summary>
        /// Switching away from the Custom interval asks for confirmation first. If the user
        /// declines, the old selection is restored while the flag is still set, so the event raised
        /// by that restore is ignored.
        /// </summary>
        private void HandleIntervalChanged(object sender, EventArgs e)
        {
            if (!mbInOperation)
            {
                if (cmbInterval.SelectedIndex == -1)
                {
                    // Combobox is being injitalized.  Ignore this handler.
                    return;
                }

                mbInOperation = true;

                if (mSchedule.StartIntervalName == "Custom")
                {
                    DialogResult result = MessageBox.Show("Custom start times will lost.  Continue?", "Changing from Custom Start Interval", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        cmbInterval.SelectedIndex = mSchedule.StartIntervalIndex;
                        mbInOperation = false;
                        return;
                    }
                }

                // The interval is stored by its display name. UpdateGrid then reads
                // StartIntervalSeconds to choose how start cells are drawn.
                mSchedule.StartIntervalName = cmbInterval.SelectedItem.ToString();

                UpdateGrid();
                mbInOperation = false;
            }
        }

        private void HandleGpsNameIsBoatNameChanged(object sender, EventArgs e)
        {
            if (!mbInOperation)
            {
                mbInOperation = true;
                mSchedule.GpsNameIsBoatName = cbGpsNameIsBoatName.Checked;
                UpdateGpsCells();
                mbInOperation = false;
            }
        }

        /// <summary>
        /// Resizes the schedule first and then adds or removes grid rows at the end to match. Going
        /// from 10 rows to 7 removes indices 9, 8 and 7, so grid row i keeps matching schedule
        /// entry i. HandleAddRow also reaches this handler by raising udRows.
        /// </summary>
        private void HandleRowCountChanged(object sender, EventArgs e)
        {
            if (!mbInOperation)
            {
                mbInOperation = true;

                mSchedule.Count = (int)udRows.Value;

                int existingRows = gridSchedule.Rows.Count;
                for (int ii = existingRows; ii < mSchedule.Count; ii++)
                {
                    gridSchedule.Rows.Add();
                }
                for (int ii = existingRows; ii > mSchedule.Count; ii--)
                {
                    gridSchedule.Rows.RemoveAt(ii - 1);
                }

                UpdateGrid();
                mbInOperation = false;
            }
        }

        /// <summary>
        /// Acts only when exactly one cell is selected, and inserts a blank row above that cell's
        /// row. Grid and schedule get the insert at the same index so their rows stay aligned.
        /// udRows is updated while the flag is set, so HandleRowCountChanged does not resize the
        /// grid a second time.
        /// </summary>
        private void HandleInsertRow(object sender, EventArgs e)
        {
            int index = -1;
            if (gridSchedule.SelectedCells.Count == 1)
            {
                index = gridSchedule.SelectedCells[0].RowIndex;
            }
            if (!mbInOperation && index != -1)
            {
                mbInOperation = true;

                gridSchedule.Rows.Insert(index, new DataGridViewRow());

                mSchedule.Insert(index);

                udRows.Value = mSchedule.Count;
                UpdateGrid();
               
                mbInOperation = false;
            }
        }

        /// <summary>
        /// Removes the selected row from the grid and the schedule at the same index, then syncs
        /// udRows under the flag so HandleRowCountChanged stays idle.
        /// </summary>
        private void HandleDeleteRow(object sender, EventArgs e)
        {
            int index = -1;
            if (gridSchedule.SelectedCells.Count == 1)
            {
                index = gridSchedule.SelectedCells[0].RowIndex;
            }
            if (!mbInOperation && index != -1)
            {
                mbInOperation = true;

                gridSchedule.Rows.RemoveAt(index);

                mSchedule.RemoveAt(index);

                udRows.Value = mSchedule.Count;
                UpdateGrid();
                mbInOperation = false;
            }
        }

        /// <summary>
        /// Only raises the row spinner; HandleRowCountChanged then appends the row and updates the
        /// schedule.
        /// </summary>
        private void HandleAddRow(object sender, EventArgs e)
        {
            udRows.Value = mSchedule.Count + 1;
        }

        /// <summary>
        /// Needs one selected cell below the first row. Both rows are read from the grid before any
        /// row moves, and the schedule entries are swapped. The grid rows are then rearranged as
        /// the comment below describes, leaving the former upper row at index.
        /// </summary>
        private void HandleMoveRowUp(object sender, EventArgs e)
        {
            int index = -1;
            if (gridSchedule.SelectedCells.Count == 1)
            {
                index = gridSchedule.SelectedCells[0].RowIndex;
            }
            if (!mbInOperation && index > 0)
            {
                mbInOperation = true;

                RallySchedule.BoatData rowData = ReadRow(gridSchedule.Rows[index]);
                RallySchedule.BoatData otherData = ReadRow(gridSchedule.Rows[index - 1]);
                mSchedule[index - 1] = rowData;
                mSchedule[index] = otherData;
                // A blank row is inserted above. The original row shifts to index + 1 and is
                // removed, and its data is written into the blank row. Its start time is written
                // too; UpdateGrid recomputes fixed start times.
                gridSchedule.Rows.Insert(index - 1, new DataGridViewRow());
                gridSchedule.Rows.RemoveAt(index + 1);
                WriteRow(gridSchedule.Rows[index - 1], rowData);
                SetTime(gridSchedule.Rows[index - 1].Cells[0], rowData.StartOffset);

                // UpdateGrid reads every row back into the schedule, so grid and schedule end in
                // the same order.
                UpdateGrid();
                mbInOperation = false;
            }
        }

        /// <summary>
        /// Needs one selected cell with a row below it. A blank row goes in just below the lower
        /// neighbour, or is appended when that neighbour is last. Removing the original then shifts
        /// the neighbour up to index and the blank to index + 1. With rows A at 2 and B at 3 of 5:
        /// the blank goes in at 4, row 2 is removed, B sits at 2, and A is written into 3.
        /// </summary>
        private void HandleMoveRowDown(object sender, EventArgs e)
        {
            int index = -1;
            if (gridSchedule.SelectedCells.Count == 1)
            {
                index = gridSchedule.SelectedCells[0].RowIndex;
            }
            if (!mbInOperation && index != -1 && (index + 1) < gridSchedule.Rows.Count)
            {
                mbInOperation = true;

                RallySchedule.BoatData rowData = ReadRow(gridSchedule.Rows[index]);
                RallySchedule.BoatData otherData = ReadRow(gridSchedule.Rows[index + 1]);
                mSchedule[index + 1] = rowData;
                mSchedule[index] = otherData;
                if ((index + 2) < gridSchedule.Rows.Count)
                {
                    gridSchedule.Rows.Insert(index + 2, new DataGridViewRow());
                }
                else
                {
                    gridSchedule.Rows.Add();
                }
                gridSchedule.Rows.RemoveAt(index);
                WriteRow(gridSchedule.Rows[index + 1], rowData);
                SetTime(gridSchedule.Rows[index + 1].Cells[0], rowData.StartOffset);

                UpdateGrid();
                mbInOperation = false;
            }
        }

        /// <summary>
        /// Setting DialogResult on a form shown as a dialog closes it after the changes are saved.
        /// </summary>
        private void HandleOK(object sender, EventArgs e)
        {
            ApplyChanges();
            this.DialogResult = DialogResult.OK;
        }

        private void HandleApply(object sender, EventArgs e)
        {
            ApplyChanges();
        }

        /// <summary>
        /// UpdateGrid pulls pending grid edits into mSchedule, unless an operation is already
        /// running. The schedule and start time are handed over only when changed, but the event is
        /// saved on every call.
        /// </summary>
        private void ApplyChanges()
        {
            if (!mbInOperation)
            {
                mbInOperation = true;
                UpdateGrid();
                mbInOperation = false;
            }
            if (mSchedule.IsChanged)
            {
                mEventData.RallySchedule = mSchedule;
            }
            if (mStartTime != mOrigStartTime)
            {
                mEventData.StartLocalTime = mStartTime;
            }
            TrackLibrarian.SaveEventData(mEventData);
        }

        /// <summary>
        /// Nothing is written here. The button's DialogResult closes the dialog, and the event
        /// keeps whatever was last applied.
        /// </summary>
        private void HandleCancel(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// With a negative interval (custom) the start cells are the source of start times, so they
        /// are parsed into offsets before UpdateTimes redraws them from the schedule. Every row is
        /// then read back, and the GPS cells and expected times are redrawn.
        /// </summary>
        private void UpdateGrid()
        {
            if (mSchedule.StartIntervalSeconds < 0)
            {
                // Start times are manually editable - update from cell values
                for (int ii = 0; ii < mSchedule.Count; ii++)
                {
                    DataGridViewCell cell = gridSchedule.Rows[ii].Cells[0];
                    int startOffset = CellToOffset(cell);
                    RallySchedule.BoatData boatData = mSchedule[ii];
                    if (boatData.StartOffset != startOffset)
                    {
                        boatData.StartOffset = startOffset;
                    }
                }
            }
            UpdateTimes();
            foreach (DataGridViewRow row in gridSchedule.Rows)
            {
                UpdateRow(row);
            }
            UpdateGpsCells();
            UpdateExpectedTimes();
        }

        private void UpdateRow(DataGridViewRow aRow)
        {
            mSchedule[aRow.Index] = ReadRow(aRow);
        }

        /// <summary>
        /// Starts from the existing schedule entry, so fields without a grid cell are kept.
        /// Columns: 0 start, 2 GPS name, 3 boat name, 4 skipper, 5 speed, 6 length, 7 on custom.
        /// With GpsNameIsBoatName set, column 2 is ignored and the GPS name copies the boat name.
        /// </summary>
        private RallySchedule.BoatData ReadRow(DataGridViewRow aRow)
        {
            RallySchedule.BoatData retval = mSchedule[aRow.Index];
            retval.StartOffset = CellToOffset(aRow.Cells[0]);
            retval.BoatName = CellText(aRow.Cells[3]);
            if (!mSchedule.GpsNameIsBoatName)
            {
                retval.GpsBoatName = CellText(aRow.Cells[2]);
            }
            else
            {
                retval.GpsBoatName = retval.BoatName;
            }
            retval.SkipperName = CellText(aRow.Cells[4]);
            // A failed parse sets the value to 0, so a blank or "abc" speed reads as 0 knots.
            // UpdateExpectedTimes then leaves that row's expected times empty.
            double.TryParse(CellText(aRow.Cells[5]), out retval.SpeedKnots);
            double.TryParse(CellText(aRow.Cells[6]), out retval.LengthMeter);

            if (Settings.DefaultLengthUnits == Settings.LengthUnits.Ft)
            {
                // Length typed in feet is converted so the schedule always holds meters.
                retval.LengthMeter = TtMath.LengthMeter(retval.LengthMeter);
            }
            int cellIt = 7;
            if (mSchedule.IsCustomCol1)
            {
                retval.CustomVal1 = CellText(aRow.Cells[cellIt++]);
            }
            if (mSchedule.IsCustomCol2)
            {
                retval.CustomVal2 = CellText(aRow.Cells[cellIt++]);
            }

            return retval;
        }

        /// <summary>
        /// Start cell 0 is not written here; callers fill it through UpdateTimes or SetTime. The
        /// BoatData is kept in the penalties cell's Tag for the button handler. Speed and length
        /// are shown to one decimal, so 6.27 appears as "6.3".
        /// </summary>
        private void WriteRow(DataGridViewRow aRow, RallySchedule.BoatData aBoatData)
        {
            int judgedPenalty = aBoatData.JudgedPenalty;
            aRow.Cells[1].Value = judgedPenalty.ToString();
            aRow.Cells[1].Tag = aBoatData;

            if (!mSchedule.GpsNameIsBoatName)
            {
                aRow.Cells[2].Value = aBoatData.GpsBoatName;
            }
            else
            {
                aRow.Cells[2].Value = aBoatData.BoatName;
            }
            aRow.Cells[3].Value = aBoatData.BoatName;
            aRow.Cells[4].Value = aBoatData.SkipperName;
            aRow.Cells[5].Value = aBoatData.SpeedKnots.ToString("F1");
            if (Settings.DefaultLengthUnits == Settings.LengthUnits.Ft)
            {
                aRow.Cells[6].Value = TtMath.LengthFeet(aBoatData.LengthMeter).ToString("F1");
            }
            else
            {
                aRow.Cells[6].Value = aBoatData.LengthMeter.ToString("F1");
            }
            int cellIt = 7;
            if (mSchedule.IsCustomCol1)
            {
                aRow.Cells[cellIt++].Value = aBoatData.CustomVal1;
            }
            if (mSchedule.IsCustomCol2)
            {
                aRow.Cells[cellIt++].Value = aBoatData.CustomVal2;
            }
        }

        /// <summary>
        /// Draws start cells in one of three modes set by StartIntervalSeconds. Negative: the
        /// stored offsets, editable. Zero: blank and read-only. Positive: read-only, with the first
        /// boat one interval after the event start; at 10:00 with 300 s, rows show 10:05, 10:10,
        /// 10:15.
        /// </summary>
        private void UpdateTimes()
        {
            int curOffset = 0;
            for (int ii = 0; ii < mSchedule.Count; ii++)
            {
                DataGridViewCell cell = gridSchedule.Rows[ii].Cells[0];
                if (mSchedule.StartIntervalSeconds < 0)
                {
                    SetTime(cell, mSchedule[ii].StartOffset);
                    cell.ReadOnly = false;
                    cell.Style.BackColor = Color.White;
                }
                else if (mSchedule.StartIntervalSeconds == 0)
                {
                    cell.Value = string.Empty;
                    cell.ReadOnly = true;
                    cell.Style.BackColor = Color.LightGray;
                }
                else
                {
                    curOffset += mSchedule.StartIntervalSeconds;
                    SetTime(cell, curOffset);
                    cell.ReadOnly = true;
                    cell.Style.BackColor = Color.LightGray;
                }
            }
        }

        /// <summary>
        /// Follows the checkbox. When checked, column 2 mirrors the boat name and is locked;
        /// otherwise it shows the stored GPS name and can be edited.
        /// </summary>
        private void UpdateGpsCells()
        {
            foreach (DataGridViewRow row in gridSchedule.Rows)
            {
                DataGridViewCell cell = row.Cells[2];
                if (cbGpsNameIsBoatName.Checked)
                {
                    cell.Value = mSchedule[row.Index].BoatName;
                    cell.ReadOnly = true;
                    cell.Style.BackColor = Color.LightGray;
                }
                else
                {
                    cell.Value = mSchedule[row.Index].GpsBoatName;
                    cell.ReadOnly = false;
                    cell.Style.BackColor = Color.White;
                }
            }
        }

        /// <summary>
        /// Rebuilds the expected-time columns from scratch: it drops every column above mBaseCols,
        /// then adds one per course mark except RListLine marks, and finally Finish. A trailing "*"
        /// marks a mark that has rally rules.
        /// </summary>
        private void UpdateExpectedTimes()
        {
            for (int ii = gridSchedule.Columns.Count - 1; ii > mBaseCols; ii--)
            {
                gridSchedule.Columns.RemoveAt(ii);
            }
            foreach (string markId in mEventData.Course)
            {
                CourseMark mark = mEventData.GetMark(markId);
                if (mark.Type != CourseMark.MarkType.RListLine)
                {
                    string label = mark.Name;
                    if (mark.RallyRules.Length > 0)
                    {
                        label += "*";
                    }
                    AddExpectedTimeColumn(label, mark);
                }
            }
            AddExpectedTimeColumn("Finish", mEventData.Finish);
        }

        /// <summary>
        /// For each row, expected time = event start + start offset from cell 0 + 0.5 s + travel
        /// time at the row's speed. With start 10:00, offset 300 and a 1 h travel time, the cell
        /// shows 11:05:00. Zero speed leaves the cell empty.
        /// </summary>
        private void AddExpectedTimeColumn(string aColLabel, CourseMark aMark)
        {
            RallyResults rallyResults = mEventData.RallyResults;

            int colIndex = gridSchedule.Columns.Add(aMark.Name + "Col", aColLabel);
            gridSchedule.Columns[colIndex].SortMode = DataGridViewColumnSortMode.NotSortable;

            foreach (DataGridViewRow row in gridSchedule.Rows)
            {
                DataGridViewCell cell = row.Cells[colIndex];

                double aKmh = TtMath.SpeedKmh(mSchedule[row.Index].SpeedKnots);
                if (aKmh == 0)
                {
                    cell.Value = string.Empty;
                }
                else
                {
                    TimeSpan travelTime = rallyResults.GetExpectedTime(aMark, aKmh);
                    DateTime time = mStartTime + System.TimeSpan.FromSeconds(CellToOffset(row.Cells[0]) + 0.5) + travelTime;
                    cell.Value = time.ToString("HH:mm:ss");
                }
                cell.ReadOnly = true;
                cell.Style.BackColor = Color.LightGray;
            }
        }

        /// <summary>
        /// Converts a start cell's text to seconds after the event start by comparing times of day
        /// only. With start 10:00, "10:05" gives 300 and "9:55" gives -300. Blank or unparsable
        /// text gives 0.
        /// </summary>
        private int CellToOffset(DataGridViewCell aCell)
        {
            DateTime time;
            if (DateTime.TryParseExact(CellText(aCell),
                                  mDateTimeFormats,
                                  TtMath.DateTimeFormat,
                                  DateTimeStyles.AllowWhiteSpaces,
                                  out time))
            {
                return (int)(time.TimeOfDay - mStartTime.TimeOfDay).TotalSeconds;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Shows start + offset as HH:mm:ss or HH:mm depending on the setting; at 10:00, an offset
        /// of 90 shows "10:01:30" or "10:01".
        /// </summary>
        private void SetTime(DataGridViewCell aCell, int aSeconds)
        {
            DateTime time = mStartTime + new System.TimeSpan(0, 0, aSeconds);
            if (Settings.RallyShowStartSeconds)
            {
                aCell.Value = time.ToString("HH:mm:ss");
            }
            else
            {
                aCell.Value = time.ToString("HH:mm");
            }
        }

        /// <summary>
        /// Null-safe text of a cell; a null cell or value gives an empty string.
        /// </summary>
        private string CellText(DataGridViewCell aCell)
        {
            if (aCell == null || aCell.Value == null)
            {
                return String.Empty;
            }
            else
            {
                return aCell.Value.ToString();
            }
        }

        /// <summary>
        /// Builds an HTML report from the event data and opens the file with the shell; any error
        /// during creation or launch is shown in a message box.
        /// </summary>
        private void btPrint_Click(object sender, EventArgs e)
        {
            try
            {
                ReportWriter writer = ReportFactory.CreateRallyReporter(mEventData, "Rally Schedule");
                string filename = writer.CreateHtmlReport();
                System.Diagnostics.Process.Start(filename);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Unable to Create Report", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Column 1 holds the penalties buttons and RowIndex -1 is the header row. The dialog edits
        /// the BoatData stored in the cell's Tag, and on OK the button text is refreshed with the
        /// new penalty.
        /// </summary>
        private void gridSchedule_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Handle penalties button clicked on this row
            if (e.ColumnIndex == 1 && e.RowIndex != -1)
            {
                DataGridViewCell cell = gridSchedule.Rows[e.RowIndex].Cells[e.ColumnIndex];
                RallySchedule.BoatData boatData = cell.Tag as RallySchedule.BoatData;
                if (boatData != null)
                {
                    RallyJudgedPenaltiesDialog dlg = new RallyJudgedPenaltiesDialog(boatData, false);
                    DialogResult result = dlg.ShowDialog(this);
                    if (result == System.Windows.Forms.DialogResult.OK)
                    {
                        cell.Value = boatData.JudgedPenalty.ToString();
                    }
                }
            }
        }

		
		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only components owned by the designer container are released here.
			if( disposing && components != null )
			{
				components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RallyScheduleDialog));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.udHour = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.udMinute = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbInterval = new System.Windows.Forms.ComboBox();
            this.cbGpsNameIsBoatName = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.udRows = new System.Windows.Forms.NumericUpDown();
            this.btPrint = new System.Windows.Forms.Button();
            this.gridSchedule = new System.Windows.Forms.DataGridView();
            this.StartCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PenaltiesCol = new System.Windows.Forms.DataGridViewButtonColumn();
            this.GpsNameCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BoatNameCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SkipperNameCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BoatSpeedCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LengthCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.btOk = new System.Windows.Forms.Button();
            this.btApply = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbHeader = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.label6 = new System.Windows.Forms.Label();
            this.btAdd = new System.Windows.Forms.Button();
            this.btInsert = new System.Windows.Forms.Button();
            this.btDelete = new System.Windows.Forms.Button();
            this.btMoveUp = new System.Windows.Forms.Button();
            this.btMoveDown = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udHour)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udMinute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udRows)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSchedule)).BeginInit();
            this.flowLayoutPanel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.gridSchedule, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel3, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(881, 464);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // flowLayoutPanel2
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.flowLayoutPanel2, 2);
            this.flowLayoutPanel2.Controls.Add(this.label1);
            this.flowLayoutPanel2.Controls.Add(this.udHour);
            this.flowLayoutPanel2.Controls.Add(this.label2);
            this.flowLayoutPanel2.Controls.Add(this.udMinute);
            this.flowLayoutPanel2.Controls.Add(this.label4);
            this.flowLayoutPanel2.Controls.Add(this.cmbInterval);
            this.flowLayoutPanel2.Controls.Add(this.cbGpsNameIsBoatName);
            this.flowLayoutPanel2.Controls.Add(this.label3);
            this.flowLayoutPanel2.Controls.Add(this.udRows);
            this.flowLayoutPanel2.Controls.Add(this.btPrint);
            this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(0, 60);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(881, 30);
            this.flowLayoutPanel2.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Event Start: ";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // udHour
            // 
            this.udHour.Location = new System.Drawing.Point(72, 3);
            this.udHour.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.udHour.Name = "udHour";
            this.udHour.Size = new System.Drawing.Size(39, 20);
            this.udHour.TabIndex = 1;
            this.udHour.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(114, 6);
            this.label2.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(10, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = ":";
            // 
            // udMinute
            // 
            this.udMinute.Location = new System.Drawing.Point(127, 3);
            this.udMinute.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.udMinute.Name = "udMinute";
            this.udMinute.Size = new System.Drawing.Size(39, 20);
            this.udMinute.TabIndex = 3;
            this.udMinute.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(183, 6);
            this.label4.Margin = new System.Windows.Forms.Padding(14, 6, 3, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Interval:";
            // 
            // cmbInterval
            // 
            this.cmbInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInterval.FormattingEnabled = true;
            this.cmbInterval.Location = new System.Drawing.Point(234, 3);
            this.cmbInterval.Name = "cmbInterval";
            this.cmbInterval.Size = new System.Drawing.Size(81, 21);
            this.cmbInterval.TabIndex = 8;
            this.cmbInterval.TabStop = false;
            // 
            // cbGpsNameIsBoatName
            // 
            this.cbGpsNameIsBoatName.AutoSize = true;
            this.cbGpsNameIsBoatName.Location = new System.Drawing.Point(332, 6);
            this.cbGpsNameIsBoatName.Margin = new System.Windows.Forms.Padding(14, 6, 3, 3);
            this.cbGpsNameIsBoatName.Name = "cbGpsNameIsBoatName";
            this.cbGpsNameIsBoatName.Size = new System.Drawing.Size(144, 17);
            this.cbGpsNameIsBoatName.TabIndex = 4;
            this.cbGpsNameIsBoatName.TabStop = false;
            this.cbGpsNameIsBoatName.Text = "GPS Name = Boat Name";
            this.cbGpsNameIsBoatName.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(493, 6);
            this.label3.Margin = new System.Windows.Forms.Padding(14, 6, 3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(84, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Number of rows:";
            // 
            // udRows
            // 
            this.udRows.Location = new System.Drawing.Point(583, 3);
            this.udRows.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.udRows.Name = "udRows";
            this.udRows.Size = new System.Drawing.Size(53, 20);
            this.udRows.TabIndex = 6;
            this.udRows.TabStop = false;
            // 
            // btPrint
            // 
            this.btPrint.Location = new System.Drawing.Point(653, 3);
            this.btPrint.Margin = new System.Windows.Forms.Padding(14, 3, 3, 3);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new System.Drawing.Size(50, 23);
            this.btPrint.TabIndex = 9;
            this.btPrint.TabStop = false;
            this.btPrint.Text = "Print";
            this.btPrint.UseVisualStyleBackColor = true;
            this.btPrint.Click += new System.EventHandler(this.btPrint_Click);
            // 
            // gridSchedule
            // 
            this.gridSchedule.AllowUserToAddRows = false;
            this.gridSchedule.AllowUserToOrderColumns = true;
            this.gridSchedule.AllowUserToResizeColumns = false;
            this.gridSchedule.AllowUserToResizeRows = false;
            this.gridSchedule.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.gridSchedule.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridSchedule.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.StartCol,
            this.PenaltiesCol,
            this.GpsNameCol,
            this.BoatNameCol,
            this.SkipperNameCol,
            this.BoatSpeedCol,
            this.LengthCol});
            this.tableLayoutPanel1.SetColumnSpan(this.gridSchedule, 2);
            this.gridSchedule.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridSchedule.Location = new System.Drawing.Point(3, 93);
            this.gridSchedule.MultiSelect = false;
            this.gridSchedule.Name = "gridSchedule";
            this.gridSchedule.RowHeadersVisible = false;
            this.gridSchedule.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gridSchedule.Size = new System.Drawing.Size(875, 328);
            this.gridSchedule.TabIndex = 2;
            this.gridSchedule.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridSchedule_CellContentClick);
            // 
            // StartCol
            // 
            this.StartCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.StartCol.Frozen = true;
            this.StartCol.HeaderText = "Start";
            this.StartCol.MaxInputLength = 20;
            this.StartCol.MinimumWidth = 60;
            this.StartCol.Name = "StartCol";
            this.StartCol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.StartCol.Width = 60;
            // 
            // PenaltiesCol
            // 
            this.PenaltiesCol.Frozen = true;
            this.PenaltiesCol.HeaderText = "Penalties";
            this.PenaltiesCol.Name = "PenaltiesCol";
            this.PenaltiesCol.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.PenaltiesCol.Width = 56;
            // 
            // GpsNameCol
            // 
            this.GpsNameCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.GpsNameCol.Frozen = true;
            this.GpsNameCol.HeaderText = "GPS Name";
            this.GpsNameCol.MinimumWidth = 10;
            this.GpsNameCol.Name = "GpsNameCol";
            this.GpsNameCol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.GpsNameCol.Width = 66;
            // 
            // BoatNameCol
            // 
            this.BoatNameCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.BoatNameCol.Frozen = true;
            this.BoatNameCol.HeaderText = "Boat Name";
            this.BoatNameCol.Name = "BoatNameCol";
            this.BoatNameCol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.BoatNameCol.Width = 66;
            // 
            // SkipperNameCol
            // 
            this.SkipperNameCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.SkipperNameCol.HeaderText = "Skipper Name";
            this.SkipperNameCol.Name = "SkipperNameCol";
            this.SkipperNameCol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SkipperNameCol.Width = 80;
            // 
            // BoatSpeedCol
            // 
            this.BoatSpeedCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.BoatSpeedCol.HeaderText = "Speed (Knots)";
            this.BoatSpeedCol.Name = "BoatSpeedCol";
            this.BoatSpeedCol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.BoatSpeedCol.Width = 80;
            // 
            // LengthCol
            // 
            this.LengthCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.LengthCol.HeaderText = "Boat Length";
            this.LengthCol.Name = "LengthCol";
            this.LengthCol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.LengthCol.Width = 71;
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.Controls.Add(this.btOk);
            this.flowLayoutPanel3.Controls.Add(this.btApply);
            this.flowLayoutPanel3.Controls.Add(this.btCancel);
            this.flowLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel3.Location = new System.Drawing.Point(531, 427);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.flowLayoutPanel3.Size = new System.Drawing.Size(347, 34);
            this.flowLayoutPanel3.TabIndex = 3;
            // 
            // btOk
            // 
            this.btOk.Location = new System.Drawing.Point(269, 3);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(75, 26);
            this.btOk.TabIndex = 0;
            this.btOk.Text = "OK";
            this.btOk.UseVisualStyleBackColor = true;
            // 
            // btApply
            // 
            this.btApply.Location = new System.Drawing.Point(188, 3);
            this.btApply.Name = "btApply";
            this.btApply.Size = new System.Drawing.Size(75, 26);
            this.btApply.TabIndex = 1;
            this.btApply.Text = "Apply";
            this.btApply.UseVisualStyleBackColor = true;
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(107, 3);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 26);
            this.btCancel.TabIndex = 2;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tableLayoutPanel1.SetColumnSpan(this.panel1, 2);
            this.panel1.Controls.Add(this.lbHeader);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(881, 60);
            this.panel1.TabIndex = 4;
            // 
            // lbHeader
            // 
            this.lbHeader.AutoSize = true;
            this.lbHeader.Location = new System.Drawing.Point(9, 4);
            this.lbHeader.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
            this.lbHeader.Name = "lbHeader";
            this.lbHeader.Size = new System.Drawing.Size(650, 39);
            this.lbHeader.TabIndex = 0;
            this.lbHeader.Text = resources.GetString("lbHeader.Text");
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.label6);
            this.flowLayoutPanel1.Controls.Add(this.btAdd);
            this.flowLayoutPanel1.Controls.Add(this.btInsert);
            this.flowLayoutPanel1.Controls.Add(this.btDelete);
            this.flowLayoutPanel1.Controls.Add(this.btMoveUp);
            this.flowLayoutPanel1.Controls.Add(this.btMoveDown);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 427);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(522, 34);
            this.flowLayoutPanel1.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 6);
            this.label6.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(67, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Row Editing:";
            // 
            // btAdd
            // 
            this.btAdd.Location = new System.Drawing.Point(73, 3);
            this.btAdd.Name = "btAdd";
            this.btAdd.Size = new System.Drawing.Size(65, 26);
            this.btAdd.TabIndex = 2;
            this.btAdd.Text = "Add";
            this.btAdd.UseVisualStyleBackColor = true;
            // 
            // btInsert
            // 
            this.btInsert.Location = new System.Drawing.Point(144, 3);
            this.btInsert.Name = "btInsert";
            this.btInsert.Size = new System.Drawing.Size(65, 26);
            this.btInsert.TabIndex = 1;
            this.btInsert.Text = "Insert";
            this.btInsert.UseVisualStyleBackColor = true;
            // 
            // btDelete
            // 
            this.btDelete.Location = new System.Drawing.Point(215, 3);
            this.btDelete.Name = "btDelete";
            this.btDelete.Size = new System.Drawing.Size(65, 26);
            this.btDelete.TabIndex = 0;
            this.btDelete.Text = "Delete";
            this.btDelete.UseVisualStyleBackColor = true;
            // 
            // btMoveUp
            // 
            this.btMoveUp.Image = global::SelnoRa.View.Properties.Resources.up;
            this.btMoveUp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btMoveUp.Location = new System.Drawing.Point(286, 3);
            this.btMoveUp.Name = "btMoveUp";
            this.btMoveUp.Size = new System.Drawing.Size(65, 26);
            this.btMoveUp.TabIndex = 3;
            this.btMoveUp.Text = "Move";
            this.btMoveUp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btMoveUp.UseVisualStyleBackColor = true;
            // 
            // btMoveDown
            // 
            this.btMoveDown.Image = global::SelnoRa.View.Properties.Resources.down;
            this.btMoveDown.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btMoveDown.Location = new System.Drawing.Point(357, 3);
            this.btMoveDown.Name = "btMoveDown";
            this.btMoveDown.Size = new System.Drawing.Size(65, 26);
            this.btMoveDown.TabIndex = 4;
            this.btMoveDown.Text = "Move";
            this.btMoveDown.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btMoveDown.UseVisualStyleBackColor = true;
            // 
            // RallyScheduleDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(881, 464);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(820, 370);
            this.Name = "RallyScheduleDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Rally Schedule";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udHour)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udMinute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udRows)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSchedule)).EndInit();
            this.flowLayoutPanel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}
