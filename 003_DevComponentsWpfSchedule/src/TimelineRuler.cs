/*
 * Draws a horizontal time ruler for a schedule timeline: a row of fixed-width slots, each
 * PeriodDurationMinutes long and PeriodWidth pixels wide, starting at ViewStartDate. When
 * DisplayMajorLabels is set, the height is split so the top half shows day bands (for slots under
 * a day) or month bands (for slots of a day or more) and the bottom half shows the slot ticks and
 * labels. MeasureOverride and OnRender share GetSlotTimeLabel, which turns a slot index into text.
 * GetDateAt maps a pixel position back to a time with the same slot arithmetic, and an optional
 * current-time marker is drawn when CurrentTime lies inside the visible range.
 */
namespace DevComponents.WpfSchedule
{
    #region Using Directives
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.TextFormatting;
    #endregion
    [System.ComponentModel.DesignTimeVisible(false)]
	public class TimelineRuler : Control
	{
		#region Static Properties
        /// <summary>
        /// Static, so these formats are shared by every ruler in the process; OnRender compares the
        /// active format against these fields to tell day bands from month bands.
        /// </summary>
        public static string MajorLabelDayFormat = "d"; 
        public static string MajorLabelMonthFormat = "MMMM";
        public static string MajorLabelMonthYearFormat = "MMMM yyyy";
        /// <summary>
        /// A null value here, or on the next field, makes GetSlotTimeLabel fall back to the active
        /// culture's short time or short date pattern.
        /// </summary>
        public static string SlotLabelShortTimeFormat = null;
        public static string SlotLabelShortDateFormat = null;         
		#endregion
		#region Static Dependency Properties

		#region CurrentTimeProperty

		public static readonly DependencyProperty CurrentTimeProperty = DependencyProperty.Register("CurrentTime", typeof(DateTime), typeof(TimelineRuler),
			new UIPropertyMetadata((object)DateTime.MinValue, new PropertyChangedCallback(OnCurrentTimeChanged)));

		private static void OnCurrentTimeChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
		{
			TimelineRuler source = o as TimelineRuler;
			if (source != null)
			{
				source.OnCurrentTimeChanged((DateTime)e.OldValue, (DateTime)e.NewValue);
			}
		}

		/// <summary>
		/// The property metadata has no render flag, so this is the only repaint path when the time
		/// moves. It is skipped when no marker brush is set, because nothing visible depends on the
		/// time then.
		/// </summary>
		protected virtual void OnCurrentTimeChanged(DateTime oldValue, DateTime newValue) 
        {
            if (CurrentTimeMarkerBackground != null)
            {
                InvalidateVisual();
            }
        }
		#endregion
		#region CurrentTimeMarkerBackgroundProperty

		public static readonly DependencyProperty CurrentTimeMarkerBackgroundProperty = DependencyProperty.Register("CurrentTimeMarkerBackground", typeof(Brush), typeof(TimelineRuler),
			new UIPropertyMetadata(null));

        public Brush CurrentTimeMarkerBackground
        {
            get { return (Brush)GetValue(CurrentTimeMarkerBackgroundProperty); }
            set { SetValue(CurrentTimeMarkerBackgroundProperty, value); }
        }

	    #endregion
		#region CurrentTimeProperty

		public DateTime CurrentTime
		{
			get { return (DateTime) GetValue(CurrentTimeProperty); }
			set { SetValue(CurrentTimeProperty, value); }
		}

		#endregion
		#region DisplayMajorLabelsProperty

		public static readonly DependencyProperty DisplayMajorLabelsProperty = DependencyProperty.Register("DisplayMajorLabels", typeof (bool), typeof (TimelineRuler),
			new FrameworkPropertyMetadata((object) true, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender));

		public bool DisplayMajorLabels
		{
			get { return (bool) GetValue(DisplayMajorLabelsProperty); }
			set { SetValue(DisplayMajorLabelsProperty, value); }
		}

		#endregion
		#region RulerBrushProperty

		public static readonly DependencyProperty RulerBrushProperty = DependencyProperty.Register("RulerBrush", typeof (Brush), typeof (TimelineRuler),
			new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));


		public Brush RulerBrush
		{
			get { return (Brush) GetValue(RulerBrushProperty); }
			set { SetValue(RulerBrushProperty, value); }
		}

		#endregion
		
		#region ViewStartDateProperty

		public static readonly DependencyProperty ViewStartDateProperty = DependencyProperty.Register("ViewStartDate", typeof (DateTime), typeof (TimelineRuler),
			new FrameworkPropertyMetadata(DateTime.MinValue, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender, OnViewStartDateChanged));

		private static void OnViewStartDateChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
		{
			TimelineRuler source = o as TimelineRuler;
			if (source != null)
			{
				source.OnViewStartDateChanged((DateTime) e.OldValue, (DateTime) e.NewValue);
			}
		}

		protected virtual void OnViewStartDateChanged(DateTime oldValue, DateTime newValue)
		{
		}

		public DateTime ViewStartDate
		{
			get { return (DateTime) GetValue(ViewStartDateProperty); }
			set { SetValue(ViewStartDateProperty, value); }
		}

		#endregion

		#region PeriodDurationMinutesProperty

		/// <summary>
		/// Affects arrange and render but not measure, because the measured height depends on the
		/// font and label text, not on slot length.
		/// </summary>
		public static readonly DependencyProperty PeriodDurationMinutesProperty = DependencyProperty.Register("PeriodDurationMinutes", typeof (int), typeof (TimelineRuler),
			new FrameworkPropertyMetadata(30, FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender, OnPeriodDurationMinutesChanged, OnCoercePeriodDurationMinutes));

		private static object OnCoercePeriodDurationMinutes(DependencyObject o, object value)
		{
			TimelineRuler source = o as TimelineRuler;
			if (source != null)
			{
				return source.OnCoercePeriodDurationMinutes((int) value);
			}
			return value;
		}

		private static void OnPeriodDurationMinutesChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
		{
			TimelineRuler source = o as TimelineRuler;
			if (source != null)
			{
				source.OnPeriodDurationMinutesChanged((int) e.OldValue, (int) e.NewValue);
			}
		}

		/// <summary>
		/// Zero would divide by zero in OnRender and GetDateAt, and negatives would run time
		/// backwards, so any non-positive value becomes 30 minutes.
		/// </summary>
		protected virtual int OnCoercePeriodDurationMinutes(int value)
		{
			if (value <= 0)
			{
				value = 30;
			}
			return value;
		}

		protected virtual void OnPeriodDurationMinutesChanged(int oldValue, int newValue)
		{
		}

		public int PeriodDurationMinutes
		{
			get { return (int) GetValue(PeriodDurationMinutesProperty); }
			set { SetValue(PeriodDurationMinutesProperty, value); }
		}

		#endregion
		#region PeriodWidthProperty

		public static readonly DependencyProperty PeriodWidthProperty = DependencyProperty.Register("PeriodWidth", typeof (double), typeof (TimelineRuler),
			new FrameworkPropertyMetadata((double) 22, FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender, OnPeriodWidthChanged, OnCoercePeriodWidth));

		private static object OnCoercePeriodWidth(DependencyObject o, object value)
		{
			TimelineRuler source = o as TimelineRuler;
			if (source != null)
			{
				return source.OnCoercePeriodWidth((double) value);
			}
			return value;
		}

		private static void OnPeriodWidthChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
		{
			TimelineRuler source = o as TimelineRuler;
			if (source != null)
			{
				source.OnPeriodWidthChanged((double) e.OldValue, (double) e.NewValue);
			}
		}

		/// <summary>
		/// Zero or negative widths become 22 pixels, because OnRender divides the render width by
		/// this value to count slots.
		/// </summary>
		protected virtual double OnCoercePeriodWidth(double value)
		{
			if (value <= 0)
			{
				value = 22;
			}
			return value;
		}

		protected virtual void OnPeriodWidthChanged(double oldValue, double newValue)
		{
		}

		public double PeriodWidth
		{
			get { return (double) GetValue(PeriodWidthProperty); }
			set { SetValue(PeriodWidthProperty, value); }
		}

		#endregion

		#endregion
		#region Constructor

		static TimelineRuler()
		{
			// Points the default style key at this type, so the theme supplies its template and
			// default property values.
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof (TimelineRuler), new FrameworkPropertyMetadata(typeof (TimelineRuler)));
		}
		#endregion
		#region Eventhandlers

		#region MeasureOverride

		/// <summary>
		/// The ruler sizes itself only when neither Height nor a non-zero MinHeight is set;
		/// otherwise base measurement applies.
		/// </summary>
		protected override Size MeasureOverride(Size constraint)
		{
			if (Double.IsNaN(Height))
			{
                if (Double.IsNaN(MinHeight) || MinHeight == 0)
                {
                    // Width stays 0 unless the constraint is unbounded, in which case the timeline
                    // panel's default width is used.
                    Size size = new Size();
                    if (Double.IsPositiveInfinity(constraint.Width))
                    {
                        size.Width = TimelinePanel.DefaultTimelinePanelWidth;
                    }
                    // The height comes from one sample label (slot 0) in the control's font, and
                    // the brush does not affect the measured size.
                    var ft = new FormattedText(GetSlotTimeLabel(0, false), CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface(FontFamily, FontStyle, FontWeight, FontStretch), FontSize, Brushes.Maroon);
                    size.Height = ft.Height + (Padding.Top + Padding.Bottom);
                    if (DisplayMajorLabels)
                    {
                        // Doubled because the major labels get a band of the same height above the
                        // slot row.
                        size.Height *= 2;
                    }
                    return size;
                }
			}
			return base.MeasureOverride(constraint);
		}
		#endregion
		#region OnRender

		protected override void OnRender(DrawingContext dc)
		{
			base.OnRender(dc);
            bool displayTop = DisplayMajorLabels;
            Size renderSize = RenderSize;
            DateTime viewStart = ViewStartDate;

            var backgroundBrush = Background;
            if(backgroundBrush != null)
            {
                if (displayTop)
                {
                    // With major labels the background is painted as two half-height rectangles,
                    // matching the two bands drawn later.
                    dc.DrawRectangle(backgroundBrush, null, new Rect(0, 0, renderSize.Width, renderSize.Height / 2));
                    dc.DrawRectangle(backgroundBrush, null, new Rect(0, renderSize.Height / 2, renderSize.Width, renderSize.Height / 2));
                }
                else
                {
                    dc.DrawRectangle(backgroundBrush, null, new Rect(renderSize));
                }
            }

			Brush rulerBrush = RulerBrush;
		    Brush foreground = Foreground;
            if(foreground == null)
            {
                // Ticks and text need a brush, so a null Foreground falls back to the system text
                // brush, and a null RulerBrush then falls back to that.
                foreground = SystemColors.ControlTextBrush;
            }

			if (rulerBrush == null)
			{
                rulerBrush = foreground;
			}

            int periodDurationMinutes = PeriodDurationMinutes;
            double periodWidth = PeriodWidth;
		    // Rounds up so a partly visible last slot still gets a tick and label: a width of 500
		    // with 22-pixel slots gives 22.7, so 23 slots.
		    int slotCount = (int) Math.Ceiling(renderSize.Width/periodWidth);

            if (CurrentTimeMarkerBackground != null && CurrentTime != DateTime.MinValue)
            {
                Size actualRenderSize = RenderSize;
                // The visible end time is the fraction of slots that fit, times the slot length:
                // with 500 px, 22 px and 30 minutes, that is 681.8 minutes after the start.
                DateTime viewEnd = viewStart.AddMinutes((actualRenderSize.Width / periodWidth) * periodDurationMinutes);
                if (CurrentTime >= viewStart && CurrentTime <= viewEnd)
                {
                    DateTime marker = CurrentTime;
                    // The marker's x is the minutes since the view start, converted to slots and
                    // then to pixels: 75 minutes at 30 minutes and 22 px per slot gives 2.5 slots,
                    // so x = 55, drawn as a 3-pixel-wide bar over the full height.
                    var markerRect = new Rect((marker.Subtract(viewStart).TotalMinutes / periodDurationMinutes) * periodWidth, 0, 3, renderSize.Height);
                    dc.DrawRectangle(CurrentTimeMarkerBackground, null, markerRect);
                }
            }

            Pen rulerPen = new Pen(rulerBrush, 1);
		    // Each slot's tick is drawn at its right edge, so the first tick sits one period width
		    // in.
		    var x = periodWidth;
            double y = 0;
            var height = renderSize.Height;
            if (periodDurationMinutes >= 1440)
            {
                // we're displaying full days and having a month display per slot. Lets fix the starting time so the month
                // label is displayed correctly.
                var viewEnd = viewStart.Date;
                viewEnd = viewEnd.AddMinutes(periodDurationMinutes);
                // For day-or-longer slots the first tick moves to the next boundary after a
                // midnight-based period: a 06:00 start with 1440-minute slots gives 1080/1440 × 22
                // = 16.5 px, which puts the tick at the next midnight.
                x = (viewEnd.Subtract(viewStart).TotalMinutes / periodDurationMinutes) * periodWidth;
            }

            // prepare the guidelines set for the ruler. This"locks" the lines to cleanly render along the main axis boundaries.
            GuidelineSet guidelines = new GuidelineSet();
		    for (int slot = 0; slot < slotCount; slot++)
		    {
                // The half-pixel offsets snap the 1-pixel lines to device pixels so they render
                // sharp rather than blurred across two pixels.
                guidelines.GuidelinesX.Add((slot * periodWidth)+0.5);
            }
            guidelines.GuidelinesY.Add(0.5);
		    guidelines.GuidelinesY.Add(renderSize.Height - 0.5);
            if (displayTop)
            {
                guidelines.GuidelinesY.Add((renderSize.Height / 2) - 0.5);
            }
            // This push is undone by the final Pop at the end of OnRender, so every clip pushed
            // between them must be popped first.
            dc.PushGuidelineSet(guidelines);

		    // The baseline runs along the bottom edge of the control.
		    dc.DrawLine(rulerPen, new Point(0, renderSize.Height - 1), new Point(renderSize.Width, renderSize.Height - 1));

		    if (displayTop)
		    {
		        // Major labels are formatted with the culture returned by
		        // ScheduleSettings.GetActiveCulture, while the FormattedText calls below use
		        // CultureInfo.CurrentCulture.
		        var cultureInfo = ScheduleSettings.GetActiveCulture();

                dc.DrawLine(rulerPen, new Point(0, (renderSize.Height / 2) - 1), new Point(renderSize.Width, (renderSize.Height / 2) - 1));
		        var majorWidth = 0d;
                string format = MajorLabelDayFormat;
		        var majorHeight = renderSize.Height / 2;
		        var majorX = 0d;
		        var max = 0;
		        // firstOfMonth is the label date for the current band; in day mode it steps by one
		        // day and in month mode by one month.
		        var childDate = ViewStartDate;
		        var firstOfMonth = childDate.Date;

		        if (periodDurationMinutes < 1440)
		        {
		            // A day band is the number of slots per day times the slot width, capped at
		            // the ruler width. The division is integer, so 30-minute slots give 48 × 22 =
		            // 1056 px, and 7-minute slots give 205 slots.
		            majorWidth = Math.Min(renderSize.Width, (1440/periodDurationMinutes)*periodWidth);
                    
                    var viewEnd = viewStart.Date;
                    viewEnd = viewEnd.AddDays(1);
                    // majorX is the right edge of the first band, at the next midnight: a 20:00
                    // start with 30-minute, 22-pixel slots gives 240/30 × 22 = 176 px.
                    majorX = (viewEnd.Subtract(viewStart).TotalMinutes / periodDurationMinutes) * periodWidth;
                    if (majorX > renderSize.Width)
                        majorX = renderSize.Width;

                    // The loop count covers the first band plus the day bands up to the right
                    // edge; bands past the right edge get their widths clamped to at
                    // least 1 below.
                    max = (int)Math.Ceiling((renderSize.Width - majorX) / majorWidth) + 1;
                }
		        else
		        {
		            // Steps back to the 1st of the view start's month: a start on the 20th
		            // subtracts 19 days.
		            firstOfMonth = ViewStartDate.Date;
		            var daysInMonth = firstOfMonth.Day;
		            firstOfMonth = firstOfMonth.AddDays(-(daysInMonth - 1)); // get the month start.
		            format = MajorLabelMonthFormat;

		            // The first month band runs from the view start to the next month's start,
		            // with at least 1 pixel: starting on the 20th of a 30-day month with day slots
		            // gives 11 × 22 = 242 px.
		            majorWidth = Math.Min(renderSize.Width, Math.Max((firstOfMonth.AddMonths(1).Subtract(viewStart).TotalMinutes / periodDurationMinutes) * periodWidth, 1));
                    majorX = firstOfMonth.AddMonths(1).Subtract(viewStart).TotalMinutes / periodDurationMinutes * periodWidth;
                    if (majorX > renderSize.Width)
                        majorX = renderSize.Width;
		            // The band count uses the first, possibly partial, month width, so a short
		            // first band yields more iterations.
		            max = (int) Math.Ceiling(renderSize.Width/majorWidth);
		        }

		        for(int i = 0; i < max; i++)
		        {
                    // Each band's divider is drawn at its right edge, and the label then fills the
                    // space to its left.
                    dc.DrawLine(rulerPen, new Point(majorX, y), new Point(majorX, y + majorHeight));

                    string formatted = firstOfMonth.ToString(format, cultureInfo);
		            if (format == MajorLabelMonthFormat)
		            {
		                // The month name gets the year on the first band and on each January, so
		                // the year shows once per visible year boundary.
		                if (i == 0 || (firstOfMonth.Month == 1))
		                {
		                    formatted = firstOfMonth.ToString(MajorLabelMonthYearFormat, cultureInfo);
		                }
		            }

                    var formattedLabel = new FormattedText(formatted, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface(FontFamily, FontStyle, FontWeight, FontStretch), FontSize, foreground);
                    // The label box covers the band ending at majorX, then is clipped to the
                    // ruler: part past the right edge is cut, a negative X is moved to 0 with the
                    // width reduced to match, and a width of at least 1 is kept.
                    Rect ruleRect = new Rect(majorX - majorWidth, y, majorWidth, majorHeight);

		            if (ruleRect.Right > renderSize.Width)
		                ruleRect.Width = Math.Max(1, renderSize.Width - ruleRect.X);

                    if (ruleRect.X < 0)
                    {
                        ruleRect.Width = Math.Max(1, ruleRect.Width + ruleRect.X); 
                        ruleRect.X = 0;
                    }

		            if (ruleRect.Right > renderSize.Width)
		                ruleRect.Width = Math.Max(1, ruleRect.Width - (ruleRect.Right - renderSize.Width));

                    // When the text fits, the box is moved to center it horizontally and narrowed
                    // to the text width plus one pixel.
                    if (formattedLabel.Width < ruleRect.Width)
                    {
                        ruleRect.X += (ruleRect.Width - formattedLabel.Width) / 2;
                        ruleRect.Width = Math.Ceiling(formattedLabel.WidthIncludingTrailingWhitespace) + 1;
                    }

                    if (formattedLabel.Height < ruleRect.Height)
                    {
                        ruleRect.Y += (ruleRect.Height - formattedLabel.Height) / 2;
                    }

                    // Clipping keeps text from spilling past its band, and the matching Pop must
                    // follow before the next iteration.
                    dc.PushClip(new RectangleGeometry(ruleRect));
                    dc.DrawText(formattedLabel, ruleRect.Location);
                    dc.Pop();

                    if(format == MajorLabelDayFormat)
                    {
                        firstOfMonth = firstOfMonth.AddDays(1);
                    }
                    else if(format == MajorLabelMonthFormat)
                    {
                        firstOfMonth = firstOfMonth.AddMonths(1);
                        // After the first band, each month band is the full length of that month
                        // in pixels, capped at the ruler width.
                        majorWidth = Math.Min(renderSize.Width, (firstOfMonth.AddMonths(1) - firstOfMonth).TotalMinutes / periodDurationMinutes * periodWidth);
                    }

                    // next slot
		            majorX += majorWidth;
		        }

                // for the timeslots we render below the major.
                y = renderSize.Height / 2;
		        // Halving the local height makes the slot labels below center within the bottom
		        // band, while the saved full height keeps the slot ticks running from the band's
		        // top to the bottom edge.
		        renderSize.Height *= 0.5;
            }

            
            // Slot i's tick is at x, and its label comes from slot i − 1, drawn in the period-wide
            // box to the left of that tick.
            for (int i = 1; i <= slotCount; i++)
            {                
                // draw slot indicator.
                dc.DrawLine(rulerPen, new Point(x, y), new Point(x, height));

                // draw slot indicator label...
                var ft = new FormattedText(GetSlotTimeLabel(i - 1, false), CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface(FontFamily, FontStyle, FontWeight, FontStretch), FontSize, foreground);
                // The label is centered in its slot when narrower than the period width, otherwise
                // left-aligned and clipped, and vertically centered in the current band height.
                Rect slotRect = new Rect(x - periodWidth + (periodWidth > ft.Width ? (periodWidth - ft.Width)/2 : 0), y + (renderSize.Height - ft.Height) / 2, periodWidth, renderSize.Height);
                dc.PushClip(new RectangleGeometry(slotRect));
                dc.DrawText(ft, slotRect.Location);
                dc.Pop();

                // next...
                x += periodWidth;
            }

		    dc.Pop(); // guidelines
        }

	    private string GetSlotTimeLabel(int slotIndex, bool condensedDisplay)
	    {
		    var cultureInfo = ScheduleSettings.GetActiveCulture();
            // The slot's start time is the view start plus whole periods: slot 3 of 30-minute
            // periods is 90 minutes in.
            DateTime slot = ViewStartDate.AddMinutes(slotIndex * PeriodDurationMinutes);
		    if (PeriodDurationMinutes < 1440)
            {
                // we need to display a time...
                if (condensedDisplay)
                    return slot.Hour.ToString();

                // Sub-day slots show a time; the condensed branch returns only the hour number.
                return slot.ToString(SlotLabelShortTimeFormat ?? cultureInfo.DateTimeFormat.ShortTimePattern, cultureInfo);
            }
	        // With day slots under a day band, only the day number is shown; the leading % makes
	        // "d" the custom day-of-month format rather than the short date pattern.
	        if (PeriodDurationMinutes == 1440 && DisplayMajorLabels)
	        {
                // only display the day, the month is hard to fit in.
                return slot.ToString("%d");
            }

            // we need to display a date...
            if (condensedDisplay)
                return slot.Day.ToString();
		    // Longer slots, or day slots without major labels, show a date in the short date
		    // format.
		    return slot.ToString(SlotLabelShortDateFormat ?? cultureInfo.DateTimeFormat.ShortDatePattern, cultureInfo);
        }
        #endregion
		#endregion

        #region Public Methods

        /// <summary>
        /// Returns the DateTime located at a given point
        /// </summary>
        public DateTime GetDateAt(Point clientPoint)
        {
            // Points outside the control's own bounds give DateTime.MinValue instead of a time.
            var renderSize = new Rect(RenderSize);
            if (!renderSize.Contains(clientPoint))
                return DateTime.MinValue;
            
            // Reverses the slot arithmetic without the day-boundary offset used for long slots: x
            // = 55 with 22-pixel, 30-minute slots gives 75 minutes after ViewStartDate.
            return ViewStartDate.AddMinutes((clientPoint.X/PeriodWidth)*PeriodDurationMinutes);
        }

	    #endregion
	}
}
