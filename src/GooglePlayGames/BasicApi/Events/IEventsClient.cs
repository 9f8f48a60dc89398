namespace GooglePlayGames.BasicApi.Events
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Interface containing the API for interacting with Events.
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Fetchs all events the currently authenticated user has access to.
        /// </summary>
        /// <param name='source'>The data we're able to retrieve from.</param>
        /// <param name='callback'>The callback to invoke when all events are retrieved.</param>
        void FetchAllEvents(
            DataSource source,
            Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Fetchs an individual event.
        /// </summary>
        /// <param name='source'>The data we're able to retrieve from.</param>
        /// <param name='eventId'>Identifiier of the event to retrieve.</param>
        /// <param name='callback'>The callback to invoke when the event is retrieved.</param>
        void FetchEvent(
            DataSource source,
            string eventId,
            Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Increments an event by the given number of steps. Increments that take the
        /// event count above its target value will move to the next milestone level.
        /// Increment values must be positive values.
        /// </summary>
        /// <param name='eventId'>Identifiier of the event to retrieve.</param>
        /// <param name="stepsToIncrement">Number of steps to increase by.</param>
        void IncrementEvent(
            string eventId,
            uint stepsToIncrement);
    }
}
