using System.Collections.Generic;
using UnityEngine;

namespace TORVILOR.AUDIO
{
    /// <summary>
    /// SoundManager: plays sounds by name. Nothing is heard here; the names played are kept.
    /// </summary>
    public class SoundManager : MonoBehaviour
    {
        private static SoundManager s_Instance;

        /// <summary>
        /// Created on first use.
        /// </summary>
        public static SoundManager instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = new GameObject("SoundManager").AddComponent<SoundManager>();
                }
                return s_Instance;
            }
        }

        /// <summary>
        /// Names of the sounds played, in order.
        /// </summary>
        public readonly List<string> playedSounds = new List<string>();

        public void PlaySoundWithName(string soundName)
        {
            playedSounds.Add(soundName);
        }
    }
}
