/*
 * Declares int-backed enums for the namespace: dialog button sets and their results, clock mode,
 * task display and type, text input rules, trigger kinds and action kinds. Every enum numbers its
 * members from 0 upward in declaration order, so default(T) is always the first member.
 */
namespace RallaRex
{
    public enum ActionTypeEnum : int
    {
        ActionTypeMuteAll = 0,
        ActionTypeOverrideSource = 1,
    }

    /// <summary>
    /// Each member names one button kind, unlike the paired sets in PromptPopupWindowButtonEnum.
    /// </summary>
    public enum PromptAlertWindowButtonEnum : int
    {
        OK = 0,
        Cancel = 1,
        Yes = 2,
        Confirm = 3,
        Save = 4,
        Continue = 5,
        Close = 6,
    }

    public enum PromptOptionsWindowButtonEnum : int
    {
        NetworkUSB = 0,
        RetrieveRemove = 1,
    }

    /// <summary>
    /// CANCEL is 0, so an unset result equals CANCEL.
    /// </summary>
    public enum PromptOptionsWindowButtonResultEnum : int
    {
        CANCEL = 0,
        LEFT = 1,
        RIGHT = 2,
    }

    /// <summary>
    /// Each member names a pair of buttons, not a single button.
    /// </summary>
    public enum PromptPopupWindowButtonEnum : int
    {
        OKCancel = 0,
        YesNo = 1,
        SaveCurrentSaveAll = 2,
        ContinueCancel = 3,
        UpdateCancel = 4,
        ContinueSettings = 5,
        NetworkUSB = 6,
    }

    public enum RtcModeEnum : int
    {
        RtcModeNTP = 0,
        RtcModeManual = 1,
    }

    public enum TaskSelector_TaskDisplayEnum : int
    {
        Tasks = 0,
        TasksAndTaskGroups = 1,
        TasksAndTaskGroupsAndDayGroups = 2,
    }

    public enum TaskType : int
    {
        DAY = 0,
        TASK = 1,
        TASKGROUP = 2,
    }

    /// <summary>
    /// Character classes for text input checking, from widest (AsciiPrintable) to narrowest
    /// (Numbers).
    /// </summary>
    public enum TextInputValidatorEnum : int
    {
        AsciiPrintable = 0,
        AlphaNumeric = 1,
        Alphabets = 2,
        Numbers = 3,
    }

    public enum TriggerTypeEnum : int
    {
        TriggerTypeGPI = 0,
        TriggerTypeInputSignal = 1,
    }
}
