using UnityEngine;

namespace evlera
{
    /// <summary>
    /// Mutes the game's sound while an ad plays its own, and brings it back when the ad ends.
    /// </summary>
    public class StageSceneController
    {
        public static void setAdsMuteStop()
        {
            AudioListener.pause = true;
        }

        public static void setAdsMutePlay()
        {
            AudioListener.pause = false;
        }
    }
}
