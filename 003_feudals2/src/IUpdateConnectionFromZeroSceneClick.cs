/*
 * Retries connecting by asking the stored DownloadObbExample instance to check the internet
 * connection again.
 */
namespace feudals2
{
    public class IUpdateConnectionFromZeroSceneClick : IClick
    {
        DownloadObbExample doe;
        public IUpdateConnectionFromZeroSceneClick(DownloadObbExample doe)
        {
            this.doe = doe;
        }

        public void onClick()
        {
            doe.checkInternetConnection();
        }
    }

}
