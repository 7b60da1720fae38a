namespace TORVILOR.UTILS
{
    /// <summary>
    /// ConstLib: constant names.
    /// </summary>
    public static class ConstLib
    {
        /// <summary>
        /// Sound names.
        /// </summary>
        public static class Sound
        {
            public const string SFX_CLICK = "SFX_CLICK";
            public const string SFX_DAILY_BONUS_DIALOG_OUT = "SFX_DAILY_BONUS_DIALOG_OUT";
            public const string SFX_SUPER_BLAST = "SFX_SUPER_BLAST";
        }
    }
}
