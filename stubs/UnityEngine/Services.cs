// Stand-ins for the online services, which are not rebuilt: Unity's Social API, Unity Ads and the
// Play Games plugin's PlayGamesPlatform. Nothing is reported, shown or bought for real: each call
// is logged and recorded, readable by tests, and answers as the service would on success.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Reports.progress.Add((achievementID, progress));
            Debug.Log("Social.ReportProgress " + achievementID + " " + progress);
            callback(true);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Reports.scores.Add((board, score));
            Debug.Log("Social.ReportScore " + board + " " + score);
            callback(true);
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    /// <summary>What was reported through Social and PlayGamesPlatform.</summary>
    public static class Reports
    {
        public static readonly List<(string id, double progress)> progress = new List<(string, double)>();
        public static readonly List<(string board, long score)> scores = new List<(string, long)>();
        public static readonly List<(string id, int steps)> increments = new List<(string, int)>();

        internal static void Clear()
        {
            progress.Clear();
            scores.Clear();
            increments.Clear();
            Advertisements.Advertisement.shown.Clear();
            Application.openedUrls.Clear();
        }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        /// <summary>The placements shown; "video" is the default one.</summary>
        public static readonly List<string> shown = new List<string>();

        public static void Initialize(string gameId) => Debug.Log("Advertisement.Initialize " + gameId);

        public static void Show() => Show("video", null);

        // A shown video answers Finished.
        public static void Show(string placementId, ShowOptions showOptions)
        {
            shown.Add(placementId);
            Debug.Log("Advertisement.Show " + placementId);
            showOptions?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
        {
            UnityEngine.SocialPlatforms.Reports.increments.Add((achievementID, steps));
            UnityEngine.Debug.Log("PlayGamesPlatform.IncrementAchievement " + achievementID + " " + steps);
            callback(true);
        }
    }
}
