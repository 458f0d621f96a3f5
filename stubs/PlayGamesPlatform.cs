// Stand-in for Google Play Games (GooglePlayGames.PlayGamesPlatform), a sign-in service that is not
// here: it keeps each achievement's progress and answers at once.
using System;
using System.Collections.Generic;

namespace GooglePlayGames {
    public class PlayGamesPlatform {
        public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();
        public readonly Dictionary<string, double> progress = new Dictionary<string, double>();

        /// <summary>
        /// An empty id answers false; any other id keeps its progress and answers true.
        /// </summary>
        public void ReportProgress(string achievementID, double progress, Action<bool> callback) {
            bool success = !string.IsNullOrEmpty(achievementID);
            if (success) {
                this.progress[achievementID] = progress;
            }
            callback(success);
        }
    }
}
