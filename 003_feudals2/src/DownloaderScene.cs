using System.Collections;

// The loading scene's script: that scene comes before the game's, downloads the game's data and registers the loading
// stages of ThreadedStagedProgress. This build starts straight in the game's scene (API.Awake then marks all scenes loaded).
public class DownloaderScene
{
    public const int STAGE_DOWNLOADING_CITY = 3;

    public static volatile bool isAllScenesLoaded = false;

    public static volatile int downloadStage;

    // the loading has reached this stage (run on API.mainThread): the stage starts counting
    public static IEnumerator setDownloadStage(int stage)
    {
        downloadStage = stage;
        if (ThreadedStagedProgress.Instance.Stages.ContainsKey(stage))
            ThreadedStagedProgress.Instance.Stages[stage].Start();
        yield break;
    }
}
