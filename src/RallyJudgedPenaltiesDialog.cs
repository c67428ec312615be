/*
 * Edits one boat's judged penalties in a two-column grid of points and reason, working on text
 * copies so that Cancel leaves the boat as it was. The total under the grid is recomputed after
 * each cell edit, and OK parses every row and only then replaces the boat's penalty list. In
 * read-only mode rows can't be added, changed or removed and OK is disabled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SelnoRa.Model;

namespace SelnoRa.View
{
    /// <summary>
    /// Lists the judge-imposed penalties of one boat (points and reason) and lets the judge add,
    /// change or remove them. OK writes them back to the boat; the boat's JudgedPenalty is their sum.
    /// </summary>
    public class RallyJudgedPenaltiesDialog : TTForm
    {
        /// <summary>
        /// The boat whose Penalties list is cleared and refilled on OK; nothing touches it before
        /// then.
        /// </summary>
        private RallySchedule.BoatData mBoatData;
        private TableLayoutPanel tableLayoutPanel1;
        private Label lbHeader;
        private DataGridView gridPenalties;
        private DataGridViewTextBoxColumn PointsCol;
        private DataGridViewTextBoxColumn ReasonCol;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button btOk;
        private Button btCancel;
        private Label lbTotal;

        /// <summary>
        /// Creates the dialog for a boat; with aReadOnly the penalties are only shown.
        /// </summary>
        public RallyJudgedPenaltiesDialog(RallySchedule.BoatData aBoatData, bool aReadOnly)
        {
            InitializeComponent();
            mBoatData = aBoatData;
            Text = "Judged Penalties - " + aBoatData.BoatName;
            foreach (RallySchedule.BoatData.Penalty lPenalty in aBoatData.Penalties)
            {
                // Points go in as text, so HandleOK and ShowTotal must parse them back.
                gridPenalties.Rows.Add(lPenalty.Points.ToString(), lPenalty.Reason);
            }
            gridPenalties.ReadOnly = aReadOnly;
            gridPenalties.AllowUserToAddRows = !aReadOnly;
            gridPenalties.AllowUserToDeleteRows = !aReadOnly;
            // With OK disabled, Cancel is the only way to close a read-only dialog.
            btOk.Enabled = !aReadOnly;
            gridPenalties.CellEndEdit += new DataGridViewCellEventHandler(HandleCellEndEdit);
            btOk.Click += new EventHandler(HandleOK);
            ShowTotal();
        }

        private void HandleCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            ShowTotal();
        }

        // Reads the rows back into the boat. A row without points is dropped; points that are not
        // a whole number keep the dialog open with a message.
        private void HandleOK(object sender, EventArgs e)
        {
            List<RallySchedule.BoatData.Penalty> lPenalties = new List<RallySchedule.BoatData.Penalty>();
            foreach (DataGridViewRow lRow in gridPenalties.Rows)
            {
                // The grid's blank row for new entries holds no penalty.
                if (lRow.IsNewRow)
                    continue;
                string lPoints = Convert.ToString(lRow.Cells[0].Value).Trim();
                if (lPoints.Length == 0)
                    continue;
                int lValue;
                if (!int.TryParse(lPoints, out lValue))
                {
                    MessageBox.Show(this, "Penalty points must be a whole number: " + lPoints, "Judged Penalties", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Moves the cursor to the bad cell so the judge can correct it while the
                    // dialog stays open.
                    gridPenalties.CurrentCell = lRow.Cells[0];
                    return;
                }
                lPenalties.Add(new RallySchedule.BoatData.Penalty(lValue, Convert.ToString(lRow.Cells[1].Value)));
            }
            // The boat is changed only after every row has parsed, so a bad row leaves its
            // penalties untouched.
            mBoatData.Penalties.Clear();
            mBoatData.Penalties.AddRange(lPenalties);
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Sums the rows whose points parse and ignores the rest without a message: rows "5", "x"
        /// and "-2" give "Total: 3".
        /// </summary>
        private void ShowTotal()
        {
            int lSum = 0;
            foreach (DataGridViewRow lRow in gridPenalties.Rows)
            {
                int lValue;
                if (!lRow.IsNewRow && int.TryParse(Convert.ToString(lRow.Cells[0].Value), out lValue))
                    lSum += lValue;
            }
            lbTotal.Text = "Total: " + lSum;
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.lbHeader = new Label();
            this.gridPenalties = new DataGridView();
            this.PointsCol = new DataGridViewTextBoxColumn();
            this.ReasonCol = new DataGridViewTextBoxColumn();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.btOk = new Button();
            this.btCancel = new Button();
            this.lbTotal = new Label();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            this.tableLayoutPanel1.Controls.Add(this.lbHeader, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.gridPenalties, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 2);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lbHeader
            // 
            this.lbHeader.AutoSize = true;
            this.lbHeader.Margin = new Padding(3, 6, 3, 6);
            this.lbHeader.Name = "lbHeader";
            this.lbHeader.Text = "Penalty points imposed by the judges are added to the boat's score.";
            // 
            // gridPenalties
            // 
            this.gridPenalties.AllowUserToResizeRows = false;
            this.gridPenalties.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.gridPenalties.BackgroundColor = SystemColors.ControlLightLight;
            this.gridPenalties.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridPenalties.Columns.AddRange(new DataGridViewColumn[] { this.PointsCol, this.ReasonCol });
            this.gridPenalties.Dock = DockStyle.Fill;
            this.gridPenalties.Name = "gridPenalties";
            this.gridPenalties.RowHeadersWidth = 24;
            // 
            // PointsCol
            // 
            this.PointsCol.FillWeight = 20F;
            this.PointsCol.HeaderText = "Points";
            this.PointsCol.Name = "PointsCol";
            this.PointsCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // ReasonCol
            // 
            this.ReasonCol.FillWeight = 80F;
            this.ReasonCol.HeaderText = "Reason";
            this.ReasonCol.Name = "ReasonCol";
            this.ReasonCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.btCancel);
            this.flowLayoutPanel1.Controls.Add(this.btOk);
            this.flowLayoutPanel1.Controls.Add(this.lbTotal);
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
            // lbTotal
            // 
            this.lbTotal.AutoSize = true;
            this.lbTotal.Margin = new Padding(3, 8, 20, 0);
            this.lbTotal.Name = "lbTotal";
            // 
            // RallyJudgedPenaltiesDialog
            // 
            this.AcceptButton = this.btOk;
            this.CancelButton = this.btCancel;
            this.ClientSize = new Size(420, 260);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "RallyJudgedPenaltiesDialog";
        }
    }
}
