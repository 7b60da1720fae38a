using UnityEngine;

namespace ScriptableObjectData
{
    /// <summary>
    /// ConditionData: conditions the game checks before showing things.
    /// </summary>
    public class ConditionData : ScriptableObject
    {
        private static ConditionData s_Instance;

        public static ConditionData Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = CreateInstance<ConditionData>();
                }
                return s_Instance;
            }
        }

        public DailyBonusCondition DailyBonus = new DailyBonusCondition();

        /// <summary>
        /// Daily bonus conditions.
        /// </summary>
        [System.Serializable]
        public class DailyBonusCondition
        {
            /// <summary>
            /// Show the last interstitial once the daily bonus is confirmed.
            /// </summary>
            public bool TimeToShowLastIntersAfterCONFIRM;
        }
    }
}
