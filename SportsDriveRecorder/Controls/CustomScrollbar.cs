/*
 * Draws a vertical scrollbar entirely from images and turns mouse input into an integer Value.
 * Every property setter goes through UpdateScroll, which rebuilds the cached thumb rectangle and
 * invalidates the control. Forced updates (resize, skin or arrow changes) also rebuild the cached
 * track rectangle between the arrows, and OnPaint only draws these cached rectangles. Mouse down
 * hit-tests them to step by SmallChange, page by LargeChange or anchor a thumb drag that
 * OnMouseMove then applies. Arrow presses also start a timer that repeats the step until mouse up
 * or a range limit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Drawing2D;
using System.Reflection;

namespace SportsDriveRecorder.Controls
{
        /// <summary>
        /// Links the control to ScrollbarControlDesigner below, which limits the designer's resize
        /// handles while AutoSize is on.
        /// </summary>
        [Designer(typeof(ScrollbarControlDesigner))]
        public class CustomScrollbar : Panel
        {
            /// <summary>
            /// Stored in arrowTimer.Tag so each tick knows which way to step; Stop makes the next
            /// tick halt the timer.
            /// </summary>
            private enum ArrowDirection { Up = 0, Down = 1, Stop = 2 }

            /// <summary>
            /// Both colours start empty and are replaced in the constructor by direct field writes,
            /// which do not run UpdateScroll.
            /// </summary>
            protected Color moChannelColor = Color.Empty;
            protected Color moLeftAndRightBorderColor = Color.Empty;

            /// <summary>
            /// Skin images. The setters never leave these null, because assigning null falls back
            /// to the built-in resource. The thumb images are stretched to the thumb width when
            /// painted.
            /// </summary>
            protected Image moUpArrowImage;
            protected Image moDownArrowImage;
            protected Image moThumbArrowImage;
            protected Image moThumbTopImage;
            protected Image moThumbTopSpanImage;
            protected Image moThumbBottomImage;
            protected Image moThumbBottomSpanImage;
            protected Image moThumbMiddleImage;

            /// <summary>
            /// Value itself is stored unclamped. The mouse and timer paths clamp it to Minimum
            /// through Maximum minus LargeChange, so with the defaults 0, 100 and 10 the highest
            /// reachable Value is 90, which puts the thumb at the track bottom.
            /// </summary>
            protected Int32 moLargeChange = 10;
            protected Int32 moSmallChange = 1;
            protected Int32 moMinimum;
            protected Int32 moMaximum = 100;
            protected Int32 moValue;

            /// <summary>
            /// Auto-repeat timing in milliseconds. The first repeat waits arrowStartInterval, and
            /// every tick then resets the interval to arrowLoopInterval.
            /// </summary>
            private Int32 arrowStartInterval = 600;
            private Int32 arrowLoopInterval = 100;

            /// <summary>
            /// Lower bound in pixels for the thumb height. GetThumbRectangle still caps it at the
            /// track height, so a short track gets a thumb that fits.
            /// </summary>
            private const Int32 MIN_THUMB_HEIGHT = 56;

            /// <summary>
            /// Drag anchor captured on mouse down over the thumb: the cursor Y and thumb top at
            /// that moment, plus the flag OnMouseMove checks before turning motion into Value.
            /// </summary>
            private Int32 moOldCursorY;
            private Int32 moOldThumbY;
            private Boolean moThumbDown;

            /// <summary>
            /// Cached geometry in client coordinates, read by both hit-testing and painting. The
            /// track is rebuilt only on forced updates; the thumb is rebuilt from it on every
            /// update.
            /// </summary>
            private Rectangle moRctTrack;
            private Rectangle moRctThumb;

            private System.ComponentModel.IContainer components;
            /// <summary>
            /// Created inside components, so it is disposed with that container.
            /// </summary>
            private Timer arrowTimer;

            /// <summary>
            /// LargeChange sets both the thumb height (its share of Maximum) and the top of the
            /// Value range. Neither affects the track, so the update reuses the cached track
            /// rectangle.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Always)]
            [BrowsableAttribute(true)]
            [DefaultValue(false)]
            [Category("Behavior")]
            [Description("ユーザがスクロールバーをクリックしたとき、またはPageUp/PageDownキーを押したときに、移動したスクロールボックスの移動量です。")]
            public Int32 LargeChange
            {
                get { return moLargeChange; }
                set
                {
                    moLargeChange = value;
                    UpdateScroll();
                }
            }

            [EditorBrowsable(EditorBrowsableState.Always)]
            [BrowsableAttribute(true)]
            [DefaultValue(false)]
            [Category("Behavior")]
            [Description("ユーザがスクロール矢印をクリックしたとき、または方向キーを押したときに、移動したスクロールボックスの移動量です。")]
            public Int32 SmallChange
            {
                get { return moSmallChange; }
                set
                {
                    moSmallChange = value;
                    UpdateScroll();
                }
            }

            /// <summary>
            /// Minimum is the lower clamp for arrow, page and drag moves. The thumb offset is
            /// Value minus Minimum, divided by Maximum minus Minimum minus LargeChange.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Always)]
            [BrowsableAttribute(true)]
            [DefaultValue(false)]
            [Category("Behavior")]
            [Description("スクロール可能な範囲の下限終了値です。")]
            public Int32 Minimum
            {
                get { return moMinimum; }
                set
                {
                    moMinimum = value;
                    UpdateScroll();
                }
            }

            [EditorBrowsable(EditorBrowsableState.Always)]
            [BrowsableAttribute(true)]
            [DefaultValue(false)]
            [Category("Behavior")]
            [Description("スクロール可能な範囲の上限終了値です。")]
            public Int32 Maximum
            {
                get { return moMaximum; }
                set
                {
                    moMaximum = value;
                    UpdateScroll();
                }
            }

            /// <summary>
            /// The setter stores the value as given and raises no event; ValueChanged and Scroll
            /// come from OnMouseMove and the timer instead.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Always)]
            [BrowsableAttribute(true)]
            [DefaultValue(false)]
            [Category("Behavior")]
            [Description("スクロールボックスの位置が示す値です。")]
            public Int32 Value
            {
                get { return moValue; }
                set
                {
                    moValue = value;
                    UpdateScroll();
                }
            }

            /// <summary>
            /// Colour only, so the update is not forced and the geometry is reused.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Always)]
            [BrowsableAttribute(true)]
            [DefaultValue(false)]
            [Category("Skin")]
            [Description("スクロール可能な範囲の色を示す値です。")]
            public Color ChannelColor
            {
                get { return moChannelColor; }
                set
                {
                    moChannelColor = value;
                    UpdateScroll();
                }
            }

            /// <summary>
            /// Assigning null restores the built-in image. The update is forced because the arrow
            /// heights decide where the track starts and ends.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Always)]
            [BrowsableAttribute(true)]
            [DefaultValue(false)]
            [Category("Skin")]
            [Description("スクロール矢印（上）のイメージを示します。")]
            public Image UpArrowImage
            {
                get { return moUpArrowImage; }
                set
                {
                    if (value != null)
                        moUpArrowImage = value;
                    else
                        moUpArrowImage = Properties.Resources.uparrow;

                    UpdateScroll(true);
                }
            }

            [EditorBrowsable(EditorBrowsableState.Always)]
            [BrowsableAttribute(true)]
            [DefaultValue(false)]
            [Category("Skin")]
            [Description("スクロール矢印（下）のイメージを示します。")]
            public Image DownArrowImage
            {
                get { return moDownArrowImage; }
                set
                {
                    if (value != null)
                        moDownArrowImage = value;
                    else
                        moDownArrowImage = Properties.Resources.downarrow;

                    UpdateScroll(true);
                }
            }

            [EditorBrowsable(EditorBrowsableState.Always)]
            [BrowsableAttribute(true)]
            [DefaultValue(false)]
            [Category("Skin")]
            [Description("スクロールつまみの上端部のイメージを示します。")]
            public Image ThumbTopImage
            {
                get { return moThumbTopImage; }
                set
                {
                    if (value != null)
                        moThumbTopImage = value;
                    else
                        moThumbTopImage = Properties.Resources.ThumbTop;

                    UpdateScroll(true);
                }
            }

            /// <summary>
            /// Painted from the thumb top, stretched over twice half the thumb height; OnPaint
            /// shows how it overlaps the bottom span.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Always)]
            [BrowsableAttribute(true)]
            [DefaultValue(false)]
            [Category("Skin")]
            [Description("スクロールつまみの上部のイメージを示します。\nスクロールつまみのサイズが変わるときは本イメージおよびThumbBottomSpanImageを拡縮して表示します。")]
            public Image ThumbTopSpanImage
            {
                get { return moThumbTopSpanImage; }
                set
                {
                    if (value != null)
                        moThumbTopSpanImage = value;
                    else
                        moThumbTopSpanImage = Properties.Resources.ThumbSpanTop;

                    UpdateScroll(true);
                }
            }

            [EditorBrowsable(EditorBrowsableState.Always)]
            [BrowsableAttribute(true)]
            [DefaultValue(false)]
            [Category("Skin")]
            [Description("スクロールつまみの下端部のイメージを示します。")]
            public Image ThumbBottomImage
            {
                get { return moThumbBottomImage; }
                set
                {
                    if (value != null)
                        moThumbBottomImage = value;
                    else
                        moThumbBottomImage = Properties.Resources.ThumbBottom;

                    UpdateScroll(true);
                }
            }

            [EditorBrowsable(EditorBrowsableState.Always)]
            [BrowsableAttribute(true)]
            [DefaultValue(false)]
            [Category("Skin")]
            [Description("スクロールつまみの下部のイメージを示します。\nスクロールつまみのサイズが変わるときは本イメージおよびThumbTopSpanImageを拡縮して表示します。")]
            public Image ThumbBottomSpanImage
            {
                get { return moThumbBottomSpanImage; }
                set
                {
                    if (value != null)
                        moThumbBottomSpanImage = value;
                    else
                        moThumbBottomSpanImage = Properties.Resources.ThumbSpanBottom;

                    UpdateScroll(true);
                }
            }

            [EditorBrowsable(EditorBrowsableState.Always)]
            [BrowsableAttribute(true)]
            [DefaultValue(false)]
            [Category("Skin")]
            [Description("スクロールつまみの中央部のイメージを示します。")]
            public Image ThumbMiddleImage
            {
                get { return moThumbMiddleImage; }
                set
                {
                    if (value != null)
                        moThumbMiddleImage = value;
                    else
                        moThumbMiddleImage = Properties.Resources.ThumbMiddle;

                    UpdateScroll(true);
                }
            }

            /// <summary>
            /// Colour of the outline OnPaint draws around the whole control.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Always)]
            [BrowsableAttribute(true)]
            [DefaultValue(false)]
            [Category("Skin")]
            [Description("スクロールバーの左右の枠線の色を示します。")]
            public Color LeftAndRightBorderColor
            {
                get { return moLeftAndRightBorderColor; }
                set
                {
                    moLeftAndRightBorderColor = value;
                    UpdateScroll(true);
                }
            }

            /// <summary>
            /// Turning AutoSize on snaps the width once to the up arrow image width. The designer
            /// then offers only vertical resizing.
            /// </summary>
            public override Boolean AutoSize
            {
                get { return base.AutoSize; }
                set
                {
                    base.AutoSize = value;

                    if (base.AutoSize)
                        this.Width = moUpArrowImage.Width;
                }
            }

            /// <summary>
            /// Images are assigned through the property setters, so each one forces an UpdateScroll
            /// against the current size. The colours go straight into fields because later forced
            /// updates repaint anyway.
            /// </summary>
            public CustomScrollbar()
            {
                this.InitializeComponent();

                //ちらつきが抑えられるようにダブルバッファ―を有効にする
                this.SetStyle(ControlStyles.ResizeRedraw, true);
                this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                this.SetStyle(ControlStyles.DoubleBuffer, true);


                moChannelColor = System.Drawing.Color.FromArgb(51, 166, 3);
                moLeftAndRightBorderColor = System.Drawing.Color.FromArgb(83, 63, 63);

                // Each assignment runs UpdateScroll(true), so early track rectangles are built
                // with only the arrow images set so far, giving zero height for an arrow that is
                // not yet set.
                this.UpArrowImage = Properties.Resources.uparrow;
                this.DownArrowImage = Properties.Resources.downarrow;
                this.ThumbBottomImage = Properties.Resources.ThumbBottom;
                this.ThumbBottomSpanImage = Properties.Resources.ThumbSpanBottom;
                this.ThumbTopImage = Properties.Resources.ThumbTop;
                this.ThumbTopSpanImage = Properties.Resources.ThumbSpanTop;
                this.ThumbMiddleImage = Properties.Resources.ThumbMiddle;

                // Assigning Width raises OnResize, which rebuilds track and thumb now that every
                // image is set.
                this.Width = this.UpArrowImage.Width;

                // Keeps both arrows fully visible; below this height GetTrackRectangle would clamp
                // the track to zero.
                this.MinimumSize = new Size(this.UpArrowImage.Width,
                    this.UpArrowImage.Height + this.DownArrowImage.Height);
            }

            #region --- EVENTS -----------------------------------
            /// <summary>
            /// Raised only from OnMouseMove and the timer tick, never from the Value setter.
            /// </summary>
            public event EventHandler Scroll;
            public event EventHandler ValueChanged;
            #endregion

            #region --- EVENT HANDLER ----------------------------
            /// <summary>
            /// The track depends on the client size, so the update is forced.
            /// </summary>
            protected override void OnResize(EventArgs eventargs)
            {
                base.OnResize(eventargs);

                this.UpdateScroll(true);
            }

            /// <summary>
            /// Draws in layers: channel fill, border, stretched thumb spans, centre grip, thumb end
            /// caps, then the arrows. Each later image covers anything earlier that it overlaps.
            /// </summary>
            protected override void OnPaint(PaintEventArgs e)
            {
                Graphics graphics = e.Graphics;
                // Nearest-neighbour sampling keeps stretched skin images pixel-sharp instead of
                // blended.
                graphics.InterpolationMode = InterpolationMode.NearestNeighbor;

                // トラックの背景の塗りつぶし
                graphics.Clear(moChannelColor);

                // トラックの左右の線（境界線色で描く）
                using (Pen boundaryPen = new Pen(moLeftAndRightBorderColor))
                {
                    // The rectangle is the full control height rather than Height minus 1, so its
                    // bottom edge falls outside the client area and its top edge lies under the up
                    // arrow image.
                    graphics.DrawRectangle(boundaryPen, 0, 0, this.Width - 1, this.Height);
                }

                // A zero-height thumb, as on an empty track, skips all thumb drawing.
                if (moRctThumb.Height > 0)
                {
                    // スクロールキーのまたはサムエリア(一連の矢印みたいなもの)
                    Int32 thumbHalf = moRctThumb.Height / 2;
                    // Example for a thumb at Y 40 with height 56. thumbHalf is 28, so the top span
                    // covers 40 to 96. The bottom span is drawn from 68 to 96, over the top
                    // span's lower half.
                    if (thumbHalf > 0)
                    {
                        Int32 thumbY = moRctThumb.Y;
                        graphics.DrawImage(
                            this.ThumbTopSpanImage, moRctThumb.X,
                            thumbY, moRctThumb.Width, thumbHalf * 2);

                        thumbY += thumbHalf;
                        graphics.DrawImage(
                            this.ThumbBottomSpanImage, moRctThumb.X,
                            thumbY, moRctThumb.Width, moRctThumb.Height - thumbHalf);
                    }

                    // Centres the grip on the thumb; with thumb Y 40, height 56 and a 10-pixel
                    // image, it is drawn at 40 + 28 − 5 = 63.
                    Int32 thumbImageY = (Int32)((moRctThumb.Y + (moRctThumb.Height / 2.0)) - (this.ThumbMiddleImage.Height / 2.0));
                    graphics.DrawImage(
                                this.ThumbMiddleImage, moRctThumb.X,
                                thumbImageY, moRctThumb.Width, this.ThumbMiddleImage.Height);

                    // End caps go last so they sit over the stretched spans at the thumb's exact
                    // top and bottom.
                    graphics.DrawImage(
                        this.ThumbTopImage, moRctThumb.X, moRctThumb.Y, moRctThumb.Width,
                        this.ThumbTopImage.Height);
                    graphics.DrawImage(
                        this.ThumbBottomImage, moRctThumb.X,
                        moRctThumb.Bottom - this.ThumbBottomImage.Height, moRctThumb.Width,
                        this.ThumbBottomImage.Height);
                }

                // Drawアップ・ダウン矢印ステップ
                if (this.UpArrowImage != null)
                    graphics.DrawImage(this.UpArrowImage, 0, 0, Width, this.UpArrowImage.Height);

                // Anchored to the control bottom, which matches where GetTrackRectangle ends the
                // track.
                if (this.DownArrowImage != null)
                    graphics.DrawImage(
                        this.DownArrowImage, 0,
                        (this.Height - this.DownArrowImage.Height), this.Width,
                        this.DownArrowImage.Height);
            }

            /// <summary>
            /// Tests the thumb, up arrow, down arrow, channel above and channel below in turn.
            /// These regions do not overlap. The channel rectangles are built after any arrow step
            /// has already rebuilt moRctThumb, so one click performs at most one action.
            /// </summary>
            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);

                // The point comes from Cursor.Position converted to client coordinates, not from
                // e.
                Point mousePt = this.PointToClient(Cursor.Position);

                Rectangle rctThumb = this.moRctThumb;
                // Only records the drag anchor; Value changes once the mouse moves.
                if (rctThumb.Contains(mousePt) == true)
                {
                    this.moOldCursorY = mousePt.Y;
                    this.moOldThumbY = this.moRctThumb.Y;
                    this.moThumbDown = true;
                }

                // The hit area is the image's own size, not the full control width.
                Rectangle rctUpArrow = new Rectangle(0, 0, this.UpArrowImage.Width, this.UpArrowImage.Height);
                if (rctUpArrow.Contains(mousePt) == true)
                {
                    // Steps once immediately; the timer then waits arrowStartInterval before
                    // repeating.
                    this.Value = Math.Max(this.Value - this.SmallChange, this.Minimum);

                    arrowTimer.Interval = arrowStartInterval;
                    arrowTimer.Tag = ArrowDirection.Up;
                    arrowTimer.Start();
                }

                // The down arrow area begins where the track ends.
                Rectangle rctDnArrow = new Rectangle(0, this.moRctTrack.Bottom, this.DownArrowImage.Width, this.DownArrowImage.Height);
                if (rctDnArrow.Contains(mousePt) == true)
                {
                    // Clamped to Maximum minus LargeChange; with 0 to 100 and LargeChange 10, a
                    // Value of 90 stays at 90.
                    this.Value = Math.Min(this.Value + this.SmallChange, this.Maximum - this.LargeChange);

                    arrowTimer.Tag = ArrowDirection.Down;
                    arrowTimer.Interval = arrowStartInterval;
                    arrowTimer.Start();
                }

                // From the track top down to the thumb top; a click here pages up by LargeChange
                // once, with no auto-repeat.
                Rectangle rctUpChannel = new Rectangle(
                        this.moRctTrack.X, this.moRctTrack.Y, this.moRctTrack.Width,
                        (this.moRctThumb.Y - this.moRctTrack.Y));
                if (rctUpChannel.Contains(mousePt) == true)
                {
                    this.Value = Math.Max(this.Value - this.LargeChange, this.Minimum);
                }

                // From the thumb bottom to the track bottom; pages down with the same upper clamp
                // as the down arrow.
                Rectangle rctDnChannel = new Rectangle(
                        this.moRctTrack.X, this.moRctThumb.Bottom, this.moRctTrack.Width,
                        this.moRctTrack.Bottom - this.moRctThumb.Bottom);
                if (rctDnChannel.Contains(mousePt) == true)
                {
                    this.Value = Math.Min(this.Value + this.LargeChange, this.Maximum - this.LargeChange);
                }

            }

            /// <summary>
            /// While dragging, turns the motion since mouse down into Value. Both events fire on
            /// every move, drag or not, so arrow and channel clicks reach subscribers only once the
            /// mouse moves or the timer ticks.
            /// </summary>
            protected override void OnMouseMove(MouseEventArgs e)
            {
                base.OnMouseMove(e);

                if (this.moThumbDown == true)
                {
                    this.UpdateMovePointToValue(e.Y, this.moOldCursorY, this.moOldThumbY);
                }

                if (this.ValueChanged != null) this.ValueChanged(this, new EventArgs());
                if (this.Scroll != null) this.Scroll(this, new EventArgs());
            }

            /// <summary>
            /// Ends any thumb drag and any arrow auto-repeat.
            /// </summary>
            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);

                this.moThumbDown = false;

                if (this.arrowTimer.Enabled == true)
                {
                    this.arrowTimer.Tag = ArrowDirection.Stop;
                    this.arrowTimer.Stop();
                }
            }
            #endregion

            #region --- EVENT (TIMER) ----------------------------
            /// <summary>
            /// The first tick arrives after the start interval, and setting the loop interval here
            /// makes later ticks faster. Hitting a limit sets the tag to Stop, so the next tick
            /// falls to default and stops the timer. Example: from Value 2 with SmallChange 1 and
            /// Minimum 0, two ticks give 1 and 0, and the third stops.
            /// </summary>
            private void arrowTimer_Tick(object sender, EventArgs e)
            {
                this.arrowTimer.Interval = arrowLoopInterval;
                Timer tm = (Timer)sender;

                switch ((ArrowDirection)tm.Tag)
                {
                    case ArrowDirection.Up:
                        this.Value = Math.Max(this.Value - this.SmallChange, this.Minimum);
                        if (this.ValueChanged != null) this.ValueChanged(this, new EventArgs());
                        if (this.Scroll != null) this.Scroll(this, new EventArgs());

                        if (this.Value <= this.Minimum) tm.Tag = ArrowDirection.Stop;
                        break;
                    case ArrowDirection.Down:
                        this.Value = Math.Min(this.Value + this.SmallChange, this.Maximum - this.LargeChange);
                        if (this.ValueChanged != null) this.ValueChanged(this, new EventArgs());
                        if (this.Scroll != null) this.Scroll(this, new EventArgs());

                        if (this.Value >= (this.Maximum - this.LargeChange)) tm.Tag = ArrowDirection.Stop;
                        break;
                    default:
                        this.arrowTimer.Stop();
                        break;
                }
            }
            #endregion

            #region --- METHODS ----------------------------------
            /// <summary>
            /// Used by setters that change only range, value or colour, so the cached track is
            /// reused.
            /// </summary>
            private void UpdateScroll()
            {
                UpdateScroll(false);
            }

            /// <summary>
            /// A forced update rebuilds the track from the control size and arrow heights. The
            /// thumb is always rebuilt, and Invalidate defers the drawing to OnPaint.
            /// </summary>
            private void UpdateScroll(Boolean isCompulsion)
            {
                if (isCompulsion == true)
                    this.moRctTrack = GetTrackRectangle(); //パネルの大きさが変わったのでサムエリアのサイズを変更

                this.moRctThumb = this.GetThumbRectangle(this.moRctTrack);

                this.Invalidate();
            }

            /// <summary>
            /// The area between the arrows, inset one pixel on each side so the border lines stay
            /// visible, with size clamped at zero. A 17×300 control with 17-pixel arrows gives (1,
            /// 17, 15, 266).
            /// </summary>
            private Rectangle GetTrackRectangle()
            {
                Int32 upArrowHeight = (this.UpArrowImage != null ? this.UpArrowImage.Height : 0);
                Int32 downArrowHeight = (this.DownArrowImage != null ? this.DownArrowImage.Height : 0);

                Int32 rctWidth = Math.Max(this.Width - 2, 0);
                Int32 rctHeight = Math.Max(this.Height - upArrowHeight - downArrowHeight, 0);

                // ボーダー分は常に表示させます
                return new Rectangle(1, upArrowHeight, rctWidth, rctHeight);
            }

            /// <summary>
            /// Thumb height is the LargeChange/Maximum share of the track, raised to
            /// MIN_THUMB_HEIGHT and capped at the track height. Its top moves along the free travel
            /// by Value minus Minimum divided by Maximum minus Minimum minus LargeChange. With 10, 100 and 0 and
            /// a 300-pixel track at Y 17, 30 becomes 56, travel is 244, and Value 45 puts the top
            /// at 17 + 0.5 × 244 = 139.
            /// </summary>
            private Rectangle GetThumbRectangle(Rectangle rctTrack)
            {

                Int32 thumbHeight = (Int32)(((float)this.LargeChange / (float)this.Maximum) * rctTrack.Height);
                thumbHeight = Math.Min(Math.Max(thumbHeight, MIN_THUMB_HEIGHT), rctTrack.Height);

                Int32 totalMoveDistance = rctTrack.Height - thumbHeight;
                Int32 totalScrollValue = this.Maximum - this.Minimum - LargeChange;

                Single moveRate = 0.0f;
                // A zero span leaves the thumb at the track top instead of dividing by zero.
                if (totalScrollValue != 0)
                    moveRate = (float)(this.moValue - this.Minimum) / (float)totalScrollValue;

                Single thumbY = rctTrack.Y + (moveRate * totalMoveDistance);

                return new Rectangle(rctTrack.X, (Int32)thumbY, rctTrack.Width, thumbHeight);
            }

            /// <summary>
            /// The new thumb top is its top at mouse down plus the cursor's vertical travel. Its
            /// offset from the track top as a share of the free travel, scaled by Maximum minus
            /// Minimum minus LargeChange and added to Minimum, becomes Value, truncated and
            /// clamped. With a 300-pixel track, 56-pixel thumb, top 17 and the cursor moved from
            /// 40 to 162, (139 − 17) / 244 × 90 = 45 gives Value 45.
            /// </summary>
            private void UpdateMovePointToValue(Int32 newY, Int32 oldY, Int32 oldThumbY)
            {
                Single newCursorY = oldThumbY + (newY - oldY) - this.moRctTrack.Y;
                Int32 totalMoveDistance = (this.moRctTrack.Height - this.moRctThumb.Height);
                Single newValue = (newCursorY / totalMoveDistance) * (this.Maximum - this.Minimum - this.LargeChange) + this.Minimum;

                this.Value = Math.Min(Math.Max((Int32)newValue, this.Minimum), this.Maximum - this.LargeChange);
            }
            #endregion

            /// <summary>
            /// Disposing the container also disposes arrowTimer.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

            /// <summary>
            /// Creates the container and timer and wires Tick; the timer stays stopped until an
            /// arrow press starts it.
            /// </summary>
            private void InitializeComponent()
            {
                this.components = new System.ComponentModel.Container();
                this.arrowTimer = new Timer(this.components);
                this.SuspendLayout();
                this.arrowTimer.Tick += new EventHandler(this.arrowTimer_Tick);
                this.ResumeLayout(false);
            }
        }

        /// <summary>
        /// In the form designer, an AutoSize scrollbar can be moved and resized only vertically,
        /// otherwise on all sides. Without an AutoSize descriptor, the unbraced if covers the whole
        /// if/else and the base rules are returned.
        /// </summary>
        class ScrollbarControlDesigner : ControlDesigner
        {
            public override SelectionRules SelectionRules
            {
                get
                {
                    SelectionRules selectionRules = base.SelectionRules;

                    PropertyDescriptor propDescriptor = TypeDescriptor.GetProperties(Component)["AutoSize"];
                    if (propDescriptor != null)

                    if ((Boolean)propDescriptor.GetValue(Component) == true)
                        selectionRules = SelectionRules.Moveable
                                | SelectionRules.Visible | SelectionRules.TopSizeable
                                | SelectionRules.BottomSizeable;
                    else
                        selectionRules = SelectionRules.Moveable
                                | SelectionRules.Visible | SelectionRules.TopSizeable
                                | SelectionRules.BottomSizeable | SelectionRules.LeftSizeable
                                | SelectionRules.RightSizeable;

                    return selectionRules;
                }
            }
        }
}
