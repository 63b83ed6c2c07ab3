/*
 * Declares shared types for the games API across four namespaces: callback delegate signatures,
 * saved-game enums and interfaces, and a slot-based state client interface. Nothing here holds
 * state or runs logic.
 */
namespace GooglePlayGames.BasicApi {
    #region usings

    using System;
    using GooglePlayGames.BasicApi;
    using GooglePlayGames.BasicApi.Multiplayer;
    using GooglePlayGames.OurUtils;
    using UnityEngine.SocialPlatforms;
    using UnityEngine.SocialPlatforms.Impl;

    #endregion

    /// <summary>
    /// The handler gets the invitation and a flag saying whether it should be accepted
    /// automatically.
    /// </summary>
    public delegate void InvitationReceivedDelegate(Invitation invitation,
                                                    bool
                                                        shouldAutoAccept);
}

namespace GooglePlayGames.BasicApi.Multiplayer {
    #region usings

    using System;
    using GooglePlayGames.BasicApi;
    using GooglePlayGames.OurUtils;

    #endregion

    public delegate void MatchDelegate(TurnBasedMatch match,
                                       bool shouldAutoLaunch);
}

namespace GooglePlayGames.BasicApi.SavedGame {
    #region usings

    using System;

    #endregion

    /// <summary>
    /// Receives two competing versions of a saved game, each as metadata plus raw bytes; the
    /// handler picks one by passing its metadata to the resolver's ChooseMetadata.
    /// </summary>
    public delegate void ConflictCallback(IConflictResolver resolver,
                                          ISavedGameMetadata original,
                                          byte[] originalData,
                                          ISavedGameMetadata unmerged,
                                          byte[] unmergedData);

    public enum ConflictResolutionStrategy {
        UseLongestPlaytime,
        UseOriginal,
        UseUnmerged
    }

    public enum DataSource {
        ReadCacheOrNetwork,
        ReadNetworkOnly
    }

    public interface IConflictResolver {
        void ChooseMetadata(ISavedGameMetadata chosenMetadata);
    }

    public interface ISavedGameMetadata {
        bool IsOpen { get; }

        string Filename { get; }

        string Description { get; }

        string CoverImageURL { get; }

        TimeSpan TotalTimePlayed { get; }

        DateTime LastModifiedTimestamp { get; }
    }

    /// <summary>
    /// Success is the only positive value and every failure is negative, so a sign check separates
    /// them.
    /// </summary>
    public enum SavedGameRequestStatus {
        Success = 1,
        TimeoutError = -1,
        InternalError = -2,
        AuthenticationError = -3,
        BadInputError = -4,
    };

    /// <summary>
    /// Two positive values are non-error outcomes, so closing the UI is not a failure; the timeout
    /// and internal error codes are swapped relative to SavedGameRequestStatus.
    /// </summary>
    public enum SelectUIStatus {
        SavedGameSelected = 1,

        UserClosedUI = 2,

        InternalError = -1,

        TimeoutError = -2,

        AuthenticationError = -3,

        BadInputError = -4,
    }
}

namespace GooglePlayGames.Native {
    #region usings

    using GooglePlayGames.BasicApi;
    using GooglePlayGames.BasicApi.SavedGame;
    using System;

    #endregion

    /// <summary>
    /// Reads and writes byte data addressed by an integer slot, answering through the listener
    /// passed to each call.
    /// </summary>
    internal interface AppStateClient {
        void LoadState(int slot, OnStateLoadedListener listener);
        void UpdateState(int slot, byte[] data,
                                    OnStateLoadedListener listener);
    }
}
