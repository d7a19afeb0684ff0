// Stand-in for the Google Play Games plugin's GooglePlayGames.BasicApi types: client configuration and data source.
namespace GooglePlayGames.BasicApi
{
    public enum DataSource
    {
        ReadCacheOrNetwork
    }

    // The settings are not kept: saved games always work.
    public struct PlayGamesClientConfiguration
    {
        public class Builder
        {
            public Builder EnableSavedGames() { return this; }
            public Builder EnableDeprecatedCloudSave() { return this; }
            public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
        }
    }
}
