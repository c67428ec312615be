/*
 * Lists the races CreateRaces stored in RaceEditor.NewRaces, one ListView row each, and lets the
 * user load one into the shared track list. The constructor fills the rows once, and each item's
 * Tag holds its NewRaceInfo, which Open Race reads back to find the event's library path. Done
 * moves on to the panel handed in by CreateRaces.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.View
{
    /// <summary>
    /// Race Editor panel that lists the races Create Races made (RaceEditor.NewRaces) with their
    /// library folder and publish state. Open Race loads the selected race into the main view;
    /// Done goes on to the next panel.
    /// </summary>
    public class CreateRaces2 : UserControl, ITrackLoaderPanel
    {
        /// <summary>
        /// Shared editor state holding NewRaces, the track list Open Race reloads, and panel
        /// switching.
        /// </summary>
        private RaceEditor mRaceEditor;
        private TrackLoader.PanelType mNextPanel;
        private TableLayoutPanel tlpMain;
        private Label lbTitle;
        private Label lbInstr;
        private ListView lvRaces;
        private FlowLayoutPanel flpButtons;
        private Button btOpen;
        private Button btDone;

        /// <summary>
        /// Creates the panel; aNextPanel is shown when the user is done.
        /// </summary>
        public CreateRaces2(RaceEditor aRaceEditor, TrackLoader.PanelType aNextPanel)
        {
            InitializeComponent();
            mRaceEditor = aRaceEditor;
            mNextPanel = aNextPanel;
            // A null NewRaces yields an empty list rather than an error.
            foreach (NewRaceInfo race in mRaceEditor.NewRaces ?? new NewRaceInfo[0])
            {
                EventData eventData = race.EventData;
                // The track count shown is the number of track paths the library reports for the
                // event's year, month and full name.
                string[] tracks = TrackLibrarian.GetTrackPaths(eventData.YearContext, eventData.MonthContext, eventData.FullNameContext);
                ListViewItem item = lvRaces.Items.Add(eventData.FullNameContext);
                item.SubItems.Add(eventData.YearContext + " " + eventData.MonthContext);
                item.SubItems.Add(tracks.Length.ToString());
                item.SubItems.Add(race.PublishInfo);
                item.Tag = race;
            }
            if (lvRaces.Items.Count > 0)
            {
                // Preselects the first race so Open Race works without a click in the list.
                lvRaces.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// Disposes of the panel.
        /// </summary>
        public void Cleanup()
        {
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
        /// The races-made panel.
        /// </summary>
        public TrackLoader.PanelType Type
        {
            get { return TrackLoader.PanelType.CreateRaces2; }
        }

        /// <summary>
        /// Loads the selected race with its tracks into the main view.
        /// </summary>
        private void btOpen_Click(object sender, EventArgs e)
        {
            if (lvRaces.SelectedItems.Count == 0)
            {
                return;
            }
            // MultiSelect is off, so the first selected item is the only one.
            EventData eventData = (lvRaces.SelectedItems[0].Tag as NewRaceInfo).EventData;
            // The current tracks are cleared before loading, so the race replaces them rather than
            // adding to them; this panel stays shown.
            mRaceEditor.TrackDataList.Clear(0, "");
            mRaceEditor.TrackLibrarian.LoadEvent(mRaceEditor.TrackDataList, TrackLibrarian.GetEventPath(eventData));
        }

        private void btDone_Click(object sender, EventArgs e)
        {
            mRaceEditor.ShowPanel(mNextPanel);
        }

        private void InitializeComponent()
        {
            tlpMain = new TableLayoutPanel();
            lbTitle = new Label();
            lbInstr = new Label();
            lvRaces = new ListView();
            flpButtons = new FlowLayoutPanel();
            btOpen = new Button();
            btDone = new Button();
            tlpMain.SuspendLayout();
            flpButtons.SuspendLayout();
            SuspendLayout();

            // tlpMain
            tlpMain.ColumnCount = 1;
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpMain.Controls.Add(lbTitle, 0, 0);
            tlpMain.Controls.Add(lbInstr, 0, 1);
            tlpMain.Controls.Add(lvRaces, 0, 2);
            tlpMain.Controls.Add(flpButtons, 0, 3);
            tlpMain.Dock = DockStyle.Fill;
            tlpMain.Padding = new Padding(6);
            tlpMain.RowCount = 4;
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 56F));

            // lbTitle
            lbTitle.AutoSize = true;
            lbTitle.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            lbTitle.Text = "Races Created";

            // lbInstr
            lbInstr.Dock = DockStyle.Fill;
            lbInstr.Text = "These races are now in the Library.  Open a race to lay its course and start in the Race Editor.";

            // lvRaces
            lvRaces.Columns.Add("Race", 130);
            lvRaces.Columns.Add("Month", 70);
            lvRaces.Columns.Add("Tracks", 50);
            lvRaces.Columns.Add("Published", 200);
            lvRaces.Dock = DockStyle.Fill;
            lvRaces.FullRowSelect = true;
            lvRaces.HideSelection = false;
            lvRaces.MultiSelect = false;
            lvRaces.Name = "lvRaces";
            lvRaces.View = System.Windows.Forms.View.Details;

            // flpButtons
            flpButtons.Controls.Add(btOpen);
            flpButtons.Controls.Add(btDone);
            flpButtons.Dock = DockStyle.Fill;

            // btOpen
            btOpen.Name = "btOpen";
            btOpen.Size = new Size(100, 40);
            btOpen.Text = "Open Race";
            btOpen.UseVisualStyleBackColor = true;
            btOpen.Click += new EventHandler(btOpen_Click);

            // btDone
            btDone.Name = "btDone";
            btDone.Size = new Size(100, 40);
            btDone.Text = "Done";
            btDone.UseVisualStyleBackColor = true;
            btDone.Click += new EventHandler(btDone_Click);

            // CreateRaces2
            BackColor = Color.Transparent;
            Controls.Add(tlpMain);
            Font = new Font("Microsoft Sans Serif", 8.25F);
            Name = "CreateRaces2";
            Size = new Size(380, 500);
            tlpMain.ResumeLayout(false);
            tlpMain.PerformLayout();
            flpButtons.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
