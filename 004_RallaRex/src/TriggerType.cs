/*
 * Holds one TriggerTypeEnum value, which starts as the enum's zero value until set.
 */
namespace RallaRex
{
    public class TriggerType
    {
        public TriggerTypeEnum triggerTypeEnum { get; set; }
    }
}
