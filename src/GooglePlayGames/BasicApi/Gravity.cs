namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Gpg MessageBox Gravity options
    /// </summary>
    public enum Gravity
    {
        /// <summary>
        /// Values equal Android's Gravity constants and combine as bits; TOP | CENTER_HORIZONTAL
        /// gives 0x31.
        /// </summary>
        TOP = 0x30, BOTTOM = 0x50, LEFT = 0x03, RIGHT = 0x05, CENTER_HORIZONTAL = 0x01

    }
}
