namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Tells the AdvTextBox what to do with a text change a <see cref="PreviewTextChangeHandler"/>
    /// has previewed: apply it as usual, reject it, or replace it with the text in CoerceTextInfo.
    /// </summary>
    public class PreviewTextChangeResponse
    {
        /// <summary>
        /// The response that leaves the text box to apply the change as usual.
        /// </summary>
        public static readonly PreviewTextChangeResponse Default = new PreviewTextChangeResponse(PreviewTextChangeAction.Default);

        public PreviewTextChangeResponse(PreviewTextChangeAction action)
            : this(action, null)
        {
        }

        /// <summary>
        /// The coerce info is read only for the Coerce action.
        /// </summary>
        public PreviewTextChangeResponse(PreviewTextChangeAction action, CoerceTextInfo coerceTextInfo)
        {
            Action = action;
            CoerceTextInfo = coerceTextInfo;
        }

        public PreviewTextChangeAction Action { get; private set; }

        public CoerceTextInfo CoerceTextInfo { get; private set; }

        /// <summary>
        /// Message shown by the text box; for Reject a null message falls back to the handler's
        /// RejectionMessage.
        /// </summary>
        public object Message { get; set; }

        /// <summary>
        /// Gets/sets whether the text box shows the message. Default is true.
        /// </summary>
        public bool ShowMessage { get; set; } = true;
    }
}
