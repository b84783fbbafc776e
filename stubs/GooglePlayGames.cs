// Stand-in for Google Play Games, written from its calls in src/: no player is signed in here,
// so each call prints what was asked and every callback answers false.
using System;
using UnityEngine;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();
        public PlayGamesEvents Events { get; } = new PlayGamesEvents();

        public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
        {
            Motor.Pedido("PlayGamesPlatform.IncrementAchievement", achievementID, steps);
            callback(false);
        }

        public void ShowLeaderboardUI(string leaderboardId) => Motor.Pedido("PlayGamesPlatform.ShowLeaderboardUI", leaderboardId);
    }

    public class PlayGamesEvents
    {
        public void IncrementEvent(string eventId, uint stepsToIncrement) => Motor.Pedido("PlayGamesPlatform.Events.IncrementEvent", eventId, stepsToIncrement);
    }
}
