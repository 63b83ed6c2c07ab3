/*
 * Declares a delegate type for reporting numeric progress against an id, with a bool completion
 * callback.
 */
namespace GooglePlayGames {
    #region usings

    using GooglePlayGames.BasicApi;
    using System;

    #endregion

    internal delegate void ReportProgress(string id,
                                          double progress,
                                          Action<bool> callback);
}
