using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.View
{
    /// <summary>
    /// Edits a CSV file as a grid, a row a record and a column a field. One column can be cleared
    /// for every row at once. Save fills the cells left empty in the rows the user added from the
    /// columns' value generators, writes the file and closes with OK; a row without a key, or a key
    /// used twice, is refused.
    /// </summary>
    public class CsvEditor : TTForm
    {
        private string mFileName;
        private string mKeyColumn;
        private string mClearColumn;
        private Dictionary<string, Func<string>> mGenerators = new Dictionary<string, Func<string>>();
        private HashSet<DataGridViewRow> mFilledRows = new HashSet<DataGridViewRow>();
        private TableLayoutPanel tlpMain;
        private Label lbDescription;
        private DataGridView gridCsv;
        private FlowLayoutPanel flpButtons;
        private Button btSave;
        private Button btCancel;
        private Button btClear;

        /// <summary>
        /// Opens the CSV file for editing, with a title, a description and the key column that
        /// identifies each record.
        /// </summary>
        public CsvEditor(string aFileName, string aTitle, string aDescription, string aKeyColumn)
        {
            InitializeComponent();
            mFileName = aFileName;
            mKeyColumn = aKeyColumn;
            Text = aTitle;
            lbDescription.Text = aDescription;
            btClear.Hide();

            CsvReaderHelper reader = new CsvReaderHelper(mFileName);
            foreach (string header in reader.Headers)
            {
                gridCsv.Columns.Add(header, header);
            }
            foreach (List<string> row in reader.Data)
            {
                mFilledRows.Add(gridCsv.Rows[gridCsv.Rows.Add(row.Take(gridCsv.Columns.Count).ToArray())]);
            }
        }

        /// <summary>
        /// Names a column that the Clear button empties in every row.
        /// </summary>
        public void SetClearColumn(string aColumn)
        {
            if (gridCsv.Columns.Contains(aColumn))
            {
                mClearColumn = aColumn;
                btClear.Text = "Clear " + aColumn;
                btClear.Show();
            }
        }

        /// <summary>
        /// Gives a column a generator of the value a new row takes.
        /// </summary>
        public void SetRowValueGenerator(string aColumn, Func<string> aGenerator)
        {
            mGenerators[aColumn] = aGenerator;
        }

        /// <summary>
        /// Fills the empty cells of the rows the user added from the generators.
        /// </summary>
        private void FillAddedRows()
        {
            foreach (DataGridViewRow row in gridCsv.Rows)
            {
                if (row.IsNewRow || !mFilledRows.Add(row))
                {
                    continue;
                }
                foreach (KeyValuePair<string, Func<string>> generator in mGenerators)
                {
                    if (gridCsv.Columns.Contains(generator.Key) && Cell(row.Cells[generator.Key]).Length == 0)
                    {
                        row.Cells[generator.Key].Value = generator.Value();
                    }
                }
            }
        }

        /// <summary>
        /// Empties the clear column in every row.
        /// </summary>
        private void HandleClear(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in gridCsv.Rows)
            {
                if (!row.IsNewRow)
                {
                    row.Cells[mClearColumn].Value = string.Empty;
                }
            }
        }

        /// <summary>
        /// Fills the added rows, checks the keys, writes the file and closes with OK; a refused key
        /// keeps the editor open.
        /// </summary>
        private void HandleSave(object sender, EventArgs e)
        {
            gridCsv.EndEdit();
            FillAddedRows();
            List<string> lines = new List<string>();
            lines.Add(string.Join(",", gridCsv.Columns.Cast<DataGridViewColumn>().Select(c => ConvertCsv.Quote(c.HeaderText))));
            HashSet<string> keys = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (DataGridViewRow row in gridCsv.Rows)
            {
                if (row.IsNewRow)
                {
                    continue;
                }
                string key = gridCsv.Columns.Contains(mKeyColumn) ? Cell(row.Cells[mKeyColumn]) : null;
                if (key != null && (key.Length == 0 || !keys.Add(key)))
                {
                    string problem = key.Length == 0 ? "A row has no " + mKeyColumn + "." : "The " + mKeyColumn + " \"" + key + "\" is used twice.";
                    MessageBox.Show(this, problem + "  Each record needs its own " + mKeyColumn + ".", "Cannot Save", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                lines.Add(string.Join(",", row.Cells.Cast<DataGridViewCell>().Select(c => ConvertCsv.Quote(Cell(c)))));
            }
            File.WriteAllLines(mFileName, lines.ToArray());
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// A cell's text, trimmed.
        /// </summary>
        private static string Cell(DataGridViewCell aCell)
        {
            return aCell.Value == null ? string.Empty : aCell.Value.ToString().Trim();
        }

        private void InitializeComponent()
        {
            tlpMain = new TableLayoutPanel();
            lbDescription = new Label();
            gridCsv = new DataGridView();
            flpButtons = new FlowLayoutPanel();
            btSave = new Button();
            btCancel = new Button();
            btClear = new Button();
            tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gridCsv)).BeginInit();
            flpButtons.SuspendLayout();
            SuspendLayout();

            // tlpMain
            tlpMain.ColumnCount = 1;
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpMain.Controls.Add(lbDescription, 0, 0);
            tlpMain.Controls.Add(gridCsv, 0, 1);
            tlpMain.Controls.Add(flpButtons, 0, 2);
            tlpMain.Dock = DockStyle.Fill;
            tlpMain.Padding = new Padding(6);
            tlpMain.RowCount = 3;
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));

            // lbDescription
            lbDescription.Anchor = AnchorStyles.Left;
            lbDescription.AutoSize = true;
            lbDescription.Name = "lbDescription";

            // gridCsv
            gridCsv.AllowUserToAddRows = true;
            gridCsv.AllowUserToDeleteRows = true;
            gridCsv.BackgroundColor = Color.White;
            gridCsv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridCsv.Dock = DockStyle.Fill;
            gridCsv.Name = "gridCsv";
            gridCsv.TabIndex = 0;

            // flpButtons
            flpButtons.Controls.Add(btCancel);
            flpButtons.Controls.Add(btSave);
            flpButtons.Controls.Add(btClear);
            flpButtons.Dock = DockStyle.Fill;
            flpButtons.FlowDirection = FlowDirection.RightToLeft;

            // btCancel
            btCancel.DialogResult = DialogResult.Cancel;
            btCancel.Name = "btCancel";
            btCancel.Size = new Size(75, 23);
            btCancel.TabIndex = 3;
            btCancel.Text = "Cancel";

            // btSave
            btSave.Name = "btSave";
            btSave.Size = new Size(75, 23);
            btSave.TabIndex = 1;
            btSave.Text = "Save";
            btSave.Click += new EventHandler(HandleSave);

            // btClear
            btClear.AutoSize = true;
            btClear.Name = "btClear";
            btClear.TabIndex = 2;
            btClear.Click += new EventHandler(HandleClear);

            // CsvEditor
            CancelButton = btCancel;
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.GhostWhite;
            ClientSize = new Size(760, 420);
            Controls.Add(tlpMain);
            Font = new Font("Microsoft Sans Serif", 8.25F);
            MinimizeBox = false;
            Name = "CsvEditor";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            tlpMain.ResumeLayout(false);
            tlpMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(gridCsv)).EndInit();
            flpButtons.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
