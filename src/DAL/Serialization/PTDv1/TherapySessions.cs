/*
 * Keeps the therapy sessions parsed for one interaction type in insertion order and renders them
 * for trace output. Add appends, while RemoveAt and the indexer work by position. Sessions hands
 * out the same list object, so changes made through it show up everywhere. ToXml writes a
 * TherapySessions element with a Count attribute and then appends each session's own XML in list
 * order.
 */
using System;
using System.Collections.Generic;

using Encore.DataContainers;


namespace Encore.DAL.Serialization.PTDv1
{
    /// <summary>
    /// This class contains all of the therapy sessions for a specific interaction type.
    /// 
    /// </summary>
    [Serializable]
    public sealed class TherapySessions : IEnumerable<TherapySession>, IXmlDebug
    {
        /// <summary>
        /// Entries are not checked for null on the way in, and ToXml expects every entry to produce
        /// its own node.
        /// </summary>
        private IList<TherapySession> sessions;

        private InteractionTypes interactionType;

        internal TherapySessions(InteractionTypes iType)
        {
            this.sessions = new List<TherapySession>();
            this.interactionType = iType;
        }

        public bool Add(TherapySession session)
        {
            // Duplicates and null are both accepted, so the result is true in every case.
            this.sessions.Add(session);
            return true;
        }

        internal InteractionTypes InteractionType
        {
            get { return this.interactionType; }
        }

        public int Count
        {
            get { return this.sessions.Count; }
        }

        public void RemoveAt(int i)
        {
            // Unlike the indexer, an out-of-range position is not filtered here, and the list
            // throws ArgumentOutOfRangeException.
            this.sessions.RemoveAt(i);
        }

        public TherapySession this[int index]
        {
            get
            {
                TherapySession rv = null;
                // With Count 3, index 3 or -1 yields null rather than an exception. On an empty
                // list the test fails for every index.
                if (this.sessions.Count > 0 && index >= 0 && index <= this.sessions.Count - 1)
                {
                    rv = this.sessions[index];
                }
                return rv;
            }

            set
            {
                // An out-of-range write is dropped silently, so the indexer cannot grow the list;
                // use Add for that.
                if (this.sessions.Count > 0 && index >= 0 && index <= this.sessions.Count - 1)
                {
                    this.sessions[index] = value;
                }
            }
        }

        public IList<TherapySession> Sessions
        {
            get { return this.sessions; }
        }

        #region IXmlDebug Members

        public System.Xml.XmlNode ToXml(System.Xml.XmlDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document", "document missing");
            }

            System.Xml.XmlElement traceElement = document.CreateElement("TherapySessions");
            System.Xml.XmlAttribute sessionCountAttribute = document.CreateAttribute("Count");
            sessionCountAttribute.Value = this.sessions.Count.ToString();
            traceElement.SetAttributeNode(sessionCountAttribute);


            foreach (TherapySession session in this.sessions)
            {
                System.Xml.XmlNode sessionNode = session.ToXml(document);
                traceElement.AppendChild(sessionNode);
            }

            return traceElement;
        }

        #endregion

        #region IEnumerable<TherapySession> Members

        public IEnumerator<TherapySession> GetEnumerator()
        {
            return this.sessions.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.sessions.GetEnumerator();
        }

        #endregion

    }
}
