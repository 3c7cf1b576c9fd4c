/*
 * Declares the callback for a saved-game conflict, which gets a resolver plus the metadata and
 * bytes of both versions, and the result codes of the selection UI and of saved-game requests.
 */
namespace GooglePlayGames.BasicApi.SavedGame
{
    public delegate void ConflictCallback(IConflictResolver resolver,
                                          ISavedGameMetadata original,
                                          byte[] originalData,
                                          ISavedGameMetadata unmerged,
                                          byte[] unmergedData);

    /// <summary>
    /// Positive values are outcomes and negative values errors; shared errors are numbered
    /// differently in the two enums, e.g. TimeoutError is -2 here and -1 below.
    /// </summary>
    public enum SelectUIStatus
    {
        SavedGameSelected = 1,
        UserClosedUI = 2,
        InternalError = -1,
        TimeoutError = -2,
        AuthenticationError = -3,
        BadInputError = -4,
    }

    public enum SavedGameRequestStatus
    {
        Success = 1,
        TimeoutError = -1,
        InternalError = -2,
        AuthenticationError = -3,
        BadInputError = -4,
    }
}
