using System;
using System.Collections.Generic;

namespace Zentevik.Obtedex.TherapyDataContainers.PSTD
{
    /// <summary>
    /// A patient's summarized therapy: days keyed by SummarizedDay.Day and sessions keyed by
    /// SessionInfo.StartTime. Both lists start empty.
    /// </summary>
    [Serializable]
    public class PatientSummarizedTherapyData
    {
        public PatientSummarizedTherapyData()
        {
            SummarizedDays = new SortedList<DateTime, SummarizedDay>();
            SummarizedSessions = new SortedList<DateTime, SummarizedSession>();
        }

        public SortedList<DateTime, SummarizedDay> SummarizedDays { get; set; }

        public SortedList<DateTime, SummarizedSession> SummarizedSessions { get; set; }
    }
}
