using System;

namespace GooglePlayGames
{
    /// <summary>
    /// Reports the progress of an achievement.
    /// </summary>
    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
