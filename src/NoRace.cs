/*
 * Race Editor panel shown while no race is open; its one button hands control back to the owning
 * RaceEditor, which switches to the CreateRaces panel. Group and Type tell the track loader which
 * panel this is, and Cleanup disposes of it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.View
{
    /// <summary>
    /// Race Editor panel shown while no race is open: it says how to open one and offers to create
    /// races from the loaded tracks.
    /// </summary>
    public class NoRace : UserControl, ITrackLoaderPanel
    {
        /// <summary>
        /// The owner that swaps panels; it is only read on a click, so setting it after
        /// InitializeComponent is enough.
        /// </summary>
        private RaceEditor mRaceEditor;
        private TableLayoutPanel tlpMain;
        private Label lbTitle;
        private Label lbInstr;
        private Button btCreateRaces;

        /// <summary>
        /// Creates the panel for the Race Editor.
        /// </summary>
        public NoRace(RaceEditor aRaceEditor)
        {
            InitializeComponent();
            mRaceEditor = aRaceEditor;
        }

        /// <summary>
        /// Disposes of the panel.
        /// </summary>
        public void Cleanup()
        {
            // The panel disposes of itself, so it must not be shown again after Cleanup.
            Dispose();
        }

        /// <summary>
        /// The Race Editor group.
        /// </summary>
        public TrackLoader.PanelGroup Group
        {
            get { return TrackLoader.PanelGroup.RaceEditor; }
        }

        /// <summary>
        /// The no-race panel.
        /// </summary>
        public TrackLoader.PanelType Type
        {
            get { return TrackLoader.PanelType.NoRace; }
        }

        private void btCreateRaces_Click(object sender, EventArgs e)
        {
            // No state is kept here: the Race Editor replaces this panel with the create-races
            // one.
            mRaceEditor.ShowPanel(TrackLoader.PanelType.CreateRaces);
        }

        private void InitializeComponent()
        {
            tlpMain = new TableLayoutPanel();
            lbTitle = new Label();
            lbInstr = new Label();
            btCreateRaces = new Button();
            tlpMain.SuspendLayout();
            SuspendLayout();

            // tlpMain
            tlpMain.ColumnCount = 1;
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpMain.Controls.Add(lbTitle, 0, 0);
            tlpMain.Controls.Add(lbInstr, 0, 1);
            tlpMain.Controls.Add(btCreateRaces, 0, 2);
            tlpMain.Dock = DockStyle.Fill;
            tlpMain.Padding = new Padding(6);
            tlpMain.RowCount = 4;
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 90F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));

            // lbTitle
            lbTitle.AutoSize = true;
            lbTitle.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            lbTitle.Text = "No Race";

            // lbInstr
            lbInstr.Dock = DockStyle.Fill;
            lbInstr.Text = "No race is open.\r\n\r\nTo edit a race, open it from the Library tab.  To make new races, load the tracks and click Create Races.";

            // btCreateRaces
            btCreateRaces.Image = global::SelnoRa.View.Properties.Resources.createraces24;
            btCreateRaces.ImageAlign = ContentAlignment.MiddleLeft;
            btCreateRaces.Name = "btCreateRaces";
            btCreateRaces.Size = new Size(120, 40);
            btCreateRaces.Text = "Create Races";
            btCreateRaces.TextAlign = ContentAlignment.MiddleRight;
            btCreateRaces.UseVisualStyleBackColor = true;
            btCreateRaces.Click += new EventHandler(btCreateRaces_Click);

            // NoRace
            BackColor = Color.Transparent;
            Controls.Add(tlpMain);
            Font = new Font("Microsoft Sans Serif", 8.25F);
            Name = "NoRace";
            Size = new Size(380, 500);
            tlpMain.ResumeLayout(false);
            tlpMain.PerformLayout();
            ResumeLayout(false);
        }
    }
}
