/*
 * Extends TextBox so that a pluggable preview handler can inspect typed text, key presses, pastes
 * and programmatic Text assignments, and answer each one with a response that is applied by
 * ProcessPreviewTextChangeResponse (reject, coerce text and caret, or let the default edit
 * proceed). Setting Mask, AutoCompleteOption or AutoCompleteList installs the matching handler,
 * and two handlers are merged into a PreviewTextChangeHandlerGroup. Password modes switch to a
 * template holding a PasswordBox. Every password change is mirrored into Text, as the real text or
 * as PasswordChar repeats, and into SecurePassword, with a flag that stops the two directions from
 * feeding each other. The control also manages placeholder text, select-all on focus or load,
 * arrow-key focus movement past the text edges, Enter-driven binding updates and an adorner for
 * messages.
 */
namespace DevComponents.WPF.Controls
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Globalization;
  using System.Linq;
  using System.Runtime.InteropServices;
  using System.Security;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Data;
  using System.Windows.Input;
  using System.Windows.Threading;

  /// <summary>
  /// Advanced version of TextBox control that has additional functionality such as input masking, password char support and many other additional
  /// features.
  /// </summary>
  public class AdvTextBox : TextBox
  {
    static AdvTextBox()
    {
      FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(AdvTextBox), new FrameworkPropertyMetadata(typeof(AdvTextBox)));
      // Every Text value, whether typed, bound or set in code, passes through
      // Text_CoerceValueCallback, so the active handler can reject or rewrite it.
      TextProperty.OverrideMetadata(typeof(AdvTextBox), new FrameworkPropertyMetadata(null, null, Text_CoerceValueCallback));
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="AdvTextBox"/> class.
    /// </summary>
    public AdvTextBox()
    {
      // Pastes are routed to the handler as one block of input, so it can judge the whole pasted
      // string at once.
      AddHandler(DataObject.PastingEvent, new DataObjectPastingEventHandler(DataObject_Pasting));
      // OnLoaded runs on every Loaded event, not only the first.
      Loaded += new RoutedEventHandler((a, b) => { OnLoaded(); });
    }

    /// <summary>
    /// Gets or sets whether the control attempts to focus itself when it loads.
    /// </summary>
    public bool AttemptFocusOnLoad
    {
      // A plain CLR property, so it cannot be bound; it is read only in OnLoaded.
      get;
      set;
    }

    /// <summary>
    /// Identifies the <see cref="AutoCompleteOption"/> property.
    /// </summary>
    public static readonly DependencyProperty AutoCompleteOptionProperty =
        DependencyProperty.Register("AutoCompleteOption", typeof(AutoCompleteOptions), typeof(AdvTextBox),
        new PropertyMetadata(AutoCompleteOptions.Off, (s, e) => { ((AdvTextBox)s).HandleAutoCompleteOptionChanged((AutoCompleteOptions)e.NewValue); }));
    /// <summary>
    /// Gets or sets the auto-complete options.
    /// </summary>
    public AutoCompleteOptions AutoCompleteOption
    {
      get { return (AutoCompleteOptions)GetValue(AutoCompleteOptionProperty); }
      set { SetValue(AutoCompleteOptionProperty, value); }
    }

    /// <summary>
    /// Identifies the <see cref="AutoCompleteList"/> property.
    /// </summary>
    public static readonly DependencyProperty AutoCompleteListProperty =
        DependencyProperty.Register("AutoCompleteList", typeof(IEnumerable), typeof(AdvTextBox),
        new PropertyMetadata(null, (s, e) => { ((AdvTextBox)s).HandleAutoCompleteListChanged((IEnumerable)e.NewValue); }));
    /// <summary>
    /// Gets or sets the list of items for the auto completion.
    /// </summary>
    public IEnumerable AutoCompleteList
    {
      get { return (IEnumerable)GetValue(AutoCompleteListProperty); }
      // SetCurrentValue changes the value without replacing a binding or style setter that
      // supplies it.
      set { SetCurrentValue(AutoCompleteListProperty, value); }
    }

    /// <summary>
    /// Identifies the <see cref="InitialText"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty InitialTextProperty =
        DependencyProperty.Register("InitialText", typeof(string), typeof(AdvTextBox),
        new PropertyMetadata(null));
    /// <summary>
    /// Gets or sets the initial text with which to initialize Text property when it is set to null.
    /// </summary>
    public string InitialText
    {
      get { return (string)GetValue(InitialTextProperty); }
      set { SetValue(InitialTextProperty, value); }
    }

    /// <summary>
    /// Identifies the <see cref="Mask"/> property.
    /// </summary>
    public static readonly DependencyProperty MaskProperty =
        DependencyProperty.Register("Mask", typeof(string), typeof(AdvTextBox),
        new PropertyMetadata(null, (s, e) => { ((AdvTextBox)s).HandleMaskChanged((string)e.NewValue); }));
    /// <summary>
    /// Gets or sets the masking string. If not null, input masking is enabled. Default value is null.
    /// </summary>
    public string Mask
    {
      get { return (string)GetValue(MaskProperty); }
      set { SetCurrentValue(MaskProperty, value); }
    }

    /// <summary>
    /// Identifies the <see cref="MessageTemplate"/> property.
    /// </summary>
    public static readonly DependencyProperty MessageTemplateProperty =
        DependencyProperty.Register("MessageTemplate", typeof(DataTemplate), typeof(AdvTextBox),
        new PropertyMetadata(null));
    public static readonly ComponentResourceKey MessageTemplateKey = new ComponentResourceKey(typeof(AdvTextBox), "MessageTemplateKey");
    public static readonly ComponentResourceKey PasswordPeekButtonStyleKey = new ComponentResourceKey(typeof(AdvTextBox), "PasswordPeekButtonStylekey");
    /// <summary>
    /// HandlePasswordOptionChanged points Template at the resource under this key when a password
    /// mode is chosen.
    /// </summary>
    public static readonly ComponentResourceKey PasswordBoxTemplateKey = new ComponentResourceKey(typeof(AdvTextBox), "PasswordBoxTemplateKey");
    /// <summary>
    /// Created lazily by the MessageAdorner getter unless a derived class or caller assigns one.
    /// </summary>
    private MessageAdorner _MessageAdorner;
    /// <summary>
    /// Set only in ApplyTemplateForPassword; it stays null in plain-text templates or when the part
    /// is missing, and each password method returns early in that case.
    /// </summary>
    private PasswordBox _PasswordBox;
    /// <summary>
    /// Found in the template or created once, and afterwards only its Visibility is toggled.
    /// </summary>
    private TextBlock _EmptyValueDisplayTextBlock;

    /// <summary>
    /// Gets or sets the template that is used to render the displayed error message.
    /// </summary>
    public DataTemplate MessageTemplate
    {
      get { return (DataTemplate)GetValue(MessageTemplateProperty); }
      set { SetCurrentValue(MessageTemplateProperty, value); }
    }

    /// <summary>
    /// Gets the current message adorner. Allows overriding.
    /// </summary>
    public virtual MessageAdorner MessageAdorner
    {
      // The adorner is built with the MessageTemplate value current at first access.
      get { return _MessageAdorner ?? (_MessageAdorner = new TextBoxMessageAdorner(this, MessageTemplate)); }
      set { _MessageAdorner = value; }
    }

    /// <summary>
    /// Identifies the <see cref="EmptyValueDisplayText"/> property.
    /// </summary>
    public static readonly DependencyProperty EmptyValueDisplayTextProperty =
        DependencyProperty.Register("EmptyValueDisplayText", typeof(string), typeof(AdvTextBox),
        new PropertyMetadata(null));
    /// <summary>
    /// Gets or sets the text to be displayed when the value, <see cref="System.Windows.Controls.TextBox.Text"/> is empty or null.
    /// </summary>
    public string EmptyValueDisplayText
    {
      get { return (string)GetValue(EmptyValueDisplayTextProperty); }
      set { SetCurrentValue(EmptyValueDisplayTextProperty, value); }
    }

    /// <summary>
    /// Identifies the <see cref="PasswordChar"/> dependency property/
    /// </summary>
    public static readonly DependencyProperty PasswordCharProperty =
        DependencyProperty.Register("PasswordChar", typeof(char), typeof(AdvTextBox),
        new PropertyMetadata('*'));
    /// <summary>
    /// Gets or sets the character that displays instead of the actual text supplied.
    /// </summary>
    public char PasswordChar
    {
      // In the SecurePassword modes, SetTextFromPassword fills Text with this character, once per
      // password character.
      get { return (char)GetValue(PasswordCharProperty); }
      set { SetCurrentValue(PasswordCharProperty, value); }
    }

    /// <summary>
    /// Identifies the <see cref="PasswordOption"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty PasswordOptionProperty =
        DependencyProperty.Register("PasswordOption", typeof(PasswordOption), typeof(AdvTextBox),
        new PropertyMetadata(PasswordOption.PlainText, (s, e) => { ((AdvTextBox)s).HandlePasswordOptionChanged((PasswordOption)e.OldValue, (PasswordOption)e.NewValue); }));
    /// <summary>
    /// Gets or sets the password option.
    /// </summary>
    public PasswordOption PasswordOption
    {
      get { return (PasswordOption)GetValue(PasswordOptionProperty); }
      set { SetCurrentValue(PasswordOptionProperty, value); }
    }

    /// <summary>
    /// Indicates the preview text change engine hander for the <see cref="AdvTextBox"/> control.
    /// </summary>
    public static readonly DependencyProperty PreviewTextChangeHandlerProperty =
        DependencyProperty.Register("PreviewTextChangeHandler", typeof(PreviewTextChangeHandler), typeof(AdvTextBox),
        new PropertyMetadata(null, (s, e) => { ((AdvTextBox)s).HandlePreviewTextChangeHandlerChanged((PreviewTextChangeHandler)e.OldValue, (PreviewTextChangeHandler)e.NewValue); }));
    /// <summary>
    /// Gets or sets the preview text change engine handler for the <see cref="AdvTextBox"/> control.
    /// </summary>
    public PreviewTextChangeHandler PreviewTextChangeHandler
    {
      get { return (PreviewTextChangeHandler)GetValue(PreviewTextChangeHandlerProperty); }
      set { SetCurrentValue(PreviewTextChangeHandlerProperty, value); }
    }

    /// <summary>
    /// Identifies the <see cref="SecurePassword"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty SecurePasswordProperty =
        DependencyProperty.Register("SecurePassword", typeof(SecureString), typeof(AdvTextBox),
        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, 
            (s, e) => { ((AdvTextBox)s).UpdatePasswordBoxFromSecurePassword((SecureString)e.NewValue); }, null, true, UpdateSourceTrigger.LostFocus));
    /// <summary>
    /// Gets or sets the secure string representation of the password.
    /// </summary>
    public SecureString SecurePassword
    {
      get
      {
        // SecurePassword mode reads straight from the PasswordBox, which is null before the
        // template is applied. SecurePasswordBindable reads the dependency property. The other
        // modes report null.
        var passwordOption = PasswordOption;
        switch (passwordOption)
        {
          case PasswordOption.SecurePassword:
            return _PasswordBox != null
                ? _PasswordBox.SecurePassword
                : null;
          case PasswordOption.SecurePasswordBindable:
            // A null stored value is replaced by an empty SecureString through the setter, so the
            // property-changed callback runs as part of this getter.
            return (SecureString) GetValue(SecurePasswordProperty) ?? (SecurePassword = new SecureString());
        }

        return null;
      }

      set { SetCurrentValue(SecurePasswordProperty, value); }
    }

    /// <summary>
    /// Identifies the <see cref="SelectAllOption"/> property.
    /// </summary>
    public static readonly DependencyProperty SelectAllOptionProperty =
        DependencyProperty.Register("SelectAllOption", typeof(SelectAllOption), typeof(AdvTextBox),
        new PropertyMetadata(SelectAllOption.None));
    /// <summary>
    /// Gets or sets the select all option.
    /// </summary>
    public SelectAllOption SelectAllOption
    {
      get { return (SelectAllOption)GetValue(SelectAllOptionProperty); }
      set { SetCurrentValue(SelectAllOptionProperty, value); }
    }

    /// <summary>
    /// Identifies the <see cref="ShowPassword"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty ShowPasswordProperty =
        DependencyProperty.Register("ShowPassword", typeof(bool), typeof(AdvTextBox),
        new PropertyMetadata(false, (s, e) => { ((AdvTextBox)s).HandleShowPasswordChanged((bool)e.NewValue); }));
    /// <summary>
    /// Gets or sets whether password is shown for TextBox with PasswordOption.PlainText option set.
    /// </summary>
    public bool ShowPassword
    {
      get { return (bool)GetValue(ShowPasswordProperty); }
      set { SetCurrentValue(ShowPasswordProperty, value); }
    }

    /// <summary>
    /// Identifies the <see cref="ShowPasswordPeekButton"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty ShowPasswordPeekButtonProperty =
        DependencyProperty.Register("ShowPasswordPeekButton", typeof(bool), typeof(AdvTextBox),
        new PropertyMetadata(false));
    /// <summary>
    /// Gets or sets whether the control shows password when user holds down the mouse button. This option is ignored when PasswordOption.PlainText option is set.
    /// </summary>
    public bool ShowPasswordPeekButton
    {
      get { return (bool)GetValue(ShowPasswordPeekButtonProperty); }
      set { SetCurrentValue(ShowPasswordPeekButtonProperty, value); }
    }

    /// <summary>
    /// Identifies the <see cref="UpdateOnEnter"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty UpdateOnEnterProperty =
        DependencyProperty.Register("UpdateOnEnter", typeof(bool), typeof(AdvTextBox),
        new PropertyMetadata(false));
    /// <summary>
    /// Gets or sets whether the source can retrieve value from user input.
    /// </summary>
    public bool UpdateOnEnter
    {
      get { return (bool)GetValue(UpdateOnEnterProperty); }
      set { SetCurrentValue(UpdateOnEnterProperty, value); }
    }

    /// <summary>
    /// Gets or sets whether direction navigation is enabled based on current selection location.
    /// </summary>
    public bool EnableDirectionalNavitaionContinue { get; set; }

    /// <summary>
    /// Gets or sets whether EmtpyValueDisplayText is shown also when control is focused.
    /// </summary>
    public bool ShowEmptyValueDisplayTextWhenFocused { get; set; }

    protected override bool HandlesScrolling
    {
      // When continuation is on, the control reports that it handles scrolling, so an enclosing
      // ScrollViewer does not take the arrow keys it needs.
      get { return EnableDirectionalNavitaionContinue || base.HandlesScrolling; }
    }

    /// <summary>
    /// Set in OnPreviewKeyDown when the caret sits at the edge in the arrow's direction, and
    /// consumed once by HandleKeyDownForDirectionalNavigation.
    /// </summary>
    private bool _AllowDirectionalNavigationContinue;
    /// <summary>
    /// Re-entrancy guard shared by UpdateSecurePassword and UpdatePasswordBoxFromSecurePassword, so
    /// a change pushed in one direction is not echoed back.
    /// </summary>
    private bool _UpdatingSecurePassword;

    protected override void OnInitialized(EventArgs e)
    {
      base.OnInitialized(e);
      // handledEventsToo is true because TextBox marks arrow keys handled. The flag is read only
      // here, so turning it on after initialization does not register the handler.
      if (EnableDirectionalNavitaionContinue)
        AddHandler(KeyDownEvent, new KeyEventHandler(HandleKeyDownForDirectionalNavigation), true);
    }

    /// <summary>
    /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate" />. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
    /// </summary>
    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();

      // PasswordBox parts exist only in the password template, so they are looked up only outside
      // plain-text mode.
      if (PasswordOption != PasswordOption.PlainText)
        ApplyTemplateForPassword();

      // The placeholder block may live in the new template, so its visibility is re-evaluated
      // after every template change.
      EnsureEmptyValueDisplayText();
    }

    protected override void OnTextChanged(TextChangedEventArgs e)
    {
      base.OnTextChanged(e);
      
      EnsureEmptyValueDisplayText();
    }

    protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs e)
    {
      base.OnIsKeyboardFocusWithinChanged(e);

      // Focus affects the placeholder when ShowEmptyValueDisplayTextWhenFocused is false.
      EnsureEmptyValueDisplayText();

      // The remaining steps apply only when focus enters the control.
      if (!(bool)e.NewValue)
        return;

      // Typed input must reach the inner PasswordBox; the check avoids refocusing it when focus is
      // already inside.
      if (PasswordOption != PasswordOption.PlainText && _PasswordBox != null && !_PasswordBox.IsKeyboardFocusWithin)
        _PasswordBox.Focus();

      if (SelectAllOption.HasFlag(SelectAllOption.OnFocused) && !string.IsNullOrEmpty(Text))
      {
        SelectAll();

        // When focus came from a mouse press, the following mouse-up would place the caret and
        // drop the selection, so a one-shot handler reselects on release; the scheduled removal
        // detaches it about 0.7 s later if no release has arrived.
        if (Mouse.LeftButton == MouseButtonState.Pressed)
        {
          PreviewMouseLeftButtonUp += HandleMouseUpForSelectAll;
          Dispatcher.ScheduleInvoke(TimeSpan.FromSeconds(0.7), new Action(delegate
          {
            PreviewMouseLeftButtonUp -= HandleMouseUpForSelectAll;
          }));
        }
      }
    }

    private void HandleMouseUpForSelectAll(object sender, MouseButtonEventArgs e)
    {
      // Detaching first makes the handler run once; BeginInvoke defers SelectAll until TextBox has
      // finished its own mouse-up caret placement.
      PreviewMouseLeftButtonUp -= HandleMouseUpForSelectAll;
      Dispatcher.BeginInvoke(new Action(SelectAll));
    }

    protected override void OnPreviewTextInput(TextCompositionEventArgs e)
    {
      base.OnPreviewTextInput(e);

      // Input already handled by an earlier handler is left alone.
      if (e.Handled)
        return;

      // Enter in a single-line box is not offered to the handler as text.
      if (e.Text == "\r" && !AcceptsReturn)
        return;

      var handler = PreviewTextChangeHandler;
      if (handler == null)
        return;

      // A true result (Reject or Coerce) marks the input handled, so TextBox does not insert it:
      // rejected input is dropped, and coerced text has already been written. For Default, the
      // normal insertion proceeds.
      e.Handled = ProcessPreviewTextChangeResponse(handler.PreviewTextInput(e.Text, Text, CaretIndex, SelectionLength), handler);
    }

    protected override void OnPreviewKeyDown(KeyEventArgs e)
    {
      base.OnPreviewKeyDown(e);

      // Enter pushes the current Text, and in SecurePasswordBindable mode the SecurePassword, to
      // their binding sources; this matters for bindings that would otherwise update only on
      // LostFocus.
      if (e.Key == Key.Return && UpdateOnEnter && !AcceptsReturn)
      {
        var updated = UpdateTextBindingSource();
        if (PasswordOption == PasswordOption.SecurePasswordBindable)
          updated |= UpdateSecurePasswordBindingSource();

        // Collapses the selection and moves the caret to its end, e.g. start 2 and length 3 give
        // start 5.
        SelectionStart += SelectionLength;

        // When a binding was updated, the key skips the handler and navigation logic. Handled is
        // not set, so Enter still reaches later handlers.
        if (updated)
          return;
      }

      var handler = PreviewTextChangeHandler;
      // Keys such as Back or Delete change text without TextInput, so the handler sees them here.
      e.Handled = handler != null && ProcessPreviewTextChangeResponse(handler.PreviewKeyPress(e.Key, Text, CaretIndex, SelectionLength), handler);
      if (e.Handled || !EnableDirectionalNavitaionContinue)
        return;

      // Reset on every key so a stale true from an earlier key cannot let a later one through.
      _AllowDirectionalNavigationContinue = false;
      // Continuation applies only with no selection and when the attached DirectionalNavigation
      // mode is Continue.
      if (SelectionLength > 0 || KeyboardNavigation.GetDirectionalNavigation(this) != KeyboardNavigationMode.Continue)
        return;

      switch (e.Key)
      {
        case Key.Down:
          // Down passes only from the last line, e.g. with 3 lines the caret must be on line index
          // 2.
          if (LineCount == 1 || GetLineIndexFromCharacterIndex(SelectionStart) == LineCount - 1)
            _AllowDirectionalNavigationContinue = true;
          break;
        case Key.Up:
          if (LineCount == 1 || GetLineIndexFromCharacterIndex(SelectionStart) == 0)
            _AllowDirectionalNavigationContinue = true;
          break;
        case Key.Left:
          // Left passes only with the caret at 0, and Right only at the end of the text.
          _AllowDirectionalNavigationContinue = SelectionStart == 0;
          break;
        case Key.Right:
          _AllowDirectionalNavigationContinue = Text == null || SelectionStart == Text.Length;
          break;
      }
    }

    private void HandleKeyDownForDirectionalNavigation(object sender, KeyEventArgs e)
    {
      if (!_AllowDirectionalNavigationContinue)
        return;

      // Cleared so that only the key press that set the flag benefits.
      _AllowDirectionalNavigationContinue = false;

      // TextBox has already marked the arrow key handled; un-handling it lets the event bubble on
      // to keyboard navigation, which moves focus to the neighbouring element.
      e.Handled = false;
    }

    /// <summary>
    /// Displays a message using default message forwarding. By default message is forwarded to the MessageAdorner that adorns the control.
    /// </summary>
    /// <param name="message">Message to display.</param>
    /// <param name="durationInSeconds">Duration in seconds to display the message.</param>
    public void ShowMessage(object message, double durationInSeconds = 0)
    {
      // A zero or negative duration leaves the adorner's current Duration unchanged.
      if (durationInSeconds > 0)
        MessageAdorner.Duration = TimeSpan.FromSeconds(durationInSeconds);
      MessageAdorner.Show(message);
    }

    protected virtual void OnLoaded()
    {
      var textLength = Text?.Length ?? 0;
      // Selecting all is requested by the OnLoaded flag or when the whole non-empty text is
      // already selected, e.g. Text "abc" with SelectionLength 3.
      var selectAll = SelectAllOption.HasFlag(SelectAllOption.OnLoaded) || (SelectionLength == textLength && textLength > 0);
      var initialText = InitialText;
      if (!string.IsNullOrWhiteSpace(initialText))
      {
        // InitialText replaces the text only when Text is empty or is about to be fully selected.
        // The caret then goes after it and select-all is cancelled, so typing continues after the
        // prefix, e.g. "+1 " leaves the caret at 3.
        if (selectAll || textLength == 0)
        {
          SetCurrentValue(TextProperty, initialText);
          selectAll = false;
          SelectionStart = initialText.Length;
        }
      }

      var handler = PreviewTextChangeHandler;
      PreviewTextChangeResponse response;
      // Text set before loading bypassed the coerce callback, so the handler judges the loaded
      // text here.
      if (handler != null && (response = handler.PreviewTextSet(Text)) != null)
        ProcessPreviewTextChangeResponse(response, handler);

      if (selectAll)
      {
        SelectAll();
        // textLength is the length before InitialText or the handler ran. If the selection does
        // not match it, SelectAll is repeated at ContextIdle, after pending layout and input work.
        if (SelectionLength != textLength)
          Dispatcher.BeginInvoke(new Action(SelectAll), DispatcherPriority.ContextIdle);
      }

      // Focus is taken on load only when it is not already inside, one of the options asks for it,
      // and the control is not in a designer.
      if (!IsKeyboardFocusWithin && (AttemptFocusOnLoad || SelectAllOption.HasFlag(SelectAllOption.OnLoaded)) && !DesignerProperties.GetIsInDesignMode(this))
        Focus();
    }

    private void HandleMaskChanged(string mask)
    {
      // A handler is created only for a non-empty mask. Clearing the mask does not remove an
      // existing handler; it sets that handler's Mask to the new empty value.
      var maskHandler = GetPreviewTextChangeHandler<MaskedTextChangeHandler>(this, !string.IsNullOrEmpty(mask));
      if (maskHandler != null)
        maskHandler.Mask = mask;    
    }

    private void HandleAutoCompleteOptionChanged(AutoCompleteOptions autoCompleteOption)
    {
      // Off never creates a handler, but it is still passed to an existing one.
      var autoCompleteHandler = GetPreviewTextChangeHandler<AutoCompleteTextChangeHandler>(this, autoCompleteOption != AutoCompleteOptions.Off);
      if (autoCompleteHandler != null)
        autoCompleteHandler.AutoCompleteOption = autoCompleteOption;
    }

    private void HandleAutoCompleteListChanged(IEnumerable list)
    {
      // A null list creates nothing, but it still clears the list on an existing handler.
      var autoCompleteHandler = GetPreviewTextChangeHandler<AutoCompleteTextChangeHandler>(this, list != null);
      if (autoCompleteHandler != null)
        autoCompleteHandler.SetCurrentValue(AutoCompleteTextChangeHandler.AutoCompleteListProperty, list);
    }

    /// <summary>
    /// Lookup order: the current handler itself if it is a T, then a T inside a group (added there
    /// if create is true). Otherwise a single existing handler is wrapped together with a new T in
    /// a new group, or a new T is installed alone. E.g. setting Mask and then AutoCompleteOption
    /// gives a group of [mask, auto-complete].
    /// </summary>
    private static T GetPreviewTextChangeHandler<T>(AdvTextBox textBox, bool create) where T : PreviewTextChangeHandler, new()
    {
      var handler = textBox.PreviewTextChangeHandler;

      var maskHandler = handler as T;
      if (maskHandler != null)
        return maskHandler;

      var groupHandler = handler as PreviewTextChangeHandlerGroup;
      if (groupHandler != null)
      {
        maskHandler = groupHandler.Handlers.OfType<T>().FirstOrDefault();
        if (maskHandler == null && create)
          groupHandler.Handlers.Add(maskHandler = new T());
        return maskHandler;
      }

      if (!create)
        return null;

      if (handler != null)
      {
        // Assigning the property raises HandlePreviewTextChangeHandlerChanged, which moves the
        // Changed subscription from the old handler to the group.
        textBox.PreviewTextChangeHandler = groupHandler = new PreviewTextChangeHandlerGroup();
        groupHandler.Handlers.Add(handler);
        groupHandler.Handlers.Add(maskHandler = new T());
      }
      else
      {
        textBox.PreviewTextChangeHandler = maskHandler = new T();
      }

      return maskHandler;
    }

    /// <summary>
    /// Returns true only when Text is bound, after pushing the current value to the source.
    /// </summary>
    private bool UpdateTextBindingSource()
    {
      var expression = GetBindingExpression(TextProperty);
      if (expression == null)
        return false;

      expression.UpdateSource();
      return true;
    }

    /// <summary>
    /// Same as UpdateTextBindingSource, but for SecurePassword.
    /// </summary>
    private bool UpdateSecurePasswordBindingSource()
    {
      var expression = GetBindingExpression(SecurePasswordProperty);
      if (expression == null)
        return false;

      expression.UpdateSource();
      return true;
    }

    private static object Text_CoerceValueCallback(DependencyObject d, object v)
    {
      var handler = (PreviewTextChangeHandler) d.GetValue(PreviewTextChangeHandlerProperty);
      // While a response is being applied, the text it writes must pass unchanged, or the handler
      // would judge its own edit again.
      if (handler == null || handler.ActiveResponse != null)
        return v;

      var textBox = ((AdvTextBox) d);

      // Values set before loading pass through; OnLoaded runs PreviewTextSet once the control is
      // loaded.
      if (!textBox.IsLoaded)
        return v;

      var info = handler.PreviewTextSet((string) v);
      // A rejected value is coerced to null rather than keeping the previous text.
      if (info.Action == PreviewTextChangeAction.Reject)
        return null;

      if (info.Action == PreviewTextChangeAction.Default)
        return v;

      // The coerced text is not yet in place during coercion, so the caret and selection from the
      // response are applied afterwards through the dispatcher.
      d.Dispatcher.BeginInvoke(new Action<AdvTextBox, CoerceTextInfo>(EnsureCoercedProperties), textBox, info.CoerceTextInfo);
      return info.CoerceTextInfo.Text;
    }

    private static void EnsureCoercedProperties(AdvTextBox textBox, CoerceTextInfo info)
    {
      // The caret index is also written to SelectionStart, so a SelectionLength applied next
      // extends from the caret.
      if (info.CaretIndex != null)
        textBox.CaretIndex = textBox.SelectionStart = info.CaretIndex.Value;

      if (info.SelectionLength != null)
        textBox.SelectionLength = info.SelectionLength.Value;
    }

    private void HandlePreviewTextChangeHandlerChanged(PreviewTextChangeHandler oldHandler, PreviewTextChangeHandler newHandler)
    {
      // Subscribing to Changed on a frozen Freezable throws, and a frozen handler cannot change
      // anyway.
      if (oldHandler != null && !oldHandler.IsFrozen)
        oldHandler.Changed -= PreviewTextChangeHandler_Changed;

      if (newHandler != null && !newHandler.IsFrozen)
        newHandler.Changed += PreviewTextChangeHandler_Changed;
    }

    private void PreviewTextChangeHandler_Changed(object sender, EventArgs e)
    {
      // Before loading there is nothing to re-check; OnLoaded does the first pass.
      if (!IsLoaded)
        return;

      var handler = (PreviewTextChangeHandler)sender;
      // When the handler's settings change, for example a new mask, the current text is judged
      // again, and a rejection clears it.
      var response = handler.Refresh(Text, CaretIndex, SelectionLength);
      if (ProcessPreviewTextChangeResponse(response, handler) && response.Action == PreviewTextChangeAction.Reject)
        Text = string.Empty;
    }

    private void DataObject_Pasting(object sender, DataObjectPastingEventArgs e)
    {
      var handler = PreviewTextChangeHandler;
      if (handler == null)
        return;
      // Only string data is offered to the handler; other formats and empty strings paste
      // normally.
      if (!e.SourceDataObject.GetDataPresent(DataFormats.StringFormat, true))
        return;

      var text = (string)e.SourceDataObject.GetData(DataFormats.StringFormat, true);
      if (string.IsNullOrEmpty(text))
        return;

      e.Handled = ProcessPreviewTextChangeResponse(handler.PreviewTextInput(text, Text, CaretIndex, SelectionLength), handler);
      // CancelCommand stops TextBox from inserting the paste, since a rejection drops it and a
      // coercion has already written its text.
      if (e.Handled)
        e.CancelCommand();
    }

    /// <summary>
    /// Returns true for Reject or Coerce, meaning the caller must suppress the default edit, and
    /// false for a null response or any other action.
    /// </summary>
    private bool ProcessPreviewTextChangeResponse(PreviewTextChangeResponse response, PreviewTextChangeHandler handler)
    {
      if (response == null)
        return false;

      // While this is non-null, Text_CoerceValueCallback returns values unchanged, so the Text
      // assignment below is not sent back through the handler.
      PreviewTextChangeHandler.ActiveResponse = response;
      // Reset active response after all property changed events are handled. 
      Dispatcher.BeginInvoke(new Action(() => PreviewTextChangeHandler.ActiveResponse = null), DispatcherPriority.Normal);

      var handled = false;
      var message = response.Message;
      switch (response.Action)
      {
        case PreviewTextChangeAction.Reject:
          if (message == null)
            message = handler.RejectionMessage;
          handled = true;
          break;
        case PreviewTextChangeAction.Coerce:
          handled = true;
          // Skipping an identical assignment avoids a Text change and its callbacks when only the
          // caret or selection moves.
          if (Text != response.CoerceTextInfo.Text)
            Text = response.CoerceTextInfo.Text;
          // The selection start is set before the length, so the length counts from the new caret
          // position.
          if (response.CoerceTextInfo.CaretIndex != null)
            SelectionStart = CaretIndex = response.CoerceTextInfo.CaretIndex.Value;
          if (response.CoerceTextInfo.SelectionLength != null)
            SelectionLength = response.CoerceTextInfo.SelectionLength.Value;
          break;
      }

      // Any action may carry a message, but it is shown only when the response asks for it.
      if (message != null && response.ShowMessage)
      {
        ShowMessage(message);
      }

      return handled;
    }

    private void EnsureEmptyValueDisplayText()
    {
      // Nothing is shown unless the helper reports EmptyValueDisplayText as set on this control.
      if (EmptyValueDisplayTextProperty.IsUnsetValue(this, true))
        return;

      // Shown for null or empty Text, and while focused only when
      // ShowEmptyValueDisplayTextWhenFocused is true.
      var show = string.IsNullOrEmpty(Text) && (ShowEmptyValueDisplayTextWhenFocused || !IsKeyboardFocusWithin);
      if (_EmptyValueDisplayTextBlock != null)
      {
        _EmptyValueDisplayTextBlock.Visibility = show ? Visibility.Visible : Visibility.Collapsed;
        return;
      }

      // The block is obtained lazily, the first time it has to be shown.
      if (!show)
        return;

      // A template part named EmptyValueDisplayTextBlock is preferred; otherwise a
      // semi-transparent block bound to EmptyValueDisplayText is added to the first Grid found in
      // the visual tree, and without a Grid nothing is shown.
      _EmptyValueDisplayTextBlock = GetTemplateChild("EmptyValueDisplayTextBlock") as TextBlock;
      if (_EmptyValueDisplayTextBlock != null)
      {
        _EmptyValueDisplayTextBlock.Visibility = Visibility.Visible;
      }
      else
      {
        var grid = this.GetFirstDescendent<Grid>();
        if (grid == null)
          return;

        _EmptyValueDisplayTextBlock = new TextBlock
        {
          VerticalAlignment = VerticalAlignment.Center,
          Opacity = 0.5,
          IsHitTestVisible = false
        };
        _EmptyValueDisplayTextBlock.Bind(TextBlock.TextProperty, this, EmptyValueDisplayTextProperty, BindingMode.OneWay);
        grid.Children.Add(_EmptyValueDisplayTextBlock);
      }

      // The margin follows Padding through the converter, e.g. Padding 4,1,4,1 gives Margin
      // 6,1,4,1.
      _EmptyValueDisplayTextBlock.Bind(MarginProperty, this, PaddingProperty, BindingMode.OneWay, ValueConverterBase<PaddingToEmptyValueTextBlockMarginConverter>.Default);
    }

    private void ApplyTemplateForPassword()
    {
      _PasswordBox = GetTemplateChild("PasswordBox") as PasswordBox;
      if (_PasswordBox == null)
        return;

      // The option is read when the event fires, so each password change uses the current
      // PasswordOption. The handler is attached before Password is seeded below, so the seeding
      // itself rewrites Text.
      _PasswordBox.PasswordChanged += (s, e) => SetTextFromPassword(PasswordOption);

      SecureString securePassword;
      // In bindable mode an existing SecurePassword seeds the box; otherwise the current Text
      // does.
      if (PasswordOption == PasswordOption.SecurePasswordBindable && (securePassword = (SecureString)GetValue(SecurePasswordProperty)) != null)
        _PasswordBox.Password = SecureStringToManagedString(securePassword);
      else
        _PasswordBox.Password = Text;

      var peekButton = GetTemplateChild("PasswordPeekButton") as Button;
      if (peekButton == null)
        return;

      // Click shows the password. Losing mouse capture hides it again, but only when the value
      // source is current, meaning it came from SetCurrentValue, so a ShowPassword set by binding
      // or locally is not undone.
      peekButton.Click += (a, b) => SetCurrentValue(ShowPasswordProperty, true);
      peekButton.LostMouseCapture += (a, b) =>
      {
        var entry = DependencyPropertyHelper.GetValueSource(this, ShowPasswordProperty);
        if (entry.IsCurrent)
          ShowPassword = false;
      };
    }

    private void HandlePasswordOptionChanged(PasswordOption oldOption, PasswordOption newOption)
    {
      if (newOption != PasswordOption.PlainText)
      {
        // The password template is applied only when there is no template or when the template
        // comes from the default style, so a template set by the user is kept.
        if (Template == null || DependencyPropertyHelper.GetValueSource(this, TemplateProperty).BaseValueSource == BaseValueSource.DefaultStyle)
          SetResourceReference(TemplateProperty, PasswordBoxTemplateKey);
      }
      else
      {
        // Switching back to plain text clears Template only when it holds a resource reference or
        // equals the password template, letting the default style apply again.
        if (ReadLocalValue(TemplateProperty).GetType().Name.Equals("ResourceReferenceExpression") || Template == FindResource(PasswordBoxTemplateKey))
          ClearValue(TemplateProperty);
      }

      // Leaving a password mode recomputes Text for the new option, e.g. SecurePassword to
      // PlainText turns "***" back into the real text.
      if (oldOption != PasswordOption.PlainText)
        SetTextFromPassword(newOption);
    }

    private void SetTextFromPassword(PasswordOption passwordOption)
    {
      if (_PasswordBox == null)
        return;

      // PlainText and HidePassword put the real password in Text; the other modes store
      // PasswordChar repeated, e.g. "abc" with '*' gives "***".
      if (passwordOption == PasswordOption.HidePassword || passwordOption == PasswordOption.PlainText)
        SetCurrentValue(TextProperty, _PasswordBox.Password);
      else
        SetCurrentValue(TextProperty, new string(Enumerable.Repeat(PasswordChar, _PasswordBox.SecurePassword.Length).ToArray()));

      UpdateSecurePassword();
    }

    private void UpdateSecurePassword()
    {
      // Skips work while an inbound SecurePassword change is being applied, and whenever there is
      // no PasswordBox.
      if (_UpdatingSecurePassword || _PasswordBox == null)
        return;

      _UpdatingSecurePassword = true;
      try
      {
        // Setting SecurePassword raises UpdatePasswordBoxFromSecurePassword, which the flag turns
        // into a no-op, so the PasswordBox is not rewritten from its own value.
        SecurePassword = PasswordOption == PasswordOption.SecurePasswordBindable ? _PasswordBox.SecurePassword : null;
      }
      finally
      {
        _UpdatingSecurePassword = false;
      }
    }

    private void UpdatePasswordBoxFromSecurePassword(SecureString securePassword)
    {
      // Inbound values apply only in bindable mode with a PasswordBox and not while this control
      // is pushing its own value.
      if (_UpdatingSecurePassword || _PasswordBox == null || PasswordOption != PasswordOption.SecurePasswordBindable)
        return;

      _UpdatingSecurePassword = true;
      try
      {
        // Setting Password raises PasswordChanged, and the flag stops the resulting
        // UpdateSecurePassword from pushing the value back to the source.
        _PasswordBox.Password = SecureStringToManagedString(securePassword);
      }
      finally
      {
        _UpdatingSecurePassword = false;
      }
    }

    private void HandleShowPasswordChanged(bool showPassword)
    {
      if (_PasswordBox == null)
        return;

      var showPasswordTextBox = GetTemplateChild("ShowPasswordTextBox") as TextBox;
      if (showPasswordTextBox == null)
        return;

      if (showPassword)
      {
        // The visible box starts with the current password and the caret at its end; focusing is
        // deferred until the box can take focus.
        var password = _PasswordBox.Password;
        showPasswordTextBox.Text = password;
        if (!string.IsNullOrEmpty(password))
          showPasswordTextBox.CaretIndex = password.Length;

        showPasswordTextBox.TextChanged += ShowPasswordTextBox_TextChanged;
        if (showPasswordTextBox.Focusable)
          Dispatcher.BeginInvoke(new Func<bool>(showPasswordTextBox.Focus));
      }
      else
      {
        // Unsubscribing before clearing keeps the cleared text from wiping the PasswordBox.
        showPasswordTextBox.TextChanged -= ShowPasswordTextBox_TextChanged;
        showPasswordTextBox.Text = string.Empty;
        // Focus goes back to the PasswordBox only when it was inside the control.
        if (IsKeyboardFocusWithin)
          Dispatcher.BeginInvoke(new Func<bool>(_PasswordBox.Focus));
      }
    }

    private void ShowPasswordTextBox_TextChanged(object sender, TextChangedEventArgs e)
    {
      if (_PasswordBox == null)
        return;

      // Writing Password raises PasswordChanged, so Text and SecurePassword follow edits made in
      // the visible box.
      _PasswordBox.Password = ((TextBox)sender).Text;
    }

    [SecuritySafeCritical]
    private static string SecureStringToManagedString(SecureString secureString)
    {
      if (secureString == null)
        return null;

      // The BSTR is an unmanaged copy; ZeroFreeBSTR overwrites it with zeros before freeing, and
      // the returned managed string remains.
      var ptr = Marshal.SecureStringToBSTR(secureString);
      string str = Marshal.PtrToStringBSTR(ptr);
      Marshal.ZeroFreeBSTR(ptr);
      return str;
    }

    private class PaddingToEmptyValueTextBlockMarginConverter : ValueConverterBase<PaddingToEmptyValueTextBlockMarginConverter>
    {
      public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
        // The bound source is Padding, so the value is always a Thickness; only the left side is
        // widened.
        var padding = (Thickness) value;
        // 2 = caret border thickness
        return new Thickness(padding.Left + 2, padding.Top, padding.Right, padding.Bottom);
      }
    }
  }
}
