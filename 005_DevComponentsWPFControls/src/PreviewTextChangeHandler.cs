using System;
using System.Globalization;
using System.Windows;
using System.Windows.Input;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// This is the base class for handling user input with the AdvTextBox. This class is architecture to be 
    /// re-used by writing specialized sub-classes that handle the functionality at hand. For example,
    /// you could write a PhoneTextChangeHandler or MaskedTextChangeHandler to handle all the interaction
    /// and return the results to the TextBox.
    /// </summary>
    public abstract class PreviewTextChangeHandler : Freezable
    {
        #region Properties

        #region Culture

        /// <summary>
        /// Identifies the <see cref="Culture"/> dependency property.
        /// <para>
        /// The default culture is <see cref="CultureInfo.CurrentCulture"/>.
        /// </para>
        /// </summary>
        public static readonly DependencyProperty CultureProperty =
            DependencyProperty.Register("Culture", typeof(CultureInfo), typeof(PreviewTextChangeHandler), new PropertyMetadata(CultureInfo.CurrentCulture));

        /// <summary>
        /// Gets/sets the culture that will be used by the hander.
        /// </summary>
        public CultureInfo Culture
        {
            get { return (CultureInfo)GetValue(CultureProperty); }
            set { SetCurrentValue(CultureProperty, value); }
        }

        #endregion

        #region RejectionMessage

        /// <summary>
        /// Identifies the <see cref="RejectionMessage"/> dependency property
        /// </summary>
        public static readonly DependencyProperty RejectionMessageProperty =
            DependencyProperty.Register("RejectionMessage", typeof(object), typeof(PreviewTextChangeHandler));

        /// <summary>
        /// Gets/sets the message that will be returned when the <see cref="PreviewTextChangeAction"/> is
        /// <see cref="PreviewTextChangeAction.Reject"/>.
        /// </summary>
        public object RejectionMessage
        {
            get { return GetValue(RejectionMessageProperty); }
            set { SetCurrentValue(RejectionMessageProperty, value); }
        }

        #endregion

        /// <summary>
        /// Set and read only by code inside this assembly.
        /// </summary>
        internal PreviewTextChangeResponse ActiveResponse { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Called by the AdvTextBox whenever the SetText method is called.
        /// </summary>
        /// <param name="text">Text set on the control. This may or may not have String.Empty as its value</param>
        /// <returns>Returns a PreviewTextChangeResponse that instructs the control how to use the text set</returns>
        public virtual PreviewTextChangeResponse PreviewTextSet(string text)
        {
            // The base handlers all return Default, which leaves the text box to apply the change
            // as usual.
            return PreviewTextChangeResponse.Default;
        }

        /// <summary>
        /// Called by the AdvTextBox whenever a new input is received.
        /// </summary>
        /// <param name="inputText">Text input of the TextBox</param>
        /// <param name="currentText">The current text in the text box</param>
        /// <param name="caretIndex">The starting position of the new text in the text box</param>
        /// <param name="selectionLength">The length of the selected text which will be replaced with the new text</param>
        /// <returns>Returns a PreviewTextChangeResponse that instructs the control how to use the text set</returns>
        /// <remarks><para>
        /// Re-implement this message in a sub-classed ProcessTextChangeHandler to handle the current input text sent
        /// from the AdvTextBox. Based on this input, your handler should return a PreviewTextChangeResponse instructing
        /// the AdvTextBox TextBox how to proceed.
        /// </para>
        /// <para>
        /// For example, implement a ProcessPhoneHandler that changes the input of the AdnvTextBox to add Phone Number
        /// formatting around the number as it is typed. This is left to the end developer so that they have complete 
        /// control over how their text boxes behave.
        /// </para></remarks>
        public virtual PreviewTextChangeResponse PreviewTextInput(string inputText, string currentText, int caretIndex, int selectionLength)
        {
            return PreviewTextChangeResponse.Default;
        }

        /// <summary>
        /// Called by the AdvTextBox when a new key is pressed in the field.
        /// </summary>
        /// <param name="pressedKey">Key pressed</param>
        /// <param name="currentText">The text in the text box prior to key input</param>
        /// <param name="caretIndex">The starting position of the new text in the text box</param>
        /// <param name="selectionLength">The length of the text the action should impact</param>
        /// <returns>Returns a PreviewTextChangeResponse that instructs the control how to use the text set</returns>
        /// <remarks><para>
        /// Re-implement this message in a sub-classed ProcessTextChangeHandler to handle the current input text sent
        /// from the AdvTextBox. Based on this input, your handler should return a PreviewTextChangeResponse instructing
        /// the AdvTextBox TextBox how to proceed.
        /// </para>
        /// <para>
        /// For example, implement a ProcessPhoneHandler that changes the input of the AdnvTextBox to add Phone Number
        /// formatting around the number as it is typed. This is left to the end developer so that they have complete 
        /// control over how their text boxes behave.
        /// </para></remarks>
        public virtual PreviewTextChangeResponse PreviewKeyPress(Key pressedKey, string currentText, int caretIndex, int selectionLength)
        {
            return PreviewTextChangeResponse.Default;
        }

        /// <summary>
        /// Used to try and refresh an existing input.
        /// </summary>
        /// <param name="currentText"></param>
        /// <param name="caretIndex"></param>
        /// <param name="selectionLength"></param>
        public virtual PreviewTextChangeResponse Refresh(string currentText, int caretIndex, int selectionLength)
        {
            return PreviewTextChangeResponse.Default;
        }

        /// <summary>
        /// Returns the text as it would be after the input replaces the selection.
        /// </summary>
        protected static string GetProposedText(string inputText, string currentText, int caretIndex, int selectionLength)
        {
            return (currentText ?? string.Empty).Remove(caretIndex, selectionLength).Insert(caretIndex, inputText);
        }

        /// <summary>
        /// When implemented in a derived class, creates a new instance of the <see cref="T:System.Windows.Freezable"/> derived class.
        /// </summary>
        /// <returns>
        /// The new instance.
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        protected override Freezable CreateInstanceCore()
        {
            // Freezable cloning needs a fresh instance of the concrete type, so every subclass
            // must have a public parameterless constructor.
            return (Freezable)Activator.CreateInstance(GetType());
        }

        #endregion
    }
}
