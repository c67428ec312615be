/*
 * Lets the user tick rally scoring rules for each gate of the event's course, with one checkbox
 * column per RallyRule type and one row per gate. A label above the grid spells out the Settings
 * penalties that score the rally. On OK each row is read back into the gate at the same index in
 * mGates, and only gates whose rules changed are rewritten; IsUpdated and the event's IsChanged
 * then tell the caller that something needs saving.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.View
{
    /// <summary>
    /// Shows the penalties that score the rally (from the Settings Nav Rally tab) and lets the
    /// user lay scoring rules on each gate of the course. OK writes the rules to the gates.
    /// </summary>
    public class RallyRulesDialog : TTForm
    {
        private EventData mEventData;
        /// <summary>
        /// Row i of the grid is mGates[i]; HandleOK depends on this, and it holds because users
        /// can't add or remove rows.
        /// </summary>
        private List<CourseMark> mGates = new List<CourseMark>();
        private TableLayoutPanel tableLayoutPanel1;
        private Label lbPenalties;
        private DataGridView gridRules;
        private DataGridViewTextBoxColumn GateCol;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button btOk;
        private Button btCancel;

        /// <summary>
        /// Creates the dialog for the gates of a rally event.
        /// </summary>
        public RallyRulesDialog(EventData aEventData)
        {
            InitializeComponent();
            mEventData = aEventData;
            // Column 0 is the gate name, so the rule columns start at 1, and each one keeps its
            // RuleType in Tag for reading back.
            foreach (RallyRule.RuleType lType in Enum.GetValues(typeof(RallyRule.RuleType)))
            {
                DataGridViewCheckBoxColumn lCol = new DataGridViewCheckBoxColumn();
                lCol.HeaderText = new RallyRule(lType).Desc;
                lCol.Name = lType + "Col";
                lCol.Tag = lType;
                gridRules.Columns.Add(lCol);
            }
            // Only gates get a row; the course's other marks are skipped, so rows and course
            // positions need not line up.
            foreach (string lName in mEventData.Course)
            {
                CourseMark lMark = mEventData.GetMark(lName);
                if (lMark.Type != CourseMark.MarkType.Gate)
                    continue;
                mGates.Add(lMark);
                DataGridViewRow lRow = gridRules.Rows[gridRules.Rows.Add()];
                lRow.Cells[0].Value = lMark.Name;
                for (int ii = 1; ii < gridRules.Columns.Count; ii++)
                {
                    // A box starts ticked when the gate already has that rule.
                    lRow.Cells[ii].Value = RallyRule.Has(lMark.RallyRules, (RallyRule.RuleType)gridRules.Columns[ii].Tag);
                }
            }
            lbPenalties.Text = "Penalties (Settings, Nav Rally): one point a second off the expected time at a gate, none under "
                + Settings.RallyMinScoreSeconds.ToString("F2") + " s, at most " + Settings.GateMaxPenalty + " a gate; missed start gate "
                + Settings.StartMissPenalty + ", missed gate " + Settings.GateMissPenalty
                + (Settings.RallyApplyXTDPenalty ? "; XTD " + Settings.RallyXTDPenaltyPerMeter.ToString("F4") + " a meter." : "; no XTD penalty.")
                + (mGates.Count == 0 ? "\nThe course has no gates yet." : "");
            btOk.Click += new EventHandler(HandleOK);
        }

        /// <summary>
        /// True when OK changed the rules of some gate.
        /// </summary>
        public bool IsUpdated { get; private set; }

        private void HandleOK(object sender, EventArgs e)
        {
            // Commits a checkbox that is still being edited, so its last click counts.
            gridRules.EndEdit();
            for (int lRow = 0; lRow < mGates.Count; lRow++)
            {
                List<RallyRule> lRules = new List<RallyRule>();
                for (int ii = 1; ii < gridRules.Columns.Count; ii++)
                {
                    // Compares with true so that a null or false cell both count as unticked.
                    if (true.Equals(gridRules.Rows[lRow].Cells[ii].Value))
                        lRules.Add(new RallyRule((RallyRule.RuleType)gridRules.Columns[ii].Tag));
                }
                CourseMark lGate = mGates[lRow];
                // Rules are compared as comma-joined type names, so order matters: existing [A,B]
                // gives "A,B," and ticked [B,A] gives "B,A,", which counts as a change.
                if (RuleNames(lGate.RallyRules) != RuleNames(lRules.ToArray()))
                {
                    lGate.RallyRules = lRules.ToArray();
                    IsUpdated = true;
                }
            }
            // The event is marked changed only when some gate really changed.
            if (IsUpdated)
                mEventData.IsChanged = true;
            // OK closes even when nothing changed; callers check IsUpdated.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// An empty rule array gives "", so two gates without rules compare equal.
        /// </summary>
        private static string RuleNames(RallyRule[] aRules)
        {
            string lNames = "";
            foreach (RallyRule lRule in aRules)
                lNames += lRule.Type + ",";
            return lNames;
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.lbPenalties = new Label();
            this.gridRules = new DataGridView();
            this.GateCol = new DataGridViewTextBoxColumn();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.btOk = new Button();
            this.btCancel = new Button();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            this.tableLayoutPanel1.Controls.Add(this.lbPenalties, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.gridRules, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 2);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lbPenalties
            // 
            this.lbPenalties.Dock = DockStyle.Fill;
            this.lbPenalties.Margin = new Padding(3, 6, 3, 6);
            this.lbPenalties.MaximumSize = new Size(470, 0);
            this.lbPenalties.AutoSize = true;
            this.lbPenalties.Name = "lbPenalties";
            // 
            // gridRules
            // 
            this.gridRules.AllowUserToAddRows = false;
            this.gridRules.AllowUserToDeleteRows = false;
            this.gridRules.AllowUserToResizeRows = false;
            this.gridRules.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.gridRules.BackgroundColor = SystemColors.ControlLightLight;
            this.gridRules.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridRules.Columns.Add(this.GateCol);
            this.gridRules.Dock = DockStyle.Fill;
            this.gridRules.Name = "gridRules";
            this.gridRules.RowHeadersVisible = false;
            // 
            // GateCol
            // 
            this.GateCol.HeaderText = "Gate";
            this.GateCol.Name = "GateCol";
            this.GateCol.ReadOnly = true;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.btCancel);
            this.flowLayoutPanel1.Controls.Add(this.btOk);
            this.flowLayoutPanel1.Dock = DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = DialogResult.Cancel;
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new Size(75, 26);
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // btOk
            // 
            this.btOk.Name = "btOk";
            this.btOk.Size = new Size(75, 26);
            this.btOk.Text = "OK";
            this.btOk.UseVisualStyleBackColor = true;
            // 
            // RallyRulesDialog
            // 
            this.AcceptButton = this.btOk;
            this.CancelButton = this.btCancel;
            this.ClientSize = new Size(480, 300);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "RallyRulesDialog";
            this.Text = "Rally Scoring Rules";
        }
    }
}
