namespace feudals2
{
    // an action whose request PostWorker sends: its key in the queue, and the answer (its event_id)
    public interface PostWorkerEventInterface
    {
        int RequestKey { get; set; }

        long onPostExecuted(JSONObject jso);
    }
}
