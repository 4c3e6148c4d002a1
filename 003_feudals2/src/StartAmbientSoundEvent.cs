/*
 * Plays an ambient track when the event fires, then queues a new instance of itself, so each
 * playback schedules the next one. The next track is drawn from the field table in the FIELD state
 * and from the city table otherwise. Its start is delayed past the end of the current track.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace feudals2
{
    public class StartAmbientSoundEvent : GameEvent
    {
        private int trackIdToPlay;
        private long newTime;
        private int idNextSound;

        //default city musique
        static int[] tabDistributionCity = new int[2] { 33, 34 };

        //default forest musique
        static int[] tabDistributionForest = new int[2] { 33, 34 };

        public StartAmbientSoundEvent(int trackIdToPlay, long startDelay)
        {
            this.trackIdToPlay = trackIdToPlay;
            // finishTime is an absolute server time: the current time plus the delay in
            // milliseconds.
            finishTime = ServerTimer.getCurrentServerTime() + startDelay;
        }

        public override void execute()
        {
            API.mainThread.StartCoroutine(playNow());
        }

        /// <summary>
        /// Runs as a coroutine started from the main thread's behaviour, and the first yield puts
        /// off playback by one frame.
        /// </summary>
        public System.Collections.IEnumerator playNow()
        {
            yield return true;
            API.instance.Soungs.PlaySound(trackIdToPlay);
            if (GameState.currentState == (int)GameStateName.FIELD)
            {
                idNextSound = tabDistributionForest[UnityEngine.Random.Range(0, tabDistributionForest.Length)];
                // The delay is the track length in milliseconds plus 10000 to 39999; a 60 second
                // track gives 70000 to 99999.
                newTime = (long)(API.instance.ListAudio[trackIdToPlay].length * 1000) + UnityEngine.Random.Range(0, 30000) + 10000;
            }
            else
            {
                idNextSound = tabDistributionCity[UnityEngine.Random.Range(0, tabDistributionCity.Length)];
                newTime = (long)(API.instance.ListAudio[trackIdToPlay].length * 1000) + UnityEngine.Random.Range(0, 30000) + 10000;
            }
            StartAmbientSoundEvent sound = new StartAmbientSoundEvent(idNextSound, newTime);
            EventQueue.instance().Enqueue(sound);
        }
    }
}
