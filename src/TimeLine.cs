/*
 * Draws a horizontal bar for the current track of a track data list, shows the boat at its current
 * position, and lets the user drag along the bar to move that track's current point. Initialise
 * wires the control to the list and a navigator, and every list event or navigator stop just
 * triggers a repaint. Each paint reads the list's live status and draws one of three things: a
 * status box only (not started), a distance-to-finish bar (live mode) or a bar scaled by track
 * point index (replay). A status box at the right edge acts as a switch: clicking it toggles live
 * mode, which also sets the navigator's play mode. Clicks and drags elsewhere go through
 * NavigateX, which reverses the replay mapping from point index to pixel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel ;

namespace SelnoRa.View
{
	internal class TimeLine : System.Windows.Forms.Control
	{
		/// <summary>
		/// Container disposed in Dispose.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Stays null until Initialise runs; OnPaint and NavigateX return early while it is null.
		/// </summary>
		private SelnoRa.Model.TrackDataList mTrackDataList = null;

		/// <summary>
		/// Its play mode is switched by the LiveMode setter and by OnPaint.
		/// </summary>
		private Navigator mNavigator = null;

		/// <summary>
		/// True while the pointer is over the control; DrawTrail then outlines the boat's grip.
		/// </summary>
		private bool mMouseEnter = false;
		/// <summary>
		/// Set by a left press outside the status box and cleared on release; OnMouseMove navigates
		/// only while it is set.
		/// </summary>
		private bool mLeftMouseDown = false;

		/// <summary>
		/// Refreshed at the start of each paint; StatusWidth and the mouse handlers read it, so
		/// between paints it holds the last painted status.
		/// </summary>
		private SelnoRa.Model.TrackDataList.LiveStatus mStatus =
			SelnoRa.Model.TrackDataList.LiveStatus.NotStarted ;

		/// <summary>
		/// Boat length and centre offset in pixels, found by applying mScaleFactor to the model's
		/// units; e.g. a model length of 20 gives 30.
		/// </summary>
		private int mBoatLen = 0;
		private int mBoatOffset = 0;

		/// <summary>
		/// Used both for the live-mode background and for the "Live!" status box.
		/// </summary>
		private Color mLiveColor = Color.FromArgb(255, 97, 56, 11);
		/// <summary>
		/// The same factor scales the boat sizes in the constructor and the drawing transform in
		/// DrawTrail, so the pixel sizes match the drawn shape.
		/// </summary>
		private readonly float mScaleFactor = 1.5f;

		/// <summary>
		/// Vertical gap above and below the bar; also the y position of the status label and the
		/// boat name.
		/// </summary>
		private readonly int vMargin = 5;
		private ToolTip mTt = new ToolTip();

		/// <summary>
		/// Backing field for LiveMode; writing the field directly leaves the navigator's play mode
		/// unchanged.
		/// </summary>
		private bool mLiveMode = false;

		public TimeLine()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Runs after InitializeComponent, so it replaces the Coral set there.
			this.BackColor = Color.DarkGray;

			mBoatLen = (int)(mScaleFactor * BoatModel.BoatLength);
			mBoatOffset = (int)(mScaleFactor * BoatModel.BoatCenter.X);

			mTt.SetToolTip(this, "Drag the boat along this timeline with your mouse");

		 	// The control paints every pixel itself in OnPaint, with no separate background erase.
		 	// ResizeRedraw repaints on resize, so all proportional positions are recomputed for
		 	// the new width.
		 	this.SetStyle( 
				    ControlStyles.UserPaint |
					ControlStyles.Opaque |
					ControlStyles.ResizeRedraw |
					ControlStyles.AllPaintingInWmPaint |
					ControlStyles.OptimizedDoubleBuffer
					, true
					);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.ForeColor = System.Drawing.Color.Black;
			this.BackColor = System.Drawing.Color.Coral;
			this.Size = new System.Drawing.Size(140, 160);
			this.Text = "Timeline";
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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

		/// <summary>
		/// Subscribes to five list events and the navigator's StoppedEvent; each of them only
		/// invalidates the control.
		/// </summary>
		public void Initialise(SelnoRa.Model.TrackDataList aTrackDataList, Navigator aNavigator)
		{
			mTrackDataList = aTrackDataList ;
			mTrackDataList.TrackDataChangedEvent +=new SelnoRa.Model.TrackDataList.TrackDataChanged(this.HandleTrackDataChanged) ;
			mTrackDataList.CurrentTrackDataChangedEvent += new SelnoRa.Model.TrackDataList.TrackDataChanged(this.HandleTrackDataChanged) ;
			mTrackDataList.TrackNavigationEvent +=new SelnoRa.Model.TrackData.TrackNavigation(this.HandleTrackNavigation) ;
			mTrackDataList.EventDataChangedEvent +=new SelnoRa.Model.TrackDataList.TrackDataChanged(this.HandleTrackDataChanged) ;
			mTrackDataList.TrackDataEditedEvent += new SelnoRa.Model.TrackData.TrackDataEdited(this.HandleTrackDataEdited);

			mNavigator = aNavigator ;
			this.mNavigator.StoppedEvent +=new SelnoRa.View.Navigator.NavigatorChanged(this.Invalidate);
			// Starts out of live mode. Setting the field rather than the property leaves the
			// navigator's mode as it is.
			mLiveMode = false ;
			this.Invalidate();
		}

		private void HandleTrackDataChanged()
		{
			this.Invalidate();
		}

		void HandleTrackDataEdited(SelnoRa.Model.TrackData aTrackData)
		{
			this.Invalidate();
		}

		private void HandleTrackNavigation(SelnoRa.Model.TrackData aTrackData, int aOldIndex, int aOldLeg, int aOldTack, int aNewLeg, int aNewTack)
		{
			this.Invalidate();
		}

		/// <summary>
		/// Setting it also drives the navigator: Live when true, Free when false. Use it instead of
		/// the field whenever the navigator should follow.
		/// </summary>
		private bool LiveMode
		{
			get { return this.mLiveMode; }
			set
			{
				this.mLiveMode = value;
				if (value)
				{
					this.mNavigator.PlaySpeedMode = Navigator.PlayMode.Live;
				}
				else
				{
					this.mNavigator.PlaySpeedMode = Navigator.PlayMode.Free;
				}
			}
			
		}

		/// <summary>
		/// Pixels reserved at the right edge for the status box: 170 when not started, 70 when
		/// live, and 0 otherwise. At 0 no box is drawn and the bar uses the full width.
		/// </summary>
		private int StatusWidth
		{
			get 
			{ 
				switch(mStatus)
				{
					case SelnoRa.Model.TrackDataList.LiveStatus.NotStarted :
						return 170;

					case SelnoRa.Model.TrackDataList.LiveStatus.Live :
						return 70;

					default:
						return 0 ;
				}
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			// Fill in background
			if (mLiveMode)
			{
				// Fills only the clip rectangle, since no other background erase happens under
				// this style.
				using (SolidBrush vLiveBrush = new SolidBrush(mLiveColor))
				{
					e.Graphics.FillRectangle(vLiveBrush, e.ClipRectangle);
				}
			}
			else
			{
				using (SolidBrush vBackBrush = new SolidBrush(this.BackColor))
				{
					e.Graphics.FillRectangle(vBackBrush, e.ClipRectangle);
				}
			}

			// Without a list only the background is drawn.
			if (mTrackDataList == null) return;

			// Depending on live status, draw distance to finish timeline or a track timeline
			if(mLiveMode && (mNavigator.PlaySpeedMode == Navigator.PlayMode.Free) )
			{
				// We're live, but at a fixed point in time (no movement of tracks), so leave live mode
				mLiveMode = false ;
			}

			// Read fresh on each paint, so a status change in the list takes effect at the next
			// repaint.
			mStatus = mTrackDataList.Status;

			// For not started, the LiveMode setter first sets the navigator to Free and the next
			// line overrides it with Waiting. For live, the distance bar is drawn only in live
			// mode; otherwise the replay bar is drawn with a "Go Live" box. Replay and any other
			// status force live mode off, which sets the navigator to Free on every paint.
			switch(mStatus)
			{
				case SelnoRa.Model.TrackDataList.LiveStatus.NotStarted :
					this.LiveMode = false ;
					this.mNavigator.PlaySpeedMode = Navigator.PlayMode.Waiting;
					this.DrawTimeLineNotStarted(e.Graphics);
					break;

				case SelnoRa.Model.TrackDataList.LiveStatus.Live :
					if(mLiveMode)
						this.DrawDistLineLive(e.Graphics);
					else
						this.DrawTimeLineReplay(e.Graphics);
					break ;

				case SelnoRa.Model.TrackDataList.LiveStatus.Replay :
				default:
					this.LiveMode = false ;
					this.DrawTimeLineReplay(e.Graphics);
					break;
			}
			
		}

		/// <summary>
		/// Fills a full-height box of StatusWidth at the right edge and writes the label in it.
		/// Draws nothing when the width is 0.
		/// </summary>
		private void DrawStatusBox(Graphics aGraphics, Color aStatusColor, string aStatusLabel)
		{
			int xStatusWidth = this.StatusWidth ;
			if(xStatusWidth == 0) 
				return ;

			// Draw status box
			int xStart = this.ClientRectangle.Width - xStatusWidth ;
			using (SolidBrush vStatusBrush = new SolidBrush(aStatusColor))
			{
				aGraphics.FillRectangle(vStatusBrush, xStart, 0, xStatusWidth, this.ClientRectangle.Height);
			}			

			using (Font fBold = new Font("Microsoft Sans Serif", 11, FontStyle.Bold))
			{
				// Label
				xStart += (mStatus == SelnoRa.Model.TrackDataList.LiveStatus.Live) ? 6 : 2 ;
				aGraphics.DrawString(aStatusLabel, fBold, Brushes.White, xStart, vMargin);
			}
		}

		/// <summary>
		/// Draws only the status box, with no bar. The label stays "Race not started" without event
		/// data. It becomes "Race Postponed" when the upload state is Postponed, and otherwise
		/// shows the start time if the race starts today, else the start date.
		/// </summary>
		private void DrawTimeLineNotStarted(Graphics aGraphics)
		{
			Color xStatusColor = Color.DarkCyan;
			string xStatusLabel = "Race not started" ;

			SelnoRa.Model.EventData vEventData = this.mTrackDataList.EventData ;
			if(vEventData != null)
			{
				if(vEventData.UploadParms != null && vEventData.UploadParms.State == SelnoRa.Model.PublishState.Postponed)
				{
					xStatusLabel = "Race Postponed" ;
				}
				else
				{
					DateTime dtStart = vEventData.StartLocalTime ;
					if(dtStart.Date == DateTime.Today)
						xStatusLabel = "Race Starts " + vEventData.StartLocalTime.ToShortTimeString() ;
					else
						xStatusLabel = "Race Starts " + vEventData.StartLocalTime.ToShortDateString() ;
				}
			}	

			this.DrawStatusBox(aGraphics, xStatusColor, xStatusLabel);
		}

		/// <summary>
		/// Places legs and boat by distance sailed, which is total distance minus distance
		/// remaining. Example: width 400 and status box 70 give xWidth 330; with mBoatLen 30,
		/// xBoatSize is 300. With the 20 px margins the scale is 260/dTotalDist, so a total of 13
		/// gives 20 px per unit, and a point with 6.5 left sits at 20 + 20*6.5 = 150.
		/// </summary>
		private void DrawDistLineLive(Graphics aGraphics)
		{
			this.DrawStatusBox(aGraphics, mLiveColor, "Live!");

			// Geometry of timeline box
			int xHeight = this.ClientRectangle.Height - 2*vMargin ;
			int xWidth = this.ClientRectangle.Width - this.StatusWidth ;
			int xBoatSize = xWidth - mBoatLen ;
			
			// Draw back box for timeline
			aGraphics.FillRectangle(Brushes.DimGray, 0, vMargin, xWidth, xHeight);

			// Get event, track and font for drawing time line
			SelnoRa.Model.EventData vEventData = this.mTrackDataList.EventData ;
			if(vEventData == null)
				return ;

			SelnoRa.Model.Track vTrack = this.mTrackDataList.CurrentTrack ;

			Font fTics = new Font("Microsoft Sans Serif", 8, System.Drawing.FontStyle.Regular);

			// Totals
			double dTotalDist = vEventData.DistanceToFinishFromEndOfLeg(0, vTrack);
			// Zero total distance would make dStepSize infinite, so nothing more is drawn.
			if(dTotalDist == 0)
				return ;

			// Get legs, determine scaling factor and draw legs
			int iLegMargin = 20 ;
			double dStepSize = (xBoatSize - 2*iLegMargin)/dTotalDist ;

			// Runs Course.Count + 2 times: the first pass paints the left margin block, the last
			// paints the right margin block, and each pass in between draws one leg line.
			for(int i=0 ; i < vEventData.Course.Count + 2 ; i++)
			{
				if(i==0)
				{
					aGraphics.FillRectangle(Brushes.DarkGray, 0, vMargin, iLegMargin, xHeight);
					continue ;
				}
				else if(i == vEventData.Course.Count + 1)
				{
					aGraphics.FillRectangle(Brushes.DarkGray, xWidth-iLegMargin, vMargin, iLegMargin, xHeight);
					continue ;
				}

				int xLeg = 0 ;
				// For legs the track has reached, positions come from the track: the leg starting
				// at LastIndex uses the computed end-of-leg distance, and earlier legs use the
				// recorded distance of their first point. Legs not yet reached use course
				// distances with no track.
				if(vTrack != null && i < vTrack.Legs.Count)
				{
					int xLegIndex = vTrack.Legs[i];
					if(xLegIndex == vTrack.LastIndex)
					{
						// This is the active leg
						xLeg = iLegMargin + (int)(dStepSize*(dTotalDist - vEventData.DistanceToFinishFromEndOfLeg(i, vTrack)));
					}
					else
					{
						// Use distance to finish of first point in the leg
						xLeg = iLegMargin + (int)(dStepSize*(dTotalDist - vTrack[xLegIndex].DistanceToFinish));
					}
				}
				else
				{
					xLeg = iLegMargin + (int)(dStepSize*(dTotalDist - vEventData.DistanceToFinishFromEndOfLeg(i, null)));
				}
					
				using (Pen vLegPen = new Pen(Color.White, 1))
				{
					aGraphics.DrawLine(vLegPen, xLeg, vMargin, xLeg, vMargin+xHeight);

					// Draw leg label, ignoring direct start and finish legs
					SelnoRa.Model.CourseMark vMark = vEventData.GetMarkByLeg(vTrack, i-1) ;
					if(vMark != null)
					{
						aGraphics.DrawString(vMark.Name, fTics, Brushes.White, xLeg, vMargin+5);
					}
				}
			}

			// Draw boat
			if(vTrack != null)
			{
				SelnoRa.Model.Trackee vTrackee = this.mTrackDataList.Current.Trackee ;
				Color xBoatColor = Color.FromName(vTrackee.LineColor);

				// Boat position
				int xBoatStart = iLegMargin - mBoatOffset ;
				if(vTrack.CurrentRecord.DistanceToFinish == 0)
					xBoatStart = xWidth - mBoatLen ;
				else if(vTrack.CurrentRecord.DistanceToFinish < dTotalDist)
					xBoatStart = iLegMargin - mBoatOffset + (int)(dStepSize*(dTotalDist-vTrack.CurrentRecord.DistanceToFinish));

				// Just above the vertical centre of the bar.
				int xTrackeeHeight = vMargin + xHeight/2 - 2 ;
				this.DrawTrail(aGraphics, xBoatColor, vTrackee, xBoatSize, xBoatStart, xTrackeeHeight, fTics);
			}

			// Clean up
			fTics.Dispose();
		}

		/// <summary>
		/// Places legs and boat by point index between FirstIndex and LastIndex, so the bar
		/// reflects recorded points rather than distance.
		/// </summary>
		private void DrawTimeLineReplay(Graphics aGraphics)
		{
			if(this.mStatus == SelnoRa.Model.TrackDataList.LiveStatus.Live)
				this.DrawStatusBox(aGraphics, Color.OrangeRed, "Go Live");

			// Geometry of timeline box
			int xHeight = this.ClientRectangle.Height - 2*vMargin ;
			int xWidth = this.ClientRectangle.Width - this.StatusWidth ;
			// Nothing more is drawn when the status box takes the whole width.
			if(xWidth <= 0) return ;

			// Draw back box for timeline
			aGraphics.FillRectangle(Brushes.DimGray, 0, vMargin, xWidth, xHeight);

			// Get track 
			SelnoRa.Model.Track vTrack = this.mTrackDataList.CurrentTrack ;
			if(vTrack == null)
				return ;
			
			// Get total number of track points
			int iTotalPoints = vTrack.LastIndex - vTrack.FirstIndex ;
			// Guards the divisions by iTotalPoints in the tick and boat positions.
			if(iTotalPoints == 0) 
				return ;

			// Setup boat
			int xBoatSize = xWidth - mBoatLen ;
			SelnoRa.Model.Trackee vTrackee = this.mTrackDataList.Current.Trackee ;
			Color xBoatColor = Color.FromName(vTrackee.LineColor);
			// A black line colour is drawn as white instead.
			if(xBoatColor == Color.Black) xBoatColor = Color.White ;

			// Font for drawing ticks
			Font fDash = new Font("Microsoft Sans Serif", 8, System.Drawing.FontStyle.Regular);

			// Get legs and draw leg tics
			for(int i=0 ; i < vTrack.Legs.Count ; i++)
			{
				int iLeg = vTrack.Legs[i] ;
				// Multiplying before dividing keeps integer precision. Example: xWidth 400,
				// mBoatLen 30, FirstIndex 100, LastIndex 300, leg at 200 gives 30 + 370*100/200 =
				// 215.
				int iLegMark = mBoatLen + xBoatSize*(iLeg - vTrack.FirstIndex)/iTotalPoints ;

				// The first leg shades from 0 to its mark and is labelled S, the last shades to
				// the right end and is labelled F. Other legs, except one starting at LastIndex,
				// get a line and their mark's name, with start and finish marks left unlabelled.
				if(i==0)
				{
					aGraphics.FillRectangle(Brushes.DarkGray, 0, vMargin, iLegMark, xHeight);

					using (Pen vLegPen = new Pen(Color.White, 1))
					{
						aGraphics.DrawLine(vLegPen, iLegMark, vMargin, iLegMark, vMargin+xHeight);
						aGraphics.DrawString("S", fDash, Brushes.White, iLegMark, vMargin+5);
					}
				}
				else if(i+1 == vTrack.Legs.Count)
				{
					aGraphics.FillRectangle(Brushes.DarkGray, iLegMark, vMargin, xWidth-iLegMark, xHeight);
					using (Pen vLegPen = new Pen(Color.White, 1))
					{
						aGraphics.DrawLine(vLegPen, iLegMark, vMargin, iLegMark, vMargin+xHeight);
						aGraphics.DrawString("F", fDash, Brushes.White, iLegMark, vMargin+5);
					}
				}
				else if(iLeg != vTrack.LastIndex)
				{
					using (Pen vLegPen = new Pen(Color.White, 1))
					{
						aGraphics.DrawLine(vLegPen, iLegMark, vMargin, iLegMark, vMargin+xHeight);

						if(mTrackDataList.EventData != null)
						{
							SelnoRa.Model.CourseMark vMark = mTrackDataList.EventData.GetMarkByLeg(vTrack, i-1) ;
							if(vMark != null && !vMark.IsStart && !vMark.IsFinish)
							{
								aGraphics.DrawString(vMark.Name, fDash, Brushes.White, iLegMark, vMargin+5);
							}
						}
					}
				}
			}

			// Draw boat path
			int xBoatMark = mBoatOffset + xBoatSize*(vTrack.CurrentIndex-vTrack.FirstIndex)/iTotalPoints;
			int xTrackeeHeight = vMargin + xHeight/2 - 2 ;
			this.DrawTrail(aGraphics, xBoatColor, vTrackee, xBoatSize, xBoatMark, xTrackeeHeight, fDash);

			fDash.Dispose();
		}

		/// <summary>
		/// Draws the trail from the left edge to the boat, then moves and scales the origin so the
		/// craft path is drawn in model units. ResetTransform is needed before the name so the text
		/// is placed in pixels. aBoatTrack only decides on which side the name goes.
		/// </summary>
		private void DrawTrail(Graphics aGraphics, Color aBoatColor, SelnoRa.Model.Trackee aTrackee, int aBoatTrack, int aBoatX, int aBoatY, Font aFont)
		{
			using (Pen vInactivePen = new Pen(aBoatColor, 2))
			{
				// Draw path
				aGraphics.DrawLine(vInactivePen, 0, aBoatY, aBoatX, aBoatY);
			}

			aGraphics.TranslateTransform(aBoatX, aBoatY);
			aGraphics.ScaleTransform(this.mScaleFactor, this.mScaleFactor);

			using (SolidBrush vBoatBrush = new SolidBrush(aBoatColor))
			{
				// Draw boat
				aGraphics.SmoothingMode = SmoothingMode.AntiAlias;
				aGraphics.FillPath(vBoatBrush, BoatModel.CraftPath(aTrackee.CraftType));

				// Draw boat rudder if mouse is over
				if(this.mMouseEnter)
				{
					using (Pen vKeelPen = new Pen(Color.White, 1))
					{
						aGraphics.DrawPath(vKeelPen, BoatModel.BoatGrip);
					}
				}

				// Restores default smoothing so later drawing on this Graphics is not antialiased.
				aGraphics.SmoothingMode = SmoothingMode.Default ;
			}

			// Draw boat name
			aGraphics.ResetTransform();
			// The name goes right of the boat when aBoatX + 40 < aBoatTrack (at aBoatX + mBoatLen
			// - 6), otherwise left of it (at aBoatX - mBoatLen - 56).
			int xBoatNameMark = 4 - 10 + ((aBoatX + 40 < aBoatTrack) ? (aBoatX + mBoatLen) : (aBoatX - mBoatLen - 50));
			aGraphics.DrawString(aTrackee.Name, aFont, Brushes.White, xBoatNameMark, vMargin);
		}

		/// <summary>
		/// Repaints so the grip outline appears or disappears.
		/// </summary>
		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			this.mMouseEnter = true ;
			this.Invalidate();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			this.mMouseEnter = false ;
			// Resets the drag cursor if the pointer leaves mid-drag; mLeftMouseDown is not cleared
			// here.
			this.Cursor = Cursors.Default;
			this.Invalidate();
		}

		/// <summary>
		/// Left button only. A click inside the status box leaves live mode if it is on, or enters
		/// it if the list is live; in the not-started box it does nothing. Outside the box, when
		/// not live, it starts a drag. With StatusWidth 0 the box starts at the full width, so
		/// clicks there fall to dragging.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);

			if(e.Button == MouseButtons.Left)
			{
				// Check if the mouse is over live button switch
				int xAdornmentStart = this.ClientRectangle.Width - this.StatusWidth ;
				if(e.X > xAdornmentStart)
				{
					if(mLiveMode)
					{
						this.LiveMode = false ;
						this.Invalidate();
						return ;
					}
					else if(mStatus == SelnoRa.Model.TrackDataList.LiveStatus.Live)
					{
						SelnoRa.Model.Track vTrack = mTrackDataList.CurrentTrack ;
						this.LiveMode = true ;
						this.Invalidate() ;
						return ;
					}
				}
				
				// Set dragging flag to true for future iterations of mouse and driver 
				// navigation to current mouse position
				else if(!mLiveMode)
				{
					this.Cursor = System.Windows.Forms.Cursors.SizeWE;
					this.mLeftMouseDown = true ;

					// Navigate to current mouse position
					this.NavigateX(e.X);
				}
			}
		}

		/// <summary>
		/// Navigates once more to the release point, then ends the drag.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp (e);

			if(e.Button == MouseButtons.Left)
			{
				if(mLeftMouseDown && !mLiveMode)
				{
					// Navigate to current mouse position for last time
					this.NavigateX(e.X);					
				}

				this.Cursor = System.Windows.Forms.Cursors.Default;
				this.mLeftMouseDown = false ;
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove (e);
			
			if(mLeftMouseDown && !mLiveMode)
			{
				this.NavigateX(e.X);
			}
		}

		/// <summary>
		/// Converts a mouse X into a track index. Example: width 400 with no box, mBoatLen 30 gives
		/// iBoatSize 370; with mBoatOffset 15, FirstIndex 100, LastIndex 300 and x 200, the index
		/// is 100 + 185*200/370 = 200. X is clamped to the control, but the index passed to
		/// Navigate is not clamped to FirstIndex..LastIndex.
		/// </summary>
		private void NavigateX(int aMouseX)
		{	
			if(mTrackDataList == null)
				return ;

			// Get current track
			SelnoRa.Model.Track vTrack = mTrackDataList.CurrentTrack ;
			if(vTrack == null)
				return ;

			// Get size of view
			int iMargin = 0 ;

			// Dont let mouse X go past boundaries of the view modulo margins
			if(aMouseX < iMargin) aMouseX = iMargin;
			else if(aMouseX + iMargin > this.ClientRectangle.Width) aMouseX = this.ClientRectangle.Width - iMargin ;

			int iWidth = this.ClientRectangle.Width - this.StatusWidth - 2*iMargin;
			int iBoatSize = iWidth - mBoatLen ;
			int iTotalPoints = vTrack.LastIndex - vTrack.FirstIndex ;
			// Avoids dividing by zero for a one-point track or a bar no wider than the boat.
			if(iTotalPoints == 0 || iBoatSize <= 0)
				return ;

			// Calculate the track point to navigate to
			int iNewIndex = vTrack.FirstIndex + ((aMouseX - (iMargin + mBoatOffset))*iTotalPoints) / iBoatSize ;

			// Navigate tracks
			vTrack.Navigate(iNewIndex);
		}
	}
}
