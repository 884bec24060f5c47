/*
 * Holds one ActionTypeEnum value, which starts as the enum's zero value until set.
 */
namespace RallaRex
{
    public class ActionType
    {
        public ActionTypeEnum actionTypeEnum { get; set; }
    }
}
