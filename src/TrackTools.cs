/*
 * A fixed-size dialog that runs track operations (smooth, thin, strip POI marks, copy into the
 * track loader) on the RaceEditor's TrackDataList, either on its current entry or on every entry.
 * The constructor builds the controls, adds tooltips, hides the copy buttons for some app codes
 * and shows the current track's point count. Smooth and thin handlers refresh that count
 * afterwards. Copy handlers close the dialog and then switch the editor to its loaded-tracks
 * panel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.View {
    public class TrackTools : Form {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lbTrackPoints;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Button btThinAll;
        private System.Windows.Forms.Button btStripAllPOI;
        private System.Windows.Forms.Button btCopyTlAll;
        private System.Windows.Forms.Button btSmoothAll;
        private System.Windows.Forms.Button btThinTrack;
        private System.Windows.Forms.Button btStripPOI;
        private System.Windows.Forms.Button btCopyTl;
        private System.Windows.Forms.Button btSmoothTrack;
        private Button btClose;
        private GroupBox gbTools;
        /// <summary>
        /// Set once in the constructor. Every handler reaches TrackDataList and TrackLoader through
        /// it.
        /// </summary>
        private RaceEditor mRaceEditor;

        #region Constructors etc

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Constructors etc

        /// <summary>
        /// Designer layout. The "1000" count and the "Track: " group title are placeholders that
        /// the constructor overwrites when a current track exists.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrackTools));
            this.lbTrackPoints = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.btThinAll = new System.Windows.Forms.Button();
            this.btStripAllPOI = new System.Windows.Forms.Button();
            this.btCopyTlAll = new System.Windows.Forms.Button();
            this.btSmoothAll = new System.Windows.Forms.Button();
            this.btThinTrack = new System.Windows.Forms.Button();
            this.btStripPOI = new System.Windows.Forms.Button();
            this.btCopyTl = new System.Windows.Forms.Button();
            this.btSmoothTrack = new System.Windows.Forms.Button();
            this.btClose = new System.Windows.Forms.Button();
            this.gbTools = new System.Windows.Forms.GroupBox();
            this.gbTools.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTrackPoints
            // 
            this.lbTrackPoints.AutoSize = true;
            this.lbTrackPoints.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTrackPoints.Location = new System.Drawing.Point(76, 18);
            this.lbTrackPoints.Name = "lbTrackPoints";
            this.lbTrackPoints.Size = new System.Drawing.Size(35, 13);
            this.lbTrackPoints.TabIndex = 3;
            this.lbTrackPoints.Text = "1000";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(3, 18);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(70, 13);
            this.label15.TabIndex = 2;
            this.label15.Text = "Track Points:";
            // 
            // btThinAll
            // 
            this.btThinAll.Location = new System.Drawing.Point(266, 50);
            this.btThinAll.Name = "btThinAll";
            this.btThinAll.Size = new System.Drawing.Size(71, 23);
            this.btThinAll.TabIndex = 1;
            this.btThinAll.Text = "Thin All";
            this.btThinAll.UseVisualStyleBackColor = true;
            this.btThinAll.Click += new System.EventHandler(this.btThinAll_Click);
            // 
            // btStripAllPOI
            // 
            this.btStripAllPOI.Location = new System.Drawing.Point(266, 108);
            this.btStripAllPOI.Name = "btStripAllPOI";
            this.btStripAllPOI.Size = new System.Drawing.Size(71, 23);
            this.btStripAllPOI.TabIndex = 1;
            this.btStripAllPOI.Text = "Strip All";
            this.btStripAllPOI.UseVisualStyleBackColor = true;
            this.btStripAllPOI.Click += new System.EventHandler(this.btStripAllPOI_Click);
            // 
            // btCopyTlAll
            // 
            this.btCopyTlAll.Location = new System.Drawing.Point(266, 137);
            this.btCopyTlAll.Name = "btCopyTlAll";
            this.btCopyTlAll.Size = new System.Drawing.Size(71, 23);
            this.btCopyTlAll.TabIndex = 1;
            this.btCopyTlAll.Text = "Copy All";
            this.btCopyTlAll.UseVisualStyleBackColor = true;
            this.btCopyTlAll.Click += new System.EventHandler(this.btCopyTlAll_Click);
            // 
            // btSmoothAll
            // 
            this.btSmoothAll.Location = new System.Drawing.Point(266, 79);
            this.btSmoothAll.Name = "btSmoothAll";
            this.btSmoothAll.Size = new System.Drawing.Size(71, 23);
            this.btSmoothAll.TabIndex = 1;
            this.btSmoothAll.Text = "Smth All";
            this.btSmoothAll.UseVisualStyleBackColor = true;
            this.btSmoothAll.Click += new System.EventHandler(this.btSmoothAll_Click);
            // 
            // btThinTrack
            // 
            this.btThinTrack.Location = new System.Drawing.Point(79, 50);
            this.btThinTrack.Name = "btThinTrack";
            this.btThinTrack.Size = new System.Drawing.Size(184, 23);
            this.btThinTrack.TabIndex = 1;
            this.btThinTrack.Text = "Thin Track";
            this.btThinTrack.UseVisualStyleBackColor = true;
            this.btThinTrack.Click += new System.EventHandler(this.btThinTrack_Click);
            // 
            // btStripPOI
            // 
            this.btStripPOI.Location = new System.Drawing.Point(79, 108);
            this.btStripPOI.Name = "btStripPOI";
            this.btStripPOI.Size = new System.Drawing.Size(184, 23);
            this.btStripPOI.TabIndex = 1;
            this.btStripPOI.Text = "Strip POI Marks";
            this.btStripPOI.UseVisualStyleBackColor = true;
            this.btStripPOI.Click += new System.EventHandler(this.btStripPOI_Click);
            // 
            // btCopyTl
            // 
            this.btCopyTl.Location = new System.Drawing.Point(79, 137);
            this.btCopyTl.Name = "btCopyTl";
            this.btCopyTl.Size = new System.Drawing.Size(184, 23);
            this.btCopyTl.TabIndex = 1;
            this.btCopyTl.Text = "Copy Track To Track Loader";
            this.btCopyTl.UseVisualStyleBackColor = true;
            this.btCopyTl.Click += new System.EventHandler(this.btCopyTl_Click);
            // 
            // btSmoothTrack
            // 
            this.btSmoothTrack.Location = new System.Drawing.Point(79, 79);
            this.btSmoothTrack.Name = "btSmoothTrack";
            this.btSmoothTrack.Size = new System.Drawing.Size(184, 23);
            this.btSmoothTrack.TabIndex = 1;
            this.btSmoothTrack.Text = "Smooth Track";
            this.btSmoothTrack.UseVisualStyleBackColor = true;
            this.btSmoothTrack.Click += new System.EventHandler(this.btSmoothTrack_Click);
            // 
            // btClose
            // 
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btClose.Location = new System.Drawing.Point(269, 208);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(75, 23);
            this.btClose.TabIndex = 41;
            this.btClose.Text = "Close";
            this.btClose.UseVisualStyleBackColor = true;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // gbTools
            // 
            this.gbTools.Controls.Add(this.lbTrackPoints);
            this.gbTools.Controls.Add(this.label15);
            this.gbTools.Controls.Add(this.btThinAll);
            this.gbTools.Controls.Add(this.btStripAllPOI);
            this.gbTools.Controls.Add(this.btCopyTlAll);
            this.gbTools.Controls.Add(this.btSmoothAll);
            this.gbTools.Controls.Add(this.btThinTrack);
            this.gbTools.Controls.Add(this.btStripPOI);
            this.gbTools.Controls.Add(this.btCopyTl);
            this.gbTools.Controls.Add(this.btSmoothTrack);
            this.gbTools.Location = new System.Drawing.Point(7, 15);
            this.gbTools.Margin = new System.Windows.Forms.Padding(6);
            this.gbTools.Name = "gbTools";
            this.gbTools.Size = new System.Drawing.Size(348, 184);
            this.gbTools.TabIndex = 40;
            this.gbTools.TabStop = false;
            this.gbTools.Text = "Track: ";
            // 
            // TrackTools
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(364, 243);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.gbTools);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TrackTools";
            this.Text = "Track Tools";
            this.gbTools.ResumeLayout(false);
            this.gbTools.PerformLayout();
            this.ResumeLayout(false);

        }

        private ToolTip mTtSmooth = new ToolTip();
        private ToolTip mTtThin = new ToolTip();
        private ToolTip mTtCopyTl = new ToolTip();

        public TrackTools(RaceEditor aRaceEditor) {
            InitializeComponent();
            mRaceEditor = aRaceEditor;

            mTtSmooth.SetToolTip(btSmoothTrack, "Smoothing will average changes across each track point and will also thin excessive points. Use for poor quality tracks.");
            mTtThin.SetToolTip(btThinTrack, "Thinning will remove every second point from the track - use for very large tracks.");
            mTtCopyTl.SetToolTip(btCopyTl, "Copy tracks from the race back into the Track Loader.  Use to re-define races, eg after a live race session.");

            // Each flag is tested with a bitwise AND, so any one of the four flags keeps the copy
            // buttons. For example, if AppCode holds only flags outside these four, both copy
            // buttons are hidden.
            bool lPpcOrFull = (Register.AppCode & AppCode.RaceView) != 0 ||
                (Register.AppCode & AppCode.RaceAnalysis) != 0 ||
                (Register.AppCode & AppCode.ReplayView) != 0 ||
                (Register.AppCode & AppCode.TrackImport) != 0;

            if (!lPpcOrFull) {
                btCopyTl.Hide();
                btCopyTlAll.Hide();
            }
            // With no current entry there is nothing to show, so the form closes itself as soon as
            // it loads. Returning early leaves the group title and the placeholder count
            // unchanged.
            TrackData lTrackData = mRaceEditor.TrackDataList.Current;
            if (lTrackData == null) {
                Load += delegate { Close(); };
                return;
            }
            gbTools.Text = "Track: " + lTrackData.Trackee.Moniker;
            Track lTrack = lTrackData.CurrentTrack;
            if (lTrack != null) {
                // If the entry has no current track, the placeholder count stays.
                lbTrackPoints.Text = lTrack.Count.ToString();
            }
        }

        #region Track tools
     
        /// <summary>
        /// Smooth current track
        /// </summary>
        private void btSmoothTrack_Click(object sender, EventArgs e) {
            // Acts only on the current entry. The count is re-read because, as the tooltip says,
            // smoothing can also thin points.
            mRaceEditor.TrackDataList.Current.Smooth();
            ShowTrackPoints();
        }
        /// <summary>
        /// Smooth all tracks
        /// </summary>
        private void btSmoothAll_Click(object sender, EventArgs e) {
            // Every entry is processed by index, but the label afterwards shows only the current
            // entry's track.
            for (int i = 0; i < mRaceEditor.TrackDataList.Count; i++) {
                mRaceEditor.TrackDataList[i].Smooth();
            }
            ShowTrackPoints();
        }
        /// <summary>
        /// Thin current track
        /// </summary>
        private void btThinTrack_Click(object sender, EventArgs e) {
            mRaceEditor.TrackDataList.Current.Thin();
            ShowTrackPoints();
        }
        /// <summary>
        /// Thin all tracks
        /// </summary>
        private void btThinAll_Click(object sender, EventArgs e) {
            for (int i = 0; i < mRaceEditor.TrackDataList.Count; i++) {
                mRaceEditor.TrackDataList[i].Thin();
            }
            ShowTrackPoints();
        }

        /// <summary>
        /// Reads CurrentTrack from the list itself rather than from the current entry. The label is
        /// left unchanged when that is null.
        /// </summary>
        private void ShowTrackPoints() {
            Track lTrack = mRaceEditor.TrackDataList.CurrentTrack;
            if (lTrack != null) {
                lbTrackPoints.Text = lTrack.Count.ToString();
            }
        }
        /// <summary>
        /// Copy current track into the track loader
        /// </summary>
        private void btCopyTl_Click(object sender, EventArgs e) {
            // Tracks are added without splitting (TrackSplitMode.None). FilterJustLoaded is then
            // set on the loader.
            mRaceEditor.TrackLoader.RawTracks.AddTracksFromTrackData(mRaceEditor.TrackDataList.Current, TrackSplitMode.None);
            mRaceEditor.TrackLoader.FilterJustLoaded = true;
            // The dialog closes before the editor switches to the loaded-tracks panel.
            this.Close();
            mRaceEditor.ShowPanel(TrackLoader.PanelType.LoadedTracks);
        }
        /// <summary>
        /// Copy all tracks into the track loader
        /// </summary>
        private void btCopyTlAll_Click(object sender, EventArgs e) {
            mRaceEditor.TrackLoader.RawTracks.AddTracksFromTrackDataList(mRaceEditor.TrackDataList, TrackSplitMode.None);
            mRaceEditor.TrackLoader.FilterJustLoaded = true;
            this.Close();
            mRaceEditor.ShowPanel(TrackLoader.PanelType.LoadedTracks);
        }

        /// <summary>
        /// The strip handlers do not call ShowTrackPoints, so the shown count is not refreshed
        /// after stripping.
        /// </summary>
        private void btStripPOI_Click(object sender, EventArgs e) {
            mRaceEditor.TrackDataList.Current.StripPOI();
        }

        private void btStripAllPOI_Click(object sender, EventArgs e) {
            for (int i = 0; i < mRaceEditor.TrackDataList.Count; i++) {
                mRaceEditor.TrackDataList[i].StripPOI();
            }
        }
        #endregion Track tools

        /// <summary>
        /// Does nothing itself. The button's DialogResult of OK is what closes the dialog when it
        /// is shown modally.
        /// </summary>
        private void btClose_Click(object sender, EventArgs e) {

        }
    }
}
