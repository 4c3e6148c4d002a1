/*
 * Compile-time client settings: the main domain, feature switches, default locale and language,
 * and URL templates. Being const, each value is copied into calling code at compile time, so
 * changing one means rebuilding those callers.
 */
namespace feudals2
{
    public class ServiceConstants
    {
        public const string MainDomain =
            "server.example";
        public const bool isPartnerLogin = false;
        public const int partnerType = 0;
        public const int marketType = 0;
        public const bool DoLocaleSwitching = true;
        public const string DefaultLocale = "en_US";
        public const string DefaultLanguage = "English";
        public const bool androidAnonimus = true;
        public const bool showDisconnectionWindow = true;
        public const bool useMultiRequest = true;
        /// <summary>
        /// Format templates in which {0} sits in the host position and s{1}.{0} builds a subdomain
        /// from the second argument; in the query templates the later numbers fill parameters.
        /// </summary>
        public const string GlobalServerWrapperUrl = "http://{0}/wrapper2.php";
        public const string LocalServerWrapperUrl = "http://s{1}.{0}/wrapper2.php";
        public const string WebSocketUrl = "ws://s{1}.{0}/wsttt/";
        public const string ChangeServerRequestUrl =
            "http://{0}/ok_change_server_request.php?ok_token={1}&global_id={2}";
        public const string DownloadStageRequestUrl =
            "http://{0}/ok_download_stage.php?&global_id={1}&param1={2}";
        public const bool UseAltMapProtocol = true;
        public const string MapProtocolUrl = "http://s{1}.{0}/map_db.php";

        public const bool useBlur = false;

        public const int renderModeForGlobalMap = 0;

        public const bool useLimitedLanguageSupport = true;
    }
}
