// Stand-in for the Google Play Games plugin's GooglePlayGames.BasicApi types: client configuration and data source.
namespace GooglePlayGames.BasicApi
{
    public enum DataSource
    {
        ReadCacheOrNetwork,
        ReadNetworkOnly
    }

    public struct PlayGamesClientConfiguration
    {
        readonly bool savedGames;
        readonly bool deprecatedCloudSave;

        PlayGamesClientConfiguration(Builder builder)
        {
            savedGames = builder.savedGames;
            deprecatedCloudSave = builder.deprecatedCloudSave;
        }

        public bool EnableSavedGames { get { return savedGames; } }
        public bool EnableDeprecatedCloudSave { get { return deprecatedCloudSave; } }

        public class Builder
        {
            internal bool savedGames;
            internal bool deprecatedCloudSave;

            public Builder EnableSavedGames() { savedGames = true; return this; }
            public Builder EnableDeprecatedCloudSave() { deprecatedCloudSave = true; return this; }
            public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(this); }
        }
    }
}
