namespace GooglePlayGames
{
    using System;

    /// <summary>
    /// A callback delegate used as a return type for updating the progress of an Achievement.
    /// </summary>
    /// <param name="id">The id of the Achievement to be updated.</param>
    /// <param name="progress">The progress to be updated on the Achievement, should be a
    /// value between 0.0 and 1.0.</param>
    /// <param name="callback">The Action to invoke after the Achievement has been updated.</param>
    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
