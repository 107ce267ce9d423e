namespace ZalneTix.DrawText
{
    /// <summary>
    /// This matches ZalneTix.CDrawText.E_StringArrow member for member, but it is a different type;
    /// the order of members fixes their integer values.
    /// </summary>
    public enum E_StringArrow
    {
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
