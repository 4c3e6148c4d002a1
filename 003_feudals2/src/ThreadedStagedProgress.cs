using System.Collections;
using System.Collections.Generic;
using SynelixFeudals;

// The progress of the loading, in stages (registered by the loading scene, DownloaderScene's): each stage has an expected
// duration in milliseconds; stages report their progress from any thread, and their callbacks run on the linked Yielder.
public class ThreadedStagedProgress
{
    public static class StageId
    {
        // from the start to the shown city
        public const int fromZeroToMapId = 3;
    }

    public delegate void StageCallback(ThreadedStagedProgress sender, ProgressStage Stage);

    public static readonly ThreadedStagedProgress Instance = new ThreadedStagedProgress();

    public readonly Dictionary<int, ProgressStage> Stages = new Dictionary<int, ProgressStage>();

    private Yielder yielder;

    public void LinkToProgress(Yielder yielder)
    {
        this.yielder = yielder;
    }

    // milliseconds of the expected loading time done so far
    public long ProgressPassed()
    {
        long passed = 0;
        foreach (ProgressStage stage in Stages.Values)
            passed += (long)(stage.progress * stage.duration);
        return passed;
    }

    // milliseconds of the expected loading time in all
    public long ProgressFull()
    {
        long full = 0;
        foreach (ProgressStage stage in Stages.Values)
            full += stage.duration;
        return full;
    }

    private void raise(StageCallback callback, ProgressStage stage)
    {
        if (callback == null)
            return;
        if (yielder != null)
            yielder.StartCoroutine(call(callback, stage));
        else
            callback(this, stage);
    }

    private IEnumerator call(StageCallback callback, ProgressStage stage)
    {
        callback(this, stage);
        yield break;
    }

    public class ProgressStage
    {
        public readonly int stage;
        public readonly long duration;
        internal volatile float progress;
        private volatile bool started;
        private volatile bool failed;

        public event StageCallback FinishEvent;
        public event StageCallback CorrectProgressEvent;

        public ProgressStage(int stage, long duration)
        {
            this.stage = stage;
            this.duration = duration;
        }

        public void Start()
        {
            started = true;
        }

        // the stage's own measure of its progress (0..1); the progress bar is set to it
        public void ReportCurrentProgress(float progress)
        {
            this.progress = progress;
            Instance.raise(CorrectProgressEvent, this);
        }

        public void Finish()
        {
            progress = 1f;
            Instance.raise(FinishEvent, this);
        }

        public void Fail()
        {
            failed = true;
        }
    }
}
