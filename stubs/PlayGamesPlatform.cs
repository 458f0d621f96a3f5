// Stand-in for Google Play Games (GooglePlayGames.PlayGamesPlatform), a sign-in service that is not
// here: it keeps each achievement's progress and steps and answers at once.
using System;
using System.Collections.Generic;

namespace GooglePlayGames {
    public class PlayGamesPlatform {
        public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();
        public readonly Dictionary<string, double> progress = new Dictionary<string, double>();
        public readonly Dictionary<string, int> steps = new Dictionary<string, int>();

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

        /// <summary>
        /// An empty id answers false; any other id adds the steps to its count and answers true.
        /// </summary>
        public void IncrementAchievement(string achievementID, int steps, Action<bool> callback) {
            bool success = !string.IsNullOrEmpty(achievementID);
            if (success) {
                int done;
                this.steps.TryGetValue(achievementID, out done);
                this.steps[achievementID] = done + steps;
            }
            callback(success);
        }
    }
}
