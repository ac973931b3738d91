/*
 * Four button states, numbered 0 to 3 in declaration order.
 */
#region using


#endregion using

namespace ZCtrls
{
    public enum BtnState
    {
        /// <summary>
        /// Zero, so an unassigned BtnState field reads as Inactive.
        /// </summary>
        Inactive = 0,
        Normal,
        MouseOver,
        Pushed,
    }
}
