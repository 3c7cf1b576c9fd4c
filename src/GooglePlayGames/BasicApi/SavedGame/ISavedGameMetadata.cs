namespace GooglePlayGames.BasicApi.SavedGame
{
    using System;

    /// <summary>
    /// Read-only description of a saved game. It carries only descriptive fields and no save data.
    /// </summary>
    public interface ISavedGameMetadata
    {
        /// <summary>
        /// Returns whether or not this game is currently open.
        /// </summary>
        bool IsOpen { get; }

        /// <summary>
        /// Returns the filename of this game.
        /// </summary>
        string Filename { get; }

        /// <summary>
        /// Returns the user specified description of this saved game.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Returns the cover image URL.
        /// </summary>
        string CoverImageURL { get; }

        /// <summary>
        /// Returns the total time played.
        /// </summary>
        TimeSpan TotalTimePlayed { get; }

        /// <summary>
        /// Returns the last modified time stamp.
        /// </summary>
        DateTime LastModifiedTimestamp { get; }
    }
}
