using System;
using System.Collections.Generic;

namespace DevComponents.WPF.Controls
{
    public class ColumnRenderDataInvidatedEventArgs : ColumnEventArgs
    {
        /// <summary>
        /// Constructor for a single column; Columns stays null in this case.
        /// </summary>
        public ColumnRenderDataInvidatedEventArgs(ColumnDefinition column, ColumnRenderDataInvlidatedReason reason, object originalEventArgs)
            : base(column)
        {
            this.OriginalEventArgs = originalEventArgs;
            this.Reason = reason;
        }

        /// <summary>
        /// Constructor for several columns; Column and OriginalEventArgs stay null, so handlers
        /// have to check which one is set.
        /// </summary>
        public ColumnRenderDataInvidatedEventArgs(IList<ColumnDefinition> columns, ColumnRenderDataInvlidatedReason reason)
            : base(null)
        {
            this.Columns = columns;
            this.Reason = reason;
        }

        /// <summary>
        /// Gets the EventArgs of the event that called the InvalidateRenderData method. Use this if you need extra information about what event ocurred (like PropertyChanged EventArgs)
        /// </summary>
        public object OriginalEventArgs { get; private set; }

        /// <summary>
        /// Gets the reason the render data was invalidated.
        /// </summary>
        public ColumnRenderDataInvlidatedReason Reason { get; private set; }

        /// <summary>
        /// Set only by the multi-column constructor.
        /// </summary>
        public IList<ColumnDefinition> Columns { get; private set; }
    }
}
