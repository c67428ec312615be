/*
 * Builds and maintains a Windows Forms tree that lists competitor schedule files, then a year,
 * month, event and track view of the race library, and turns left clicks and context-menu choices
 * into loading, exporting, locking and editing races. Populate builds the schedule and year nodes,
 * each year fills its months and each month fills its events, while track nodes under an event are
 * built only when that event is clicked. Event menus are emptied on close and rebuilt on every
 * open from the current lock and autoplay state. Loading runs through SelectEvent and
 * SelectEventTrack into the shared mTrackDataList, and HandleEventUpdate rebuilds the smallest
 * affected branch after library changes. mIsDirty decides whether Populate does any work, and
 * mInOperation makes tree clicks be ignored while a modal dialog is open.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using SelnoRa.Model;
using SelnoRa.Device;
using SelnoRa.Framework;
using SelnoRa.View.Cloud;
using SelnoRa.Framework.Modules;

namespace SelnoRa.View
{
    /// <summary>
    /// Class which handles the browse tree in the leftside view in the main form.
    /// </summary>
    class BrowseTabPage : TabPageBase
    {
        /// <summary>
        /// Holds the year, month and event folder names of one event, plus a track file path for
        /// track nodes. It is stored on event nodes, on the event menus and their items, and on
        /// track nodes and their items, so handlers can rebuild paths without walking the tree.
        /// </summary>
        class EventNodeTag
        {
            /// <summary>
            /// The event's tree node. Track tags copy this from the event tag, so for a track it is
            /// still the event node, not the track node.
            /// </summary>
            private TreeNode mEventNode;
            private String mYear;
            private String mMonth;
            private String mEventName;
            private String mTrackName;

            public EventNodeTag(TreeNode aEventNode, String aYear, String aMonth, String aEventName)
            {
                mEventNode = aEventNode;
                mYear = aYear;
                mMonth = aMonth;
                mEventName = aEventName;
            }

            /// <summary>
            /// Copies all five fields, including TrackName. Each track node gets its own copy of
            /// the event tag so that setting TrackName does not change the event's tag.
            /// </summary>
            public EventNodeTag(EventNodeTag aSource)
            {
                mEventNode = aSource.mEventNode;
                mYear = aSource.mYear;
                mMonth = aSource.mMonth;
                mEventName = aSource.mEventName;
                mTrackName = aSource.mTrackName;
            }

            public TreeNode EventNode
            {
                get { return mEventNode; }
            }

            public String Year
            {
                get { return mYear; }
            }

            public String Month
            {
                get { return mMonth; }
            }

            public String EventName
            {
                get { return mEventName; }
            }

            /// <summary>
            /// Null on event tags and set only on track tags. HandleExportEvent and
            /// HandleExportCourse use an empty value to choose between exporting the whole event
            /// and a single track.
            /// </summary>
            public String TrackName
            {
                get { return mTrackName; }
                set { mTrackName = value; }
            }
        }


        /// <summary>
        /// Loads GPS files, reports library changes through EventUpdateEvent, and owns the autoplay
        /// list.
        /// </summary>
        private TrackLibrarian mTrackLibrarian;
        /// <summary>
        /// Shared list of loaded track data. Every select, export, overlay and publish action reads
        /// or replaces its contents.
        /// </summary>
        private TrackDataList mTrackDataList;
        private TrackPlotter mTrackPlot;
        private TreeView mTreeView;
        /// <summary>
        /// The event node whose track children currently exist. Only one event at a time has track
        /// nodes, and clicking the same event again leaves them in place.
        /// </summary>
        private TreeNode mTracksNode;
        private MainForm mMainForm;
        /// <summary>
        /// True while this class shows a modal dialog. HandleTreeNodeMouseClick ignores clicks
        /// while it is set.
        /// </summary>
        private bool mInOperation;
        /// <summary>
        /// Set by Populate when at least one schedule node was added. HandleUpdateSchedule uses it
        /// to decide whether a rebuild is needed.
        /// </summary>
        private bool mHasSchedule;
        /// <summary>
        /// Starts true so the first visible Populate builds the tree. Populate clears it, and
        /// Refresh, an unknown year in HandleEventUpdate or a first schedule sets it again.
        /// </summary>
        private bool mIsDirty = true;

        /// <summary>
        /// Wires up the tree and event subscriptions. The final Populate builds the tree only if
        /// the page is already visible; otherwise mIsDirty stays true and TabPageSelected builds it
        /// later.
        /// </summary>
        public BrowseTabPage(TabControl aTabControl,
            TabPage aTabPage,
            TrackDataList aTrackDataList,
            TrackLibrarian aTrackLibrarian,
            TrackPlotter aTrackPlot,
            ImageList aImageList,
            MainForm aMainForm)
            : base(aTabControl, aTabPage)
        {
            mTrackDataList = aTrackDataList;
            mTrackLibrarian = aTrackLibrarian;
            // The librarian raises this with year, month and event name after library changes, and
            // HandleEventUpdate rebuilds the matching branch.
            mTrackLibrarian.EventUpdateEvent += HandleEventUpdate;
            mTrackPlot = aTrackPlot;
            mTreeView = new TreeView();
            mTreeView.Parent = aTabPage;
            mTreeView.ImageList = aImageList;
            mTreeView.Dock = DockStyle.Fill;
            mTreeView.BackColor = Color.White;
            // Only mouse clicks drive selection; keyboard navigation of the tree does not load
            // anything.
            mTreeView.NodeMouseClick += new TreeNodeMouseClickEventHandler(HandleTreeNodeMouseClick);
            mMainForm = aMainForm;

            // The service is a shared instance, so this handler sees every completed request and
            // filters for schedule uploads itself.
            WebCloudService.Instance().RequestCompleteEvent += HandleWcsComplete;

            Populate();
        }

        /// <summary>
        /// Marks the tree dirty before calling Populate, because Populate returns early on a clean
        /// tree. If the page is hidden, the rebuild waits for the next TabPageSelected.
        /// </summary>
        public void Refresh()
        {
            mIsDirty = true;
            Populate();
        }

        /// <summary>
        /// Rebuilds the whole tree: schedule nodes first, then one node per year folder with its
        /// months and events. Track nodes are not rebuilt here; they reappear when an event is
        /// clicked. It does nothing while the page is hidden or the tree is clean.
        /// </summary>
        public void Populate()
        {
            if (!IsVisible || !mIsDirty)
            {
                return;
            }

            // Paired with EndUpdate at the end so the tree redraws once instead of once per node.
            mTreeView.BeginUpdate();

            // Before clearing the tree, save its state in settings.
            if (mTreeView.Nodes.Count > 0)
            {
                // Saves the expanded months first so that PopulateBrowseTreeMonths can re-expand
                // them through Settings.IsMonthOpen after the nodes are recreated.
                SaveBrowserSettings();
                mTreeView.Nodes.Clear();
            }

            // Reset here and set again only if the loop below adds a schedule node.
            mHasSchedule = false;
            #region Loop to Populate Schedules

            foreach (String fileName in TrackeeSchedule.ListSchedules())
            {
                TreeNode node = new TreeNode("Competitor Schedule " + TrackeeSchedule.ScheduleName(fileName));
                // Schedule nodes and year nodes both sit at level 0. The Name "Schedule" is what
                // HandleTreeNodeMouseClick uses to tell them apart.
                node.Name = "Schedule";
                node.ImageIndex = 8;
                node.SelectedImageIndex = node.ImageIndex;
                // The Tag holds the schedule file name. OpenSchedule combines it with
                // TrackeeSchedule.SchedulePath.
                node.Tag = fileName;
                ContextMenuStrip menu = new ContextMenuStrip();
                menu.ImageList = mTreeView.ImageList;
                // Add returns the item, but the Tag is set by index. menuCount is the index of the
                // next item, so each post-increment tags the item just added.
                int menuCount = 0;
                menu.Items.Add("Open Schedule", null, HandleScheduleOpen).ImageIndex = 8;
                menu.Items[menuCount++].Tag = fileName;
                menu.Items.Add("Reload Schedule", null, HandleScheduleReload).ImageIndex = 12;
                menu.Items[menuCount++].Tag = fileName;
                menu.Items.Add("Upload Schedule to Cloud", null, HandleScheduleUpload).ImageIndex = 18;
                menu.Items[menuCount++].Tag = fileName;
                menu.Items.Add("Copy to New Schedule", null, HandleScheduleCopy);
                menu.Items[menuCount++].Tag = fileName;
                // The primary schedule gets only the first four items. Copy over primary, rename
                // and delete are added only for other schedules.
                if (TrackeeSchedule.PrimarySchedule != fileName)
                {
                    menu.Items.Add("Copy over Primary Schedule", null, HandleScheduleCopyPrimary);
                    menu.Items[menuCount++].Tag = fileName;
                    menu.Items.Add("Rename", null, HandleScheduleRename);
                    menu.Items[menuCount++].Tag = fileName;
                    menu.Items.Add("Delete", null, HandleScheduleDelete);
                    menu.Items[menuCount++].Tag = fileName;
                }
                node.ContextMenuStrip = menu;
                mTreeView.Nodes.Add(node);
                mHasSchedule = true;
            }
            #endregion


            // Each root folder becomes a level-0 node whose Text is the folder name.
            // HandleEventUpdate finds years by matching this text.
            String[] years = TrackLibrary.RootFolders();

            foreach (String year in years)
            {
                TreeNode node = new TreeNode(year);
                node.Name = year;
                node.ImageIndex = 1;
                node.SelectedImageIndex = node.ImageIndex;
                ContextMenuStrip menu = new ContextMenuStrip();
                menu.ImageList = mTreeView.ImageList;
                // The year string in the Tag is what HandleRefreshYear passes on to
                // HandleEventUpdate.
                menu.Items.Add("Refresh", null, HandleRefreshYear).Tag = year;
                menu.Items[0].ImageIndex = 12;
                node.ContextMenuStrip = menu;
                mTreeView.Nodes.Add(node);
                PopulateBrowseTreeMonths(year, node);
            }

            // Cleared only after a full build, so a hidden-page early return above keeps the tree
            // marked for rebuilding.
            mIsDirty = false;
            mTreeView.EndUpdate();
        }

        /// <summary>
        /// Replaces the stored browse state with the current one. For each expanded top-level node
        /// it stores the texts of its expanded children; an expanded year with no open months
        /// stores an empty list. Months under a collapsed year are not recorded even if they are
        /// expanded.
        /// </summary>
        public void SaveBrowserSettings()
        {
            Settings.ResetBrowseTree();
            foreach (TreeNode yearNode in mTreeView.Nodes)
            {
                // only 1-level deep, so if expanded understand that
                // the month is open
                if (yearNode.IsExpanded)
                {
                    List<String> expandedItems = new List<String>();
                    foreach (TreeNode monthNode in yearNode.Nodes)
                    {
                        if (monthNode.IsExpanded)
                        {
                            expandedItems.Add(monthNode.Text);
                        }
                    }
                    Settings.SetOpenMonths(yearNode.Text, expandedItems);
                }
            }
        }

        public TrackLibrarian Librarian { get { return mTrackLibrarian; } }

        /// <summary>
        /// Loads one GPS file into mTrackDataList. The four caught exception types are reported as
        /// warnings and then swallowed, so SelectEvent continues with its next track. Any other
        /// exception reaches the caller.
        /// </summary>
        public void InputGpsData(string aGpsFile, TrackSplitMode aSplitMode)
        {
            try
            {
                mTrackLibrarian.LoadFile(aGpsFile, mTrackDataList, aSplitMode);
            }
            catch (InvalidDataException xcp)
            {
                MessageBox.Show(mMainForm, xcp.Message, "Invalid GPS Data - Cannot Load",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (System.Xml.XmlException xcp)
            {
                MessageBox.Show(mMainForm, xcp.Message, "Invalid GPS XML Data - Cannot Load",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (FileNotFoundException xcp)
            {
                MessageBox.Show(mMainForm, xcp.Message, "File Not Found",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (ApplicationException xcp)
            {
                // ApplicationException is reported under a licence title. Exception types derived
                // from it would also land here.
                MessageBox.Show(mMainForm, xcp.Message, "License Violation",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }


        /// <summary>
        /// Builds the tree on first selection, or again if something marked it dirty while the page
        /// was hidden.
        /// </summary>
        public override void TabPageSelected()
        {
            Populate();
        }

        /// <summary>
        /// Returns the three Feature values that TabPageBase requests from this page.
        /// </summary>
        protected override Feature[] Feature()
        {
            return new Feature[] { SelnoRa.Framework.Modules.Feature.REVIEW_RACES, SelnoRa.Framework.Modules.Feature.PUBLISH_RACE, SelnoRa.Framework.Modules.Feature.RETRIEVE_RACE };
        }

        #region Browse Tree Methods

        /// <summary>
        /// Adds one level-1 node per month folder under the year node and fills each month with its
        /// events straight away. The year node is already in the tree when this runs.
        /// </summary>
        private void PopulateBrowseTreeMonths(String aYearFolder, TreeNode aYearNode)
        {
            string[] monthFolders = TrackLibrary.SecondaryFolders(aYearFolder);
            foreach (string monthFolder in monthFolders)
            {
                TreeNode node = new TreeNode(monthFolder);
                // The Name is the plain folder name. HandleEventUpdate passes it back to
                // PopulateBrowseTreeEvents when one month is refreshed.
                node.Name = monthFolder;
                node.ImageIndex = 2;
                node.SelectedImageIndex = node.ImageIndex;
                ContextMenuStrip menu = new ContextMenuStrip();
                menu.ImageList = mTreeView.ImageList;
                // The Tag is a two-element array of year then month. HandleRefreshMonth reads it
                // in that order.
                menu.Items.Add("Refresh", null, HandleRefreshMonth).Tag = new String[] { aYearFolder, monthFolder };
                menu.Items[0].ImageIndex = 12;
                node.ContextMenuStrip = menu;
                aYearNode.Nodes.Add(node);
                PopulateBrowseTreeEvents(aYearFolder, monthFolder, node);

                // expand these if marked open in settings
                if (Settings.IsMonthOpen(aYearFolder, monthFolder))
                {
                    aYearNode.Expand();
                    node.Expand();
                }
            }
        }

        /// <summary>
        /// Adds one level-2 node per non-empty event folder under the month node. These nodes get a
        /// Tag but no Name, and their menus are filled lazily by EventMenu_Opening.
        /// </summary>
        private void PopulateBrowseTreeEvents(String aYearFolder, String aMonthFolder, TreeNode aMonthNode)
        {
            String[] eventFolders = TrackLibrary.EventFolders(aYearFolder, aMonthFolder);
            foreach (string eventFolder in eventFolders)
            {
                if (!String.IsNullOrEmpty(eventFolder))
                {
                    TreeNode node = new TreeNode(eventFolder);
                    aMonthNode.Nodes.Add(node);

                    EventNodeTag en = new EventNodeTag(node, aYearFolder, aMonthFolder, eventFolder);

                    node.Tag = en;
                    String eventPath = TrackLibrary.GetEventPath(aYearFolder, aMonthFolder, eventFolder);
                    bool isLocked = TrackLibrarian.IsEventLocked(eventPath);
                    bool isInAutoPlay = mTrackLibrarian.isEventInAutoPlayList(eventPath);

                    // The icon encodes state as an offset from 3: plus 1 when locked and plus 3
                    // when in autoplay. This gives 3 for plain, 4 for locked, 6 for autoplay and 7
                    // for locked with autoplay.
                    int imageIndex = 3;
                    if (isLocked)
                    {
                        imageIndex += 1;
                    }
                    if (isInAutoPlay)
                    {
                        imageIndex += 3;
                    }

                    node.ImageIndex = imageIndex;
                    node.SelectedImageIndex = imageIndex;

                    ContextMenuStrip m = new ContextMenuStrip();
                    // save the EventNodeTag to be used for processing events
                    m.Tag = en;
                    m.ImageList = mTreeView.ImageList;
                    // add dummy item to be removed when the menu opens
                    m.Items.Add("Dummy menu item", null, HandleExportEvent);
                    node.ContextMenuStrip = m;
                    node.ContextMenuStrip.Opening += EventMenu_Opening;
                    node.ContextMenuStrip.Closing += EventMenu_Closing;
                }
            }
        }

        /// <summary>
        /// Rebuilds the event menu on every open, so lock, autoplay and feature state are read
        /// fresh instead of when the tree was built. Each item's Tag is the same EventNodeTag, and
        /// handlers read it back from the clicked item.
        /// </summary>
        private void EventMenu_Opening(object sender, CancelEventArgs e)
        {
            ContextMenuStrip menu = sender as ContextMenuStrip;
            EventNodeTag el = menu.Tag as EventNodeTag;

            menu.Items.Clear();

            String eventPath = TrackLibrary.GetEventPath(el.Year, el.Month, el.EventName);
            bool isLocked = TrackLibrarian.IsEventLocked(eventPath);
            bool isInAutoPlay = mTrackLibrarian.isEventInAutoPlayList(eventPath);
            // Bit value 32 of Register.AppCode controls the autoplay-add item and both
            // schedule-update items.
            bool isTT = (Register.AppCode & 32) != 0;

            // Drops everything up to and including the first space. For example, "Heat Final"
            // becomes "Final"; a name with no space is kept whole.
            string eventNameOnly = el.EventName;
            int at = eventNameOnly.IndexOf(' ');
            if (at != -1)
            {
                eventNameOnly = eventNameOnly.Substring(at+1);
            }

            // menuCount tracks the index of the item just added. ImageIndex is set before the
            // post-increment so it lands on the same item as the Tag.
            int menuCount = 0;
            menu.Items.Add("Open", null, HandleOpenEvent);
            menu.Items[menuCount++].Tag = el;
            menu.Items.Add("Export race to TTZ file", null, HandleExportEvent);
            menu.Items[menuCount++].Tag = el;
            menu.Items.Add("Export course to GPX file", null, HandleExportCourse);
            menu.Items[menuCount++].Tag = el;
            // A locked event offers only Unlock. Rename, delete and lock appear only for unlocked
            // events.
            if (isLocked)
            {
                menu.Items.Add("Unlock Race", null, HandleUnlockEvent);
                menu.Items[menuCount].ImageIndex = 10;
                menu.Items[menuCount++].Tag = el;
            }
            else
            {
                menu.Items.Add("Rename \"" + eventNameOnly + "\" ...", null, HandleRenameEvent);
                menu.Items[menuCount++].Tag = el;
                menu.Items.Add("Delete \"" + eventNameOnly + "\" ...", null, HandleDeleteEvent);
                menu.Items[menuCount].ImageIndex = 11;
                menu.Items[menuCount++].Tag = el;
                menu.Items.Add("Lock Race", null, HandleLockEvent);
                menu.Items[menuCount].ImageIndex = 9;
                menu.Items[menuCount++].Tag = el;
            }

            menu.Items.Add("Overlay onto current race", null, HandleOverlayEvent);
            menu.Items[menuCount++].Tag = el;
            menu.Items.Add("Copy to new Race", null, HandleCopyNewEvent);
            menu.Items[menuCount++].Tag = el;
            menu.Items.Add("Import Wind Data", null, HandleImportWind).ImageIndex = 16;
            menu.Items[menuCount++].Tag = el;

            // Remove is offered whenever the event is in autoplay, but Add is offered only when
            // the feature bit is set.
            if (isInAutoPlay)
            {
                menu.Items.Add("Remove from Autoplay list", null, HandleRemoveAutoPlay);
                menu.Items[menuCount++].Tag = el;
            }
            else
            {
                if (isTT)
                {
                    menu.Items.Add("Add to Autoplay list", null, HandleAddAutoPlay).ImageIndex = 13;
                    menu.Items[menuCount++].Tag = el;
                }
            }

            if (isTT)
            {
                menu.Items.Add("Update Competitor Schedule from Race", null, HandleUpdateSchedule).ImageIndex = 14;
                menu.Items[menuCount++].Tag = el;
                menu.Items.Add("Update Race from Competitor Schedule", null, HandleUpdateEventFromSchedule).ImageIndex = 15;
                menu.Items[menuCount++].Tag = el;
            }

            menu.Items.Add("Publish Race", null, HandlePublishRace).ImageIndex = 18;
            menu.Items[menuCount++].Tag = el;
        }

        /// <summary>
        /// Empties the menu after it closes; the next Opening builds it again from current state.
        /// </summary>
        private void EventMenu_Closing(object sender, CancelEventArgs e)
        {
            ContextMenuStrip menu = sender as ContextMenuStrip;
            menu.Items.Clear();
        }

        /// <summary>
        /// Builds level-3 track nodes for one event on demand. Only one event at a time holds track
        /// children, because the previous event's tracks are removed first. Delete Track is added
        /// only for unlocked events, and the menu items use fixed indexes 0 to 2.
        /// </summary>
        private void PopulateBrowseTreeEventTracks(String aYearFolder, String aMonthFolder, String aEventFolder, TreeNode aEventNode)
        {
            // do nothing if this is a double click event
            if (aEventNode == mTracksNode)
            {
                return;
            }

            // if clicking on a new event node, then clear old ones
            if (mTracksNode != null)
            {
                // Removes the tracks of the previously opened event so that only the clicked event
                // shows tracks.
                mTracksNode.Nodes.Clear();
            }

            mTracksNode = aEventNode;

            // The returned entries are file paths. The display shows only the file name, while the
            // full path goes into TrackName for loading and deleting.
            String[] trackFolders = TrackLibrarian.GetTrackPaths(aYearFolder, aMonthFolder, aEventFolder);
            EventNodeTag en = new EventNodeTag(aEventNode, aYearFolder, aMonthFolder, aEventFolder);

            String eventPath = TrackLibrary.GetEventPath(aYearFolder, aMonthFolder, aEventFolder);
            bool isLocked = TrackLibrarian.IsEventLocked(eventPath);

            foreach (string trackFolder in trackFolders)
            {
                StringBuilder displayText = new StringBuilder(Path.GetFileName(trackFolder));
                TreeNode node = new TreeNode(displayText.ToString());
                node.ImageIndex = 5;
                node.SelectedImageIndex = node.ImageIndex;
                // Each track node gets its own copy so that TrackName is set per track. The copy's
                // EventNode is still the event node.
                EventNodeTag el = new EventNodeTag(en);
                el.TrackName = trackFolder;
                node.Tag = el;
                ContextMenuStrip menu = new ContextMenuStrip();
                menu.ImageList = mTreeView.ImageList;
                menu.Items.Add("Export to GPX file ...", null, HandleExportGpx);
                menu.Items[0].Tag = el;
                menu.Items.Add("Export to NMEA file ...", null, HandleExportNmea);
                menu.Items[1].Tag = el;
                if (!isLocked)
                {
                    menu.Items.Add("Delete Track", null, HandleDeleteTrack);
                    menu.Items[2].ImageIndex = 11;
                    menu.Items[2].Tag = el;
                }
                node.ContextMenuStrip = menu;
                aEventNode.Nodes.Add(node);
            }
        }

        #endregion

        /// <summary>
        /// Loads a whole event into mTrackDataList: its event data file if present, then every
        /// existing track file. Notifications are paused from just after the clear until the end,
        /// so listeners see one update instead of one per file. Missing files are skipped; load
        /// errors are shown per file by InputGpsData.
        /// </summary>
        private void SelectEvent(EventNodeTag aEnTag)
        {
            mTrackDataList.Clear(0);
            mTrackDataList.StopNotifications();

            String eventPath = TrackLibrary.GetEventPath(aEnTag.Year, aEnTag.Month, aEnTag.EventName);


            // Without an event data file, the event loads with tracks only. EventData is not
            // assigned here in that case.
            String eventFile = TrackLibrary.GetEventDataPath(eventPath);
            if (File.Exists(eventFile))
            {
                EventData eventData = new EventData(eventFile);
                eventData.SetContext(aEnTag.Year, aEnTag.Month, aEnTag.EventName);
                mTrackDataList.EventData = eventData;
            }

            String[] trackFolders = TrackLibrarian.GetTrackPaths(aEnTag.Year, aEnTag.Month, aEnTag.EventName);
            foreach (string trackFolder in trackFolders)
            {
                if (File.Exists(trackFolder))
                {
                    InputGpsData(trackFolder, TrackSplitMode.SM_IgnoreBreaks);
                }
            }

            Trace.WriteLine("Loaded TrackDataList record count = " + mTrackDataList.RecordCount);

            // Analysis and first selection run only when at least one track loaded. An event with
            // no tracks still gets its player settings loaded.
            if (mTrackDataList.Count > 0)
            {
                mTrackDataList.AnalyseFull();
                mTrackDataList.SelectFirst();
            }

            mTrackDataList.PlayerSettings.LoadEventPath(eventPath);
            mTrackDataList.ResumeNotifications();
        }

        /// <summary>
        /// Loads the event data and one track file. Unlike SelectEvent, notifications are not
        /// paused. The window title becomes the track path only when records were loaded, and is
        /// cleared when the file is missing; an existing file that yields no records leaves the
        /// title unchanged.
        /// </summary>
        private void SelectEventTrack(EventNodeTag aEnTag)
        {
            mTrackDataList.Clear(0);
            String eventFile = TrackLibrary.GetEventDataPath(aEnTag.Year, aEnTag.Month, aEnTag.EventName);
            if (File.Exists(eventFile))
            {
                EventData eventData = new EventData(eventFile);
                eventData.SetContext(aEnTag.Year, aEnTag.Month, aEnTag.EventName);
                mTrackDataList.EventData = eventData;
            }

            if (File.Exists(aEnTag.TrackName))
            {
                InputGpsData(aEnTag.TrackName, TrackSplitMode.SM_IgnoreBreaks);
                mTrackDataList.AnalyseFull();
                if (mTrackDataList.Count > 0)
                {
                    mMainForm.Title = aEnTag.TrackName;
                }
            }
            else
            {
                mMainForm.Title = String.Empty;
            } 
        }


        #region TreeView Event Handlers

        /// <summary>
        /// Handles left clicks by tree level. Schedule nodes open the editor, level 2 loads a whole
        /// event, level 3 loads one track, and year or month nodes clear the loaded data. Right
        /// clicks are left to the context menus.
        /// </summary>
        void HandleTreeNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button != MouseButtons.Left || mInOperation)
            {
                return;
            }

            // Checked before the level-0 year case below, because schedules and years share level
            // 0 and only the Name tells them apart.
            if (e.Node.Level == 0 && e.Node.Name == "Schedule")
            {
                OpenSchedule(e.Node.Tag as String);
                return;
            }

            if (e.Node.Level == 2)
            {
                EventNodeTag en = e.Node.Tag as EventNodeTag;
                // Tracks are built only when the event has no children yet. A repeated click on an
                // event already showing tracks just reloads the data.
                if (e.Node.Nodes.Count == 0)
                {
                    PopulateBrowseTreeEventTracks(en.Year, en.Month, en.EventName, e.Node);
                }

                SelectEvent(en);
                return;
            }

            if (e.Node.Level == 3)
            {
                EventNodeTag el = e.Node.Tag as EventNodeTag;
                SelectEventTrack(el);
                return;
            }

            if (e.Node.Level == 0 || e.Node.Level == 1)
            {
                mTrackDataList.Clear(0);
                mMainForm.Title = String.Empty;
                return;
            }
        }

        void HandleScheduleOpen(object sender, EventArgs e)
        {
            ToolStripItem menuItem = sender as ToolStripItem;
            String schedule = menuItem.Tag as String;
            OpenSchedule(schedule);
        }

        /// <summary>
        /// Reloads mMainForm.Schedule and rebuilds the tree; the file name in the menu item's Tag
        /// is not read.
        /// </summary>
        void HandleScheduleReload(object sender, EventArgs e)
        {
            mMainForm.Schedule.Load();
            Refresh();
        }

        /// <summary>
        /// Copies a schedule file under a name typed into the EventRename dialog. ScheduleFileName
        /// turns the typed name into a file name. File.Copy without overwrite throws when the
        /// target exists, which shows the error box instead of replacing another schedule.
        /// </summary>
        void HandleScheduleCopy(object sender, EventArgs e)
        {
            ToolStripItem menuItem = sender as ToolStripItem;
            String oldName = menuItem.Tag as String;
            String newName = String.Empty;
            EventRename er = new EventRename(String.Empty, "Name to identify the schedule");

            DialogResult result = er.ShowDialog(mMainForm);
            if (result == DialogResult.OK)
            {
                newName = TrackeeSchedule.ScheduleFileName(er.NewName);
                // Typing a name that maps to the same file does nothing.
                if (newName != oldName)
                {
                    try
                    {
                        String fullOldName = Path.Combine(TrackeeSchedule.SchedulePath, oldName);
                        String fullNewName = Path.Combine(TrackeeSchedule.SchedulePath, newName);
                        File.Copy(fullOldName, fullNewName);
                        Refresh();
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(mMainForm, "An error occurred when trying to copy the schedule.", "Unable to Copy Schedule",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Overwrites the primary schedule file with the selected one, then reloads the main form's
        /// schedule and rebuilds the tree. Any failure, including a missing file, is reported in
        /// one generic message.
        /// </summary>
        void HandleScheduleCopyPrimary(object sender, EventArgs e)
        {
            ToolStripItem menuItem = sender as ToolStripItem;
            String selectedSchedule = menuItem.Tag as String;
            String selectedPath = Path.Combine(TrackeeSchedule.SchedulePath, selectedSchedule);
            String primaryPath = Path.Combine(TrackeeSchedule.SchedulePath, TrackeeSchedule.PrimarySchedule);


            try
            {
                File.Copy(selectedPath, primaryPath, true);
                mMainForm.Schedule.Load();
                Refresh();
            }
            catch (Exception)
            {
                MessageBox.Show(mMainForm, "An error occurred when trying to copy the schedule.", "Unable to Copy Schedule",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Renames a schedule file through File.Move. A name that maps to the same file is skipped,
        /// and an existing target makes Move throw, which is reported as an unsuccessful rename.
        /// </summary>
        void HandleScheduleRename(object sender, EventArgs e)
        {
            ToolStripItem menuItem = sender as ToolStripItem;
            String oldName = menuItem.Tag as String;
            String newName = String.Empty;
            EventRename er = new EventRename(TrackeeSchedule.ScheduleName(oldName));

            DialogResult result = er.ShowDialog(mMainForm);
            if (result == DialogResult.OK)
            {
              newName = TrackeeSchedule.ScheduleFileName(er.NewName);
              if (newName != oldName)
                {
                    try
                    {
                        String fullOldName = Path.Combine(TrackeeSchedule.SchedulePath, oldName);
                        String fullNewName = Path.Combine(TrackeeSchedule.SchedulePath, newName);
                        File.Move(fullOldName, fullNewName);
                        Refresh();
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(mMainForm, "Rename was not successful.", "Unable to Rename Schedule",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the schedule file and rebuilds the tree. If the file is already gone, nothing
        /// happens and no message is shown.
        /// </summary>
        void HandleScheduleDelete(object sender, EventArgs e)
        {
            ToolStripItem menuItem = sender as ToolStripItem;
            String schedule = menuItem.Tag as String;

            String fullSchedule = Path.Combine(TrackeeSchedule.SchedulePath, schedule);
            if (File.Exists(fullSchedule))
            {
                try
                {
                    File.Delete(fullSchedule);
                    Refresh();
                }
                catch (Exception)
                {
                    MessageBox.Show(mMainForm, "Could not delete the schedule.", "Unable to Delete Schedule",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Uploads a schedule to the cloud. The login form is shown first when needed, and the
        /// handler stops if login did not succeed. The upload result arrives later through
        /// HandleWcsComplete, not from this call.
        /// </summary>
        void HandleScheduleUpload(object sender, EventArgs e)
        {
            if (!WebServer.LoggedIn)
            {
                CloudWebForm loginForm = new CloudWebForm(CloudWebForm.Mode.Login);
                loginForm.ShowDialog();
                if (!WebServer.LoggedIn)
                {
                    return;
                }
            }

            ToolStripItem menuItem = sender as ToolStripItem;
            String schedule = menuItem.Tag as String;

            TrackeeSchedule trackeeSchedule = new TrackeeSchedule(schedule);

            RaceListForm listForm = new RaceListForm("Select Tracker List or Schedule to Update", "Upload Competitor Schedule", new String[] { "Update existing trackers already scheduled", "Add trackers to the schedule and update existing", "Replace the tracker schedule with my list" });
            listForm.ListScheduledRaces();
            DialogResult result = listForm.ShowDialog(mMainForm);

            if (result == DialogResult.OK)
            {
                // An empty JSON string means no rows qualified for upload. The message tells the
                // user that rows need a nickname.
                String jsonString = trackeeSchedule.ToJsonString();
                if (String.IsNullOrEmpty(jsonString))
                {
                    MessageBox.Show(mMainForm, "Only records with a device Nickname are uploaded - and currently the Nickname column is empty.  Please supply a nickname for matching competitor records with a tracker.", "No Records Uploaded", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                WebCloudService.UploadTrackeeScheduleAction action = WebCloudService.UploadTrackeeScheduleAction.Update;
                // SelectedAction is cast straight to the enum, so its values must line up with
                // UploadTrackeeScheduleAction in the order of the three option strings above; -1
                // keeps Update.
                if (listForm.SelectedAction != -1)
                {
                    action = (WebCloudService.UploadTrackeeScheduleAction)listForm.SelectedAction;
                }

                WebCloudService.Instance().UploadTrackeeSchedule(listForm.SelectedRaceId, action, jsonString);
            }
        }

        /// <summary>
        /// Ignores completions of every other service type. Any status other than OK, including
        /// other success codes, gets the not-uploaded message.
        /// </summary>
        void HandleWcsComplete(WebCloudConnection aWcc, object aContext)
        {
            if (aWcc.ServiceType == WebServer.ServiceType.UploadTrackeeSchedule)
            {
                if (aWcc.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    MessageBox.Show(mMainForm, "Competitor Schedule was successfully uploaded", "Competitor Schedule Uploaded", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(mMainForm, "Competitor Schedule was not uploaded.", "Upload Error", MessageBoxButtons.OK, MessageBoxIcon.Information);                    
                }
            }
        }

        /// <summary>
        /// Opens the schedule file in a CSV editor. The generators supply default values for the
        /// listed columns on new rows: a random colour, the craft "SmallMono", and fixed "0" or "1"
        /// values. On OK the TrackeeSchedule object created at the start loads the file again.
        /// </summary>
        private void OpenSchedule(String schedule)
        {
            TrackeeSchedule trackeeSchedule = new TrackeeSchedule(schedule);

            String fullSchedule = Path.Combine(TrackeeSchedule.SchedulePath, schedule);
            CsvEditor csvEditor = new CsvEditor(fullSchedule, "Competitor Schedule " + TrackeeSchedule.ScheduleName(schedule), 
                "Defines competitor data which is matched by name against each new track.", "NAME");
            csvEditor.SetRowValueGenerator("COLOR", NextColor);
            csvEditor.SetRowValueGenerator("CRAFT", DefaultCraft);
            csvEditor.SetRowValueGenerator("FEET", DefaultZero);
            csvEditor.SetRowValueGenerator("METERS", DefaultZero);
            csvEditor.SetRowValueGenerator("TCC", DefaultOne);
            csvEditor.SetRowValueGenerator("TOD", DefaultZero);
            csvEditor.SetRowValueGenerator("PLT", DefaultOne);
            csvEditor.SetRowValueGenerator("PLD", DefaultZero);
            csvEditor.SetRowValueGenerator("TCCLOW", DefaultOne);
            csvEditor.SetRowValueGenerator("TCCMED", DefaultOne);
            csvEditor.SetRowValueGenerator("TCCHIGH", DefaultOne);

            csvEditor.SetRowValueGenerator("OTCC", DefaultOne);
            csvEditor.SetRowValueGenerator("OTOD", DefaultZero);
            csvEditor.SetRowValueGenerator("OPLT", DefaultOne);
            csvEditor.SetRowValueGenerator("OPLD", DefaultZero);
            csvEditor.SetRowValueGenerator("OTCCLOW", DefaultOne);
            csvEditor.SetRowValueGenerator("OTCCMED", DefaultOne);
            csvEditor.SetRowValueGenerator("OTCCHIGH", DefaultOne);

            csvEditor.SetClearColumn("NICKNAME");
            DialogResult result = csvEditor.ShowDialog(mMainForm);
            if (result == DialogResult.OK)
            {
                trackeeSchedule.Load();
            }
        }

        /// <summary>
        /// Picks a colour index seeded from the milliseconds of the current time of day, so two
        /// calls in the same millisecond pick the same colour. Random.Next(n) returns 0 to n-1, so
        /// with 8 colours the index ranges 0 to 6. With an empty Colors array, Next(-1) throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        static private String NextColor()
        {
            Random rand = new Random((int)DateTime.Now.TimeOfDay.TotalMilliseconds);
            int index = rand.Next(Trackee.Colors.Length - 1);
            return Trackee.Colors[index];
        }

        /// <summary>
        /// Fixed default for the count-like columns set up in OpenSchedule.
        /// </summary>
        static private String DefaultOne()
        {
            return "1";
        }

        /// <summary>
        /// Fixed default for the offset and size columns set up in OpenSchedule.
        /// </summary>
        static private String DefaultZero()
        {
            return "0";
        }

        static private String DefaultCraft()
        {
            return "SmallMono";
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Rebuilds as little as it can. A month given refreshes only that month's events. A null
        /// month or a month not found rebuilds all months of that year. An unknown
        /// year rebuilds the whole tree. The event name is not used.
        /// </summary>
        void HandleEventUpdate(String aYear, String aMonth, String aEventName)
        {
            TreeNode yearNode = null;
            // Years are matched by node Text, which equals the year folder name set in Populate.
            foreach (TreeNode node in mTreeView.Nodes)
            {
                if (node.Text == aYear)
                {
                    yearNode = node;
                    foreach (TreeNode monthNode in yearNode.Nodes)
                    {
                        // With a null month no single month matches, so the whole year is rebuilt
                        // below.
                        if (aMonth != null && monthNode.Text == aMonth)
                        {
                            mTreeView.BeginUpdate();
                            monthNode.Nodes.Clear();
                            // monthNode.Name is the folder name stored by
                            // PopulateBrowseTreeMonths. Rebuilding the month drops any track nodes
                            // under its events, and the return skips the year-level rebuild below.
                            PopulateBrowseTreeEvents(aYear, monthNode.Name, monthNode);
                            mTreeView.EndUpdate();
                            return;
                        }
                    }
                    // The year was found but no month matched, so the whole year is rebuilt below.
                    break;
                }
            }

            // A year not in the tree, such as a new year folder, needs a full rebuild. If the page
            // is hidden, Populate returns early and the dirty flag waits for the next selection.
            if (yearNode == null)
            {
                mIsDirty = true;
                Populate();
                return;
            }

            mTreeView.BeginUpdate();
            // Month expansion is restored from what Settings last stored. This path does not call
            // SaveBrowserSettings first.
            yearNode.Nodes.Clear();
            PopulateBrowseTreeMonths(aYear, yearNode);
            mTreeView.EndUpdate();
        }

        /// <summary>
        /// A null month makes HandleEventUpdate rebuild every month of this year.
        /// </summary>
        void HandleRefreshYear(object sender, EventArgs e)
        {
            ToolStripItem menuItem = sender as ToolStripItem;
            String year = menuItem.Tag as String;
            HandleEventUpdate(year, null, null);
        }

        /// <summary>
        /// Reads the year and month pair stored by PopulateBrowseTreeMonths.
        /// </summary>
        void HandleRefreshMonth(object sender, EventArgs e)
        {
            ToolStripItem menuItem = sender as ToolStripItem;
            String[] folders = menuItem.Tag as String[];
            HandleEventUpdate(folders[0], folders[1], null);
        }

        /// <summary>
        /// The EventRename dialog is built with the librarian and does the rename. This handler
        /// does not refresh the tree itself.
        /// </summary>
        void HandleRenameEvent(object sender, EventArgs e)
        {
            ToolStripItem menuItem = sender as ToolStripItem;
            EventNodeTag el = menuItem.Tag as EventNodeTag;
            EventRename er = new EventRename(mTrackLibrarian, el.Year, el.Month, el.EventName);
            er.ShowDialog();
        }

        /// <summary>
        /// Loads the whole event first so the importer works on that event's data in
        /// mTrackDataList.
        /// </summary>
        void HandleImportWind(object sender, EventArgs e)
        {
            ToolStripItem menuItem = sender as ToolStripItem;
            EventNodeTag el = menuItem.Tag as EventNodeTag;
            SelectEvent(el);

            WindDataImporter windDataImporter = new WindDataImporter(mTrackDataList);
            windDataImporter.ImportWindData();
        }

        /// <summary>
        /// Loads only this track, then writes the current track data to a GPX file chosen by the
        /// user. It stops silently when the track produced no data. mInOperation brackets the
        /// dialog so tree clicks are ignored while it is open.
        /// </summary>
        void HandleExportGpx(object sender, EventArgs e)
        {
            ToolStripItem menuItem = sender as ToolStripItem;
            EventNodeTag el = menuItem.Tag as EventNodeTag;
            SelectEventTrack(el);
            if (mTrackDataList.Count == 0)
            {
                return;
            }

            string exportFrom = Path.GetFileName(el.TrackName);

            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            fileDialog.Filter = "GPX Files|*.gpx";
            fileDialog.Title = "Save Track to a GPX File";
            // The default file name joins the Documents folder and the track's base name with a
            // backslash. For example, a track "A.nmea" suggests "A.gpx" in that folder.
            fileDialog.FileName = fileDialog.InitialDirectory + "\\" + Path.GetFileNameWithoutExtension(exportFrom) + ".gpx";
            mInOperation = true;
            DialogResult result = fileDialog.ShowDialog();
            mInOperation = false;

            if (result != DialogResult.OK || fileDialog.FileName == String.Empty)
            {
                return;
            }

            ConvertGpx parser = new ConvertGpx(fileDialog.FileName);
            parser.ConvertFromTrackData(mTrackDataList.Current);
        }

        /// <summary>
        /// Same flow as HandleExportGpx but writes NMEA. The filter accepts both .nmea and .nme,
        /// and the suggested extension is .nmea.
        /// </summary>
        void HandleExportNmea(object sender, EventArgs e)
        {
            ToolStripItem menuItem = sender as ToolStripItem;
            EventNodeTag el = menuItem.Tag as EventNodeTag;
            SelectEventTrack(el);
            if (mTrackDataList.Count == 0)
            {
                return;
            }

            string exportFrom = Path.GetFileName(el.TrackName);

            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            fileDialog.Filter = "NMEA Files|*.nmea;*.nme";
            fileDialog.Title = "Save Track to a NMEA File";
            fileDialog.FileName = fileDialog.InitialDirectory + "\\" + Path.GetFileNameWithoutExtension(exportFrom) + ".nmea";
            mInOperation = true;
            DialogResult result = fileDialog.ShowDialog();
            mInOperation = false;

            if (result != DialogResult.OK || fileDialog.FileName == String.Empty)
            {
                return;
            }

            ConvertNmea parser = new ConvertNmea(fileDialog.FileName);
            parser.ConvertFromTrackData(mTrackDataList.Current);
        }

        /// <summary>
        /// Asks for confirmation, deletes the event folder, then rebuilds only that month's events.
        /// </summary>
        void HandleDeleteEvent(object sender, EventArgs e)
        {
            ToolStripItem menuItem = sender as ToolStripItem;
            EventNodeTag el = menuItem.Tag as EventNodeTag;

            string s = "Are you sure you want to delete event \"" + el.EventName + "\"?";
            mInOperation = true;
            DialogResult result = MessageBox.Show(mMainForm, s, "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            mInOperation = false;
            if (result == DialogResult.Yes)
            {
                TrackLibrary.DeleteEvent(el.Year, el.Month, el.EventName);
                HandleEventUpdate(el.Year, el.Month, el.EventName);
            }
        }

        /// <summary>
        /// Deletes one track file and rebuilds the events of its month. el.EventNode is the event
        /// node, so its Parent is the month node; rebuilding the month also removes this event's
        /// track nodes, which come back on the next click.
        /// </summary>
        void HandleDeleteTrack(object sender, EventArgs e)
        {
            ToolStripItem menuItem = sender as ToolStripItem;
            EventNodeTag el = menuItem.Tag as EventNodeTag;
            string trackName = Path.GetFileName(el.TrackName);
            String s = "Are you sure you want to delete track \"" + trackName + "\"?";
            mInOperation = true;
            DialogResult result = MessageBox.Show(mMainForm, s, "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            mInOperation = false;
            if (result == DialogResult.Yes)
            {
                TrackLibrary.DeleteTrack(el.TrackName);
                mTreeView.BeginUpdate();
                TreeNode eventNode = el.EventNode.Parent;
                eventNode.Nodes.Clear();
                PopulateBrowseTreeEvents(el.Year, el.Month, eventNode);
                mTreeView.EndUpdate();
            }
        }

        /// <summary>
        /// Loads the single track named by the item's Tag.
        /// </summary>
        void HandleOpenTrack(object sender, EventArgs e)
        {
            ToolStripItem menuItem = sender as ToolStripItem;
            EventNodeTag el = menuItem.Tag as EventNodeTag;
            SelectEventTrack(el);
        }

        /// <summary>
        /// Loads the whole event named by the item's Tag.
        /// </summary>
        void HandleOpenEvent(object sender, EventArgs e)
        {
            ToolStripItem menuItem = sender as ToolStripItem;
            EventNodeTag el = menuItem.Tag as EventNodeTag;
            SelectEvent(el);
        }

        /// <summary>
        /// Exports to a TTZ file. An empty TrackName means the tag came from an event and the whole
        /// event is loaded; otherwise only that track is loaded and its base name becomes the
        /// suggested file name.
        /// </summary>
        void HandleExportEvent(object sender, EventArgs e)
        {
            ToolStripItem menuItem = sender as ToolStripItem;
            EventNodeTag el = menuItem.Tag as EventNodeTag;
            string exportFrom;
            if (String.IsNullOrEmpty(el.TrackName))
            {
                exportFrom = el.EventName;
                SelectEvent(el);
            }
            else
            {
                exportFrom = Path.GetFileNameWithoutExtension(el.TrackName);
                SelectEventTrack(el);
            }

            // The export goes ahead when there is either track data or event data. Only when both
            // are missing does the user get the warning.
            if (mTrackDataList.Count == 0 && mTrackDataList.EventData == null)
            {
                MessageBox.Show(mMainForm, 
                    "Please select race and try again.", 
                    "No race found to save!", 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            fileDialog.Filter = "TTZ Files|*.ttz";
            fileDialog.Title = "Save Race to a SelnoRa TTZ File";
            fileDialog.FileName = fileDialog.InitialDirectory + "\\" + exportFrom + ".ttz";
            mInOperation = true;
            DialogResult result = fileDialog.ShowDialog();
            mInOperation = false;

            if (result != DialogResult.OK || fileDialog.FileName == String.Empty)
            {
                return;
            }

            ConvertTtx parser = new ConvertTtx(fileDialog.FileName);
            // Coaching events export without a record limit. Every other event type is capped at
            // Settings.MaxExportRecords.
            if (mTrackDataList.EventType != EventData.EventType.Coaching)
            {
                parser.MaxExportRecordCount = Settings.MaxExportRecords;
            }

            try
            {
                parser.ExportTtx(mTrackDataList);
            }
            catch (Exception xcp)
            {
                MessageBox.Show(mMainForm, "Unable to save race to " + fileDialog.FileName + "\n" + xcp.Message, "Save Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Exports the course from the event data to GPX. It needs EventData only, so an event with
        /// no tracks can still export its course.
        /// </summary>
        void HandleExportCourse(object sender, EventArgs e)
        {
            ToolStripItem menuItem = sender as ToolStripItem;
            EventNodeTag el = menuItem.Tag as EventNodeTag;
            string exportFrom;
            if (String.IsNullOrEmpty(el.TrackName))
            {
                exportFrom = el.EventName;
                SelectEvent(el);
            }
            else
            {
                exportFrom = Path.GetFileNameWithoutExtension(el.TrackName);
                SelectEventTrack(el);
            }

            if (mTrackDataList.EventData == null)
            {
                MessageBox.Show(mMainForm, 
                    "Please select race and try again.", 
                    "No course to save!", 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            fileDialog.Filter = "GPX Files|*.gpx";
            fileDialog.Title = "Save Course to a GPX File";
            fileDialog.FileName = fileDialog.InitialDirectory + "\\" + exportFrom + ".gpx";
            mInOperation = true;
            DialogResult result = fileDialog.ShowDialog();
            mInOperation = false;

            if (result != DialogResult.OK || fileDialog.FileName == String.Empty)
            {
                return;
            }

            ConvertGpx parser = new ConvertGpx(fileDialog.FileName);
            try
            {
                parser.WriteCourse(mTrackDataList.EventData);
            }
            catch (Exception xcp)
            {
                MessageBox.Show(mMainForm, "Unable to save course to " + fileDialog.FileName + "\n" + xcp.Message, "Save Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Overlays the clicked event onto whatever race is loaded. It needs EventData already
        /// present, so a race must be opened first.
        /// </summary>
        void HandleOverlayEvent(object sender, EventArgs e)
        {
            if (mTrackDataList.EventData == null)
            {
                MessageBox.Show(mMainForm, "You must first select a race to overlay onto.", "Race Overlay", 
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            ToolStripItem menuItem = sender as ToolStripItem;
            EventNodeTag el = menuItem.Tag as EventNodeTag;
            String src = TrackLibrary.GetEventPath(el.Year, el.Month, el.EventName);
            mTrackLibrarian.OverlayEvent(mTrackDataList, src);
        }

        /// <summary>
        /// Locks the event, then rebuilds its month so the event icon shows the new state. The menu
        /// itself is rebuilt on its next open.
        /// </summary>
        void HandleLockEvent(object sender, EventArgs e)
        {
            ToolStripItem menuItem = sender as ToolStripItem;
            EventNodeTag el = menuItem.Tag as EventNodeTag;
            String src = TrackLibrary.GetEventPath(el.Year, el.Month, el.EventName);
            TrackLibrarian.LockEvent(src);
            HandleEventUpdate(el.Year, el.Month, el.EventName);
        }

        /// <summary>
        /// Unlocks the event, then rebuilds its month so the icon and the track delete items
        /// reflect the change.
        /// </summary>
        void HandleUnlockEvent(object sender, EventArgs e)
        {
            ToolStripItem menuItem = sender as ToolStripItem;
            EventNodeTag el = menuItem.Tag as EventNodeTag;
            String src = TrackLibrary.GetEventPath(el.Year, el.Month, el.EventName);
            TrackLibrarian.UnlockEvent(src);
            HandleEventUpdate(el.Year, el.Month, el.EventName);
        }

        /// <summary>
        /// Adds the event to the autoplay list, then rebuilds its month so the icon gains the
        /// autoplay offset.
        /// </summary>
        void HandleAddAutoPlay(object sender, EventArgs e)
        {
            ToolStripItem menuItem = sender as ToolStripItem;
            EventNodeTag el = menuItem.Tag as EventNodeTag;
            String src = TrackLibrary.GetEventPath(el.Year, el.Month, el.EventName);
            mTrackLibrarian.AddEventToAutoPlayList(src);
            HandleEventUpdate(el.Year, el.Month, el.EventName);
        }

        /// <summary>
        /// Removes the event from the autoplay list, then rebuilds its month so the icon drops the
        /// autoplay offset.
        /// </summary>
        void HandleRemoveAutoPlay(object sender, EventArgs e)
        {
            ToolStripItem menuItem = sender as ToolStripItem;
            EventNodeTag el = menuItem.Tag as EventNodeTag;
            String src = TrackLibrary.GetEventPath(el.Year, el.Month, el.EventName);
            mTrackLibrarian.RemoveEventFromAutoPlayList(src);
            HandleEventUpdate(el.Year, el.Month, el.EventName);
        }

        void HandleUpdateSchedule(object sender, EventArgs e)
        {
            ToolStripItem menuItem = sender as ToolStripItem;
            EventNodeTag el = menuItem.Tag as EventNodeTag;
            String src = TrackLibrary.GetEventPath(el.Year, el.Month, el.EventName);
            // A missing main-form schedule and a false result from UpdateSchedule both end in the
            // not-updated warning.
            if (mMainForm.Schedule != null && mMainForm.Schedule.UpdateSchedule(src))
            {
                MessageBox.Show(mMainForm, "Schedule Updated using tracks from race " + src, "Schedule Updated",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);

                // A rebuild is needed only when no schedule node was shown yet. An existing node
                // already points at the updated file. Populate returns early unless the tree is
                // marked dirty, so it is marked first.
                if (!mHasSchedule)
                {
                    mIsDirty = true;
                    Populate();
                }
            }
            else
            {
                MessageBox.Show(mMainForm, "Schedule was not updated", "Not Updated",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Updates the event's tracks from the main form's schedule. A missing schedule and a false
        /// result both show the warning. The tree and the loaded data are not refreshed here.
        /// </summary>
        void HandleUpdateEventFromSchedule(object sender, EventArgs e)
        {
            ToolStripItem menuItem = sender as ToolStripItem;
            EventNodeTag el = menuItem.Tag as EventNodeTag;
            String src = TrackLibrary.GetEventPath(el.Year, el.Month, el.EventName);
            if (mMainForm.Schedule != null && mMainForm.Schedule.UpdateEventFromSchedule(src))
            {
                MessageBox.Show(mMainForm, "Tracks updated from Schedule", "Race Updated",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(mMainForm, "Event was not updated", "Not Updated",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Makes a new race from an existing one's event data only; track files are not copied
        /// here. The dialog supplies the new start time and name, upload parameters are cleared,
        /// and the data is saved and then loaded as the current race.
        /// </summary>
        void HandleCopyNewEvent(object sender, EventArgs e)
        {
            ToolStripItem menuItem = sender as ToolStripItem;
            EventNodeTag el = menuItem.Tag as EventNodeTag;
            String src = TrackLibrary.GetEventPath(el.Year, el.Month, el.EventName);

            // load just the event data from specified location
            String eventDataFile = TrackLibrary.GetEventDataPath(src);
            EventData eventData = new EventData(eventDataFile);

            // get new event name suggested as old event name with new event start timestamp
            NewEvent newEventDlg = new NewEvent("Create a new race copied from " + el.EventName, el.EventName, eventData);

            DialogResult dialogResult = newEventDlg.ShowDialog(mMainForm);
            if (dialogResult == DialogResult.OK)
            {
                eventData.StartLocalTime = newEventDlg.EventStart;
                eventData.SetContext(newEventDlg.EventName);
                //  clear any upload context
                eventData.UploadParms = null;

                // set new path
                src = TrackLibrary.CreateEventPath(newEventDlg.EventStart, newEventDlg.EventName);
                // SaveEventData works from the context set just above. The tree is then refreshed
                // for the new event's year and month, which rebuilds the whole tree if that year
                // is new.
                mTrackLibrarian.SaveEventData(eventData, false);
                HandleEventUpdate(eventData.YearContext, eventData.MonthContext, eventData.NameContext);
                // The new tag reuses the old tag's EventNode and uses FullNameContext as the event
                // name, so SelectEvent builds the path of the new copy.
                el = new EventNodeTag(el.EventNode, eventData.YearContext, eventData.MonthContext, eventData.FullNameContext);
                SelectEvent(el);
            }
        }

        /// <summary>
        /// Loads the event and opens the publish form, which is shown only when already logged in;
        /// otherwise nothing visible happens.
        /// </summary>
        void HandlePublishRace(object sender, EventArgs e)
        {
            ToolStripItem menuItem = sender as ToolStripItem;
            EventNodeTag el = menuItem.Tag as EventNodeTag;
            String src = TrackLibrary.GetEventPath(el.Year, el.Month, el.EventName);
            SelectEvent(el);

            // Drops the text before the first space and any spaces that follow it. For example,
            // "Heat  Final" becomes "Final", unlike the menu label, which keeps a leading space in
            // that case.
            String raceName = el.EventName;
            int at = raceName.IndexOf(' ');
            if (at != -1)
            {
                raceName = raceName.Substring(at).TrimStart();
            }

            SelnoRa.View.Cloud.PublishController pc = new PublishController(mTrackDataList, raceName, PublishState.Initial, "");
            SelnoRa.View.Cloud.CloudServiceForm cf = new CloudServiceForm(pc);
            if (WebServer.LoggedIn)
            {
                cf.ShowDialog(mMainForm); 
            }
        }

        /// <summary>
        /// Loads the event, then opens the cloud form that fetches race tracks for it, but only
        /// when already logged in. The full event name, including any text before the first space,
        /// is passed on.
        /// </summary>
        void HandleGetTracks(object sender, EventArgs e)
        {
            ToolStripItem menuItem = sender as ToolStripItem;
            EventNodeTag el = menuItem.Tag as EventNodeTag;
            String src = TrackLibrary.GetEventPath(el.Year, el.Month, el.EventName);
            SelectEvent(el);

            SelnoRa.View.Cloud.GetRaceTracksController gc = new GetRaceTracksController(mTrackDataList, mTrackLibrarian, el.EventName);
            SelnoRa.View.Cloud.CloudServiceForm cf = new CloudServiceForm(gc);
            if (WebServer.LoggedIn)
            {
                cf.ShowDialog(mMainForm);
            }
        }

        #endregion

    }
}
