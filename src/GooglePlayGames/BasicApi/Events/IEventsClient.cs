#pragma warning disable 1591

using System;
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Retrieve and progress events.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Events are a way to track user actions in your game and report those
    /// to Play Games using simple counters.
    /// Events are not meant to track running state, such as the number of
    /// enemy units currently in the level. Instead, they are meant to track
    /// cumulative state, such as number of levels passed so far, or number
    /// of bosses fought. This is a cumulative metric that only increases
    /// over time. Tracking of these events is important not just at the end
    /// of the game level, but across multiple gaming sessions. Events are a
    /// simple way to track these metrics and use them to unlock achievements.
    /// </para>
    /// <para>
    /// See https://developers.google.com/games/services/analytics/events for
    /// more information.
    /// </para>
    /// </remarks>
    public interface IEventsClient
    {
        /// <summary>
        /// Fetch all events.
        /// </summary>
        /// <param name="source">Source.</param>
        /// <param name="callback">Callback to invoke on completion.</param>
        void FetchAllEvents(DataSource source,
            Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Loads a specific event by event id.
        /// </summary>
        /// <param name="source">Data source.</param>
        /// <param name="eventId">Identifier for the event.</param>
        /// <param name="callback">Callback to invoke on completion.</param>
        void FetchEvent(DataSource source, string eventId,
            Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Increments the steps for an incremental event.
        /// </summary>
        /// <param name="eventId">Event identifier.</param>
        /// <param name="stepsToIncrement">Number of steps to increment.</param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
