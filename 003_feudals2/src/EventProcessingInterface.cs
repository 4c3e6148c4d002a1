namespace feudals2
{
    // an action waiting for the server's event with its event_id (ActionHelper.processEventStatusChanged)
    public interface EventProcessingInterface
    {
        long getEventId();

        void processEventFinished();

        /// <summary>
        /// Also called by the actions' create when the request cannot be queued.
        /// </summary>
        void processEventFailed();
    }
}
