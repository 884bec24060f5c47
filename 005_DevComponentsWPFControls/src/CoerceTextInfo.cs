namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// The text a Coerce response puts in the text box; a null caret index or selection length
    /// leaves that one as it is.
    /// </summary>
    public class CoerceTextInfo
    {
        public string Text { get; set; }

        public int? CaretIndex { get; set; }

        public int? SelectionLength { get; set; }
    }
}
