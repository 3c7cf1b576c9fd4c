/*
 * Chooses whether a read may use cached data or network only.
 */
namespace GooglePlayGames.BasicApi.SavedGame
{
    public enum DataSource
    {
        ReadCacheOrNetwork,
        ReadNetworkOnly,
    }
}
