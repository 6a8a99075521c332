// Stand-in for Master Audio (DarkTonic.MasterAudio): the live instance and its volume levels. It plays no sound.
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    public class MasterAudio : MonoBehaviour
    {
        public static MasterAudio SafeInstance;
        public static bool IsWarming;
        public static float MasterVolumeLevel = 1;
        public static float PlaylistMasterVolume = 1;

        private void Awake()
        {
            SafeInstance = this;
        }
    }
}
