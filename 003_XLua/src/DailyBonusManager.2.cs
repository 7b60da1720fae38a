using TORVILOR.MODULE.DailyBonus;
using TORVILOR.COROUTINE;

/// <summary>
/// DailyBonusManager: the dialog's main script and the coroutine helper.
/// </summary>
public partial class DailyBonusManager
{
    /// <summary>
    /// The dialog's main script, on this object.
    /// </summary>
    private DailyBonusMainScript _DailyBonusMainScript;

    /// <summary>
    /// Coroutine helper, added in Awake.
    /// </summary>
    private DailyBonusCommonCoroutine dailyBonusCommonCoroutine;

    void OnEnable()
    {
        // Runs right after Awake, inside AddComponent, so Show can return the main script.
        if (_DailyBonusMainScript == null)
        {
            _DailyBonusMainScript = gameObject.AddComponent<DailyBonusMainScript>();
            // Once the reward is collected the dialog closes.
            _DailyBonusMainScript.cbOnClose = CloseDialog;
        }
    }
}
