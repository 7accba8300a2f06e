/*
 * Play Games events: fetch all events or one by id from cache or network, with a ResponseStatus
 * passed to the callback, or increment one.
 */
using System;
using System.Collections.Generic;
using GooglePlayGames.Native.PInvoke;

namespace GooglePlayGames.BasicApi.Events
{
    public enum EventVisibility
    {
        /** <summary>A hidden event will not be shown in any UI shown by Google Play Games.</summary> */
        Hidden = 1,

        /** <summary>A revealed event will be shown to users.</summary> */
        Revealed = 2,
    }

    public interface IEventsClient
    {
        void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback);
        void FetchEvent(DataSource source, string eventId, Action<ResponseStatus, IEvent> callback);
        /// <summary>
        /// Steps are unsigned, so an event can only be raised.
        /// </summary>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
