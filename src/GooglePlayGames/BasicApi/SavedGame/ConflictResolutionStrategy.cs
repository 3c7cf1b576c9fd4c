namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Selects which of two conflicting saved games is kept.
    /// </summary>
    public enum ConflictResolutionStrategy
    {
        UseLongestPlaytime, // helper for the most common case.
        UseOriginal,
        UseUnmerged,
    }
}
