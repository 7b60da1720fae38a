namespace TORVILOR.DATA
{
    /// <summary>
    /// GameplaySpecificData: gameplay state shared between modules.
    /// </summary>
    public static class GameplaySpecificData
    {
        /// <summary>
        /// True while a daily bonus dialog is open.
        /// </summary>
        public static bool HasOneDailyBonusDialogOpened;
    }
}
