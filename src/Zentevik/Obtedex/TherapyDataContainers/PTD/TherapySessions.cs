/*
 * Keeps a download's sessions in a list and returns that list's enumerator from both the generic
 * and the non-generic GetEnumerator, so foreach and LINQ see the sessions in insertion order.
 */
using System.Collections;
using System.Collections.Generic;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD
{
    /// <summary>
    /// The therapy sessions of one download, in the order they were added.
    /// </summary>
    public class TherapySessions : IEnumerable<TherapySession>
    {
        private InteractionTypes interactionType;
        private List<TherapySession> sessions;

        public TherapySessions(InteractionTypes interactionType)
        {
            this.interactionType = interactionType;
            this.sessions = new List<TherapySession>();
        }

        /// <summary>
        /// No check is made here: null or repeated sessions are kept as given.
        /// </summary>
        public void Add(TherapySession session)
        {
            sessions.Add(session);
        }

        public IEnumerator<TherapySession> GetEnumerator()
        {
            return sessions.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return sessions.GetEnumerator();
        }
    }
}
