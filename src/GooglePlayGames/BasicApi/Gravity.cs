namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Gravity - copied from android.view.Gravity.  This allows specifying where the
    /// popups will appear on Android.
    /// </summary>
    public enum Gravity
    {
        /// <summary>
        /// Values mirror Android's Gravity bits and can be ORed, e.g. TOP | CENTER_HORIZONTAL =
        /// 0x31.
        /// </summary>
        TOP = 0x30,
        BOTTOM = 0x50,
        LEFT = 0x03,
        RIGHT = 0x05,
        CENTER_HORIZONTAL = 0x01
    }
}
