/*
 * Lists nine positions, each pairing Left, Mid or Right with Up, Mid or Down.
 */
namespace ZalneTix.CDrawText
{
    public enum E_StringArrow
    {
        /// <summary>
        /// Declaration order sets the integer values, from 0 here to 8 for Right_Down.
        /// </summary>
        Left_Up,
        Left_Mid,
        Left_Down,
        Mid_Up,
        Mid_Mid,
        Mid_Down,
        Right_Up,
        Right_Mid,
        Right_Down
    }
}
