using System.Collections;
using UnityEngine;

namespace TORVILOR.COROUTINE
{
    /// <summary>
    /// DailyBonusCommonCoroutine: coroutines shared by the daily bonus dialog.
    /// </summary>
    public class DailyBonusCommonCoroutine : MonoBehaviour
    {
        /// <summary>
        /// Yield on this to wait until the end of the frame.
        /// </summary>
        public Coroutine WaitEndOfFrame()
        {
            return StartCoroutine(EndOfFrame());
        }

        IEnumerator EndOfFrame()
        {
            yield return new WaitForEndOfFrame();
        }
    }
}
