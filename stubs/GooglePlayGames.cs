// Stand-in for Google Play Games (GooglePlayGames, GooglePlayGames.BasicApi): achievement steps
// are added to the local Social platform's store.
using System;
using UnityEngine;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
        {
            Social.Progress[achievementID] = (Social.Progress.TryGetValue(achievementID, out var done) ? done : 0) + steps;
            callback(true);
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    /// <summary>Only here so that the namespace exists; the scripts use nothing of it.</summary>
    public static class NamespaceMarker { }
}
