/*
 * Converts patient summarized therapy data stored in the version 1 layout into the unversioned
 * PSTD container types, for a whole record, a single day or a single session. The public
 * RemoveVersioning overloads check for null, call the private Dversion helpers, and turn each
 * helper's bool result, or any exception it throws, into an EncoreSerializationStatus. Days and
 * sessions are rebuilt field by field. Times come from the v1 time structures or from second
 * counts, and enum values come from casting stored bytes or ints. Parallel data and map arrays
 * become dictionaries keyed by the mapped enum. The helpers share no state and each builds new
 * output objects, so a false result or exception in any nested step makes the public call report
 * failure with a null output.
 */
using System;
using System.Collections.Generic;
using Zentevik.Obtedex.TherapyDataContainers;
using Zentevik.Obtedex.TherapyDataContainers.PSTD;
using Zentevik.Obtedex.TherapyDataContainers.PTD;
using Zentevik.Obtedex.TherapyDataContainers.Base;
using Encore.DAL.Serialization.Types;

namespace Encore.DAL.Serialization.PSTDv1
{
    /// <summary>
    /// Instances only report the version number and data type; every conversion method is static
    /// and needs no instance.
    /// </summary>
    internal class DVersionPSTDasV1 : IVersionEncoreTypes
    {
        #region IVersionedType Members
		/// <summary>
		/// Versioned type is v01
		/// </summary>
		public int Version
		{
			get { return 1; }
		}
		/// <summary>
		/// Data type is PSTD
		/// </summary>
		public StoredTherapyDataTypes Type
		{
			get { return StoredTherapyDataTypes.PatientSummarizedTherapyData; }
		}
		#endregion

		#region IVersionEncoreTypes Members
		/// <summary>
		/// Convert the v1 PSTD Summarized session into the base PSTD Summarized Session
		/// </summary>
		/// <param name="pstdV1SummarizedSession"></param>
		/// <param name="dVersioned"></param>
		/// <returns></returns>
		public static EncoreSerializationStatus RemoveVersioning(SummarizedSession pstdV1SummarizedSession, out Zentevik.Obtedex.TherapyDataContainers.PSTD.SummarizedSession dVersioned)
		{
			// Null input gives Failure_BadInputData. A false result or any exception from the
			// conversion gives Failure_Versioning, and in both failure cases dVersioned stays
			// null.
			EncoreSerializationStatus ret = EncoreSerializationStatus.Unknown;
			dVersioned = null;
			if (pstdV1SummarizedSession != null)
			{
				// The catch turns exceptions thrown by the helpers into Failure_Versioning instead
				// of letting them reach the caller. For example, indexing a data array that is
				// shorter than its map throws, and so does reading a session info whose nested
				// object is null.
				try
				{
					Zentevik.Obtedex.TherapyDataContainers.PSTD.SummarizedSession notVersionedSummarizedSession = null;
					if (DversionTheSummarizedSession(pstdV1SummarizedSession, out notVersionedSummarizedSession))
					{
						dVersioned = notVersionedSummarizedSession;
						ret = EncoreSerializationStatus.Success;
					}
					else
					{
						ret = EncoreSerializationStatus.Failure_Versioning;
					}
				}
				catch (Exception)
				{
					ret = EncoreSerializationStatus.Failure_Versioning;
				}
			}
			else
			{
				ret = EncoreSerializationStatus.Failure_BadInputData;
			}
			return ret;
		}
		/// <summary>
		/// Convert the v1 PSTD Summarized Day to a PSTD
		/// </summary>
		/// <param name="pstdV1SummarizedDay"></param>
		/// <param name="dVersioned"></param>
		/// <returns></returns>
		public static EncoreSerializationStatus RemoveVersioning(SummarizedDay pstdV1SummarizedDay, out Zentevik.Obtedex.TherapyDataContainers.PSTD.SummarizedDay dVersioned)
		{
			// Follows the same status rules as the session overload: null input is bad input data,
			// and a false result or an exception is a versioning failure with a null output.
			EncoreSerializationStatus ret = EncoreSerializationStatus.Unknown;
			dVersioned = null;
			if (pstdV1SummarizedDay != null)
			{
				try
				{
					Zentevik.Obtedex.TherapyDataContainers.PSTD.SummarizedDay notVersionedSummarizedDay = null;
					if (DversionTheSummarizedDay(pstdV1SummarizedDay, out notVersionedSummarizedDay))
					{
						dVersioned = notVersionedSummarizedDay;
						ret = EncoreSerializationStatus.Success;
					}
					else
					{
						ret = EncoreSerializationStatus.Failure_Versioning;
					}
				}
				catch (Exception)
				{
					ret = EncoreSerializationStatus.Failure_Versioning;
				}
			}
			else
			{
				ret = EncoreSerializationStatus.Failure_BadInputData;
			}
			return ret;
		}
		/// <summary>
		/// Convert the PSTD v1 structure into the PSTD structure
		/// </summary>
		/// <param name="pstdV1">PSTD to convert</param>
		/// <param name="pstd">Output pstd if success, null if not</param>
		/// <returns>Success if successfully converted, failure_badinputdata if input is uninitialized, failure_versioning if could not unversion</returns>
		public static EncoreSerializationStatus RemoveVersioning(PatientSummarizedTherapyDataV1 pstdV1, out Zentevik.Obtedex.TherapyDataContainers.PSTD.PatientSummarizedTherapyData pstd)
		{
			// Unlike the single-day and single-session overloads, this one tolerates missing
			// parts. A null day list or session list is skipped, and the matching property keeps
			// whatever the new container gives it.
			EncoreSerializationStatus ret = EncoreSerializationStatus.Unknown;
			pstd = null;

			if (pstdV1 != null)
			{
				// The try also covers duplicate keys. SortedList.Add throws when two days share a
				// date or two sessions share a start time, and the catch reports that as
				// Failure_Versioning.
				try
				{
					//~ Create a new PSTD
					Zentevik.Obtedex.TherapyDataContainers.PSTD.PatientSummarizedTherapyData dVersioned = new Zentevik.Obtedex.TherapyDataContainers.PSTD.PatientSummarizedTherapyData();
					//~ unversion summarized days
					if (pstdV1.SummarizedDays != null)
					{
						SortedList<DateTime, Zentevik.Obtedex.TherapyDataContainers.PSTD.SummarizedDay> dVersionedDays;
						if (DversionSummarizedDays(pstdV1.SummarizedDays, out dVersionedDays))
						{
							dVersioned.SummarizedDays = dVersionedDays;
						}
						else
						{
							// Returning here leaves pstd null, so a caller never receives a record
							// with only its days converted.
							return EncoreSerializationStatus.Failure_Versioning;
						}
					}
					//~ unversion summarized sessions
					if (pstdV1.SummarizedSessions != null)
					{
                        SortedList<DateTime, Zentevik.Obtedex.TherapyDataContainers.PSTD.SummarizedSession> dVersionedSessions;
						if (DversionSummarizedSessions(pstdV1.SummarizedSessions, out dVersionedSessions))
						{
							dVersioned.SummarizedSessions = dVersionedSessions;
						}
						else
						{
							return EncoreSerializationStatus.Failure_Versioning;
						}
					}
					//~ Assign to the output variable
					pstd = dVersioned;
					ret = EncoreSerializationStatus.Success;
				}
				catch (Exception)
				{
					ret = EncoreSerializationStatus.Failure_Versioning;
				}
			}
			else
			{
				ret = EncoreSerializationStatus.Failure_BadInputData;
			}
			return ret;
		}
		#endregion

		#region Summarized Days
		/// <summary>
		/// Private method for converting the summarized days
		/// </summary>
		/// <param name="pstdV1SummarizedDays">v1 data to convert</param>
		/// <param name="dVersioned"> SortedList<DateTime, SummarizedDay> </param>
		/// <returns></returns>
		private static bool DversionSummarizedDays(List<SummarizedDay> pstdV1SummarizedDays, out SortedList<DateTime, Zentevik.Obtedex.TherapyDataContainers.PSTD.SummarizedDay> dVersioned)
		{
			// Null days inside the list are skipped silently, while a day that fails to convert
			// aborts the whole list with false and a null output.
			bool Success = false;
			dVersioned = null;
			if (pstdV1SummarizedDays != null)
			{
				SortedList<DateTime, Zentevik.Obtedex.TherapyDataContainers.PSTD.SummarizedDay> dVersionedSummarizedDays = new SortedList<DateTime, Zentevik.Obtedex.TherapyDataContainers.PSTD.SummarizedDay>();
				foreach (SummarizedDay pstdV1SummarizedDay in pstdV1SummarizedDays)
				{
					if (pstdV1SummarizedDay != null)
					{
						Zentevik.Obtedex.TherapyDataContainers.PSTD.SummarizedDay dVersionedSummarizedDay = null;
						if (DversionTheSummarizedDay(pstdV1SummarizedDay, out dVersionedSummarizedDay) == false)
						{
							return false;
						}
						else
						{
							// Days are keyed by the converted Day date, so the output is ordered
							// by date whatever the input order. A second day with the same date
							// makes Add throw.
							dVersionedSummarizedDays.Add(dVersionedSummarizedDay.Day, dVersionedSummarizedDay);
						}
					}
				}
				dVersioned = dVersionedSummarizedDays;
				Success = true;
			}
			return Success;
		}
		/// <summary>
		/// Private method for converting the histograms on a day
		/// </summary>
		/// <param name="histogramData"></param>
		/// <param name="histogramCounterMap"></param>
		/// <param name="histogram"></param>
		/// <returns></returns>
		private static bool DversionDayHistogram(HistogramCounterAtPressureData[][][] histogramData, byte[] histogramCounterMap, Dictionary<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtMeasuredValue, SortedList<int, List<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData>>> histogram)
		{
			// Walks the map and the data in parallel: map entry i names the histogram type and
			// histogramData[i] holds its rows. The map drives the loop, so the data must have at
			// least as many entries as the map or indexing throws, and extra data entries are
			// ignored. Success never becomes false, so problems surface only as exceptions.
			bool Success = true;
			for (int i = 0; i < histogramCounterMap.Length; i++)
			{
				// The byte is cast straight to the enum, and C# does not check that the value is a
				// defined member, so unknown codes pass through as numeric enum values.
				Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtMeasuredValue pressHist = (Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtMeasuredValue)histogramCounterMap[i];
				int rowsCount = histogramData[i].Length;
				SortedList<int, List<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData>> dVal = new SortedList<int, List<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData>>();
				// key is declared outside the row loop so that, after the inner foreach, it still
				// holds the pressure of the row's last element.
				int key = 0;
				for (int j = 0; j < rowsCount; j++)
				{
					List<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData> nDVal = new List<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData>();
					foreach (HistogramCounterAtPressureData pstd1HistDataRow in histogramData[i][j])
					{
						key = (int)pstd1HistDataRow.Pressure;
						Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData tmp = new Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData(pstd1HistDataRow.Pressure);
						tmp.CpapCounterAtPressure = pstd1HistDataRow.CpapCounterAtPressure;
						tmp.EpapCounterAtPressure = pstd1HistDataRow.EpapCounterAtPressure;
						tmp.IpapCounterAtPressure = pstd1HistDataRow.IpapCounterAtPressure;
					    // Both enums are converted through their integer values, so the result
					    // depends only on the stored code and not on any member names.
					    tmp.DeviceDataSource = (DeviceDataSource)(int)pstd1HistDataRow.DeviceDataSourceType;
					    tmp.TherapyMode = (TherapyModes)(int)pstd1HistDataRow.TherapyMode;
						nDVal.Add(tmp);
					}
					// Each row is stored under the pressure of its last element, and a later row with
					// the same last pressure replaces an earlier one rather than throwing. An empty
					// row has no pressure and no counts, so it is skipped, as the writer does.
					if (nDVal.Count > 0)
					{
						dVal[key] = nDVal;
					}
				}
				// Indexer assignment means a histogram type listed twice in the map keeps only the
				// later rows instead of throwing.
				histogram[pressHist] = dVal;
			}
			return Success;
		}
		/// <summary>
		/// Private method for converting the summarized day
		/// </summary>
		/// <param name="versionedSummarizedDay">v1 data</param>
		/// <param name="DversionedSummarizedDay">v2+ data</param>
		/// <returns></returns>
		private static bool DversionTheSummarizedDay(SummarizedDay versionedSummarizedDay, out Zentevik.Obtedex.TherapyDataContainers.PSTD.SummarizedDay DversionedSummarizedDay)
		{
			// Every early return gives back Success while it is still false, so any missing or
			// unconvertible part makes the whole day fail with a null output. A day needs its
			// intersecting sessions, time-duration data, events, statistics, settings and pressure
			// histogram to all be present.
			bool Success = false;
			DversionedSummarizedDay = null;
			if (versionedSummarizedDay != null)
			{
				//~ Create a SummarizedDay data structure
                Zentevik.Obtedex.TherapyDataContainers.PSTD.SummarizedDay dSummarizedDay = new Zentevik.Obtedex.TherapyDataContainers.PSTD.SummarizedDay(Encore.Utilities.Conversions.CtimeStructureToDateTime(versionedSummarizedDay.Day), TimeSpan.FromSeconds(versionedSummarizedDay.SleepZoneOffset), versionedSummarizedDay.TimeZoneOffset);
				// Suspect is true only when the stored duplicate code equals DuplicateDayDetected;
				// any other code, known or not, leaves the day unflagged.
				dSummarizedDay.Suspect = versionedSummarizedDay.DuplicateType == (int)Zentevik.Obtedex.TherapyDataContainers.PSTD.DuplicateDayType.DuplicateDayDetected;
				dSummarizedDay.BlowerTimeDuration = versionedSummarizedDay.BlowerTimeDuration;
                dSummarizedDay.ConnectTimeDuration = versionedSummarizedDay.ConnectTimeDuration;
				dSummarizedDay.LastOfDayDeviceDataSource = (DeviceDataSource)(int)versionedSummarizedDay.LastOfDayDeviceDataSource;
				dSummarizedDay.LastOfDayTherapyMode = (TherapyModes)(int)versionedSummarizedDay.LastOfDayTherapyMode;
				//~ Unversion session info
				{
					if (versionedSummarizedDay.IntersectingSessions != null)
					{
						SortedList<DateTime, Zentevik.Obtedex.TherapyDataContainers.PSTD.DaySessionInfo> dVersionedSessions;
						// Each intersecting session becomes a keyed entry, and one failing or null
						// entry fails this day.
						if (DversionIntersectingSessions(versionedSummarizedDay.IntersectingSessions, out dVersionedSessions))
						{
							dSummarizedDay.IntersectingSessions = dVersionedSessions;
						}
						else
						{
							return Success;
						}
					}
					else
					{
						return Success;
					}
				}
				//~ Unversion AbsoluteTimeData
				{
					// AbsoluteTimeDurationData is read as two fixed rows: row 0 becomes
					// ConnectTimePOU and row 1 becomes BlowerTimePOU. An array with fewer than two
					// rows throws, which the public RemoveVersioning catch reports as a versioning
					// failure.
					if (versionedSummarizedDay.AbsoluteTimeDurationData != null)
					{
						List<Zentevik.Obtedex.TherapyDataContainers.PSTD.AbsoluteTimeDuration> dVal = new List<Zentevik.Obtedex.TherapyDataContainers.PSTD.AbsoluteTimeDuration>();
						{
							foreach (AbsoluteTimeDuration tmp in versionedSummarizedDay.AbsoluteTimeDurationData[0])
							{
								Zentevik.Obtedex.TherapyDataContainers.PSTD.AbsoluteTimeDuration connectTimeDurationData = new Zentevik.Obtedex.TherapyDataContainers.PSTD.AbsoluteTimeDuration();
								connectTimeDurationData.AbsoluteDateTime = Encore.Utilities.Conversions.CtimeStructureToDateTime(tmp.AbsoluteDateTime);
								// Durations are stored in seconds, so a stored 90 becomes a
								// TimeSpan of one and a half minutes.
								connectTimeDurationData.Duration = TimeSpan.FromSeconds(tmp.Duration);
								dVal.Add(connectTimeDurationData);
							}
							dSummarizedDay.ConnectTimePOU = dVal;
						}
						{
							List<Zentevik.Obtedex.TherapyDataContainers.PSTD.AbsoluteTimeDuration> nVal = new List<Zentevik.Obtedex.TherapyDataContainers.PSTD.AbsoluteTimeDuration>();
							foreach (AbsoluteTimeDuration tmp in versionedSummarizedDay.AbsoluteTimeDurationData[1])
							{
								Zentevik.Obtedex.TherapyDataContainers.PSTD.AbsoluteTimeDuration blowerTimeDurationData = new Zentevik.Obtedex.TherapyDataContainers.PSTD.AbsoluteTimeDuration();
								blowerTimeDurationData.AbsoluteDateTime = Encore.Utilities.Conversions.CtimeStructureToDateTime(tmp.AbsoluteDateTime);
								blowerTimeDurationData.Duration = TimeSpan.FromSeconds(tmp.Duration);
								nVal.Add(blowerTimeDurationData);
							}
							dSummarizedDay.BlowerTimePOU = nVal;
						}
					
						//~ Unversion Day Events
						{
							// Both the presence map and the event data must be present; if either
							// is null the day fails rather than getting an empty event set.
							if (versionedSummarizedDay.DayEventPresenceMap != null &&
								versionedSummarizedDay.DayEventData != null)
							{
								Dictionary<Zentevik.Obtedex.TherapyDataContainers.PSTD.SessionEvents, List<Zentevik.Obtedex.TherapyDataContainers.PSTD.RelativeTimeData>> dDayEvents = new Dictionary<Zentevik.Obtedex.TherapyDataContainers.PSTD.SessionEvents, List<Zentevik.Obtedex.TherapyDataContainers.PSTD.RelativeTimeData>>();
								if (DversionDayEvents(versionedSummarizedDay.DayEventData, versionedSummarizedDay.DayEventPresenceMap, dDayEvents))
								{
									dSummarizedDay.DayEvents = dDayEvents;
								}
								else
								{
									return Success;
								}
							}
							else
							{
								return Success;
							}
						}
						//~ unversion Day statistics
						{
							if (versionedSummarizedDay.DayStatisticsData != null &&
								versionedSummarizedDay.DayStatisticsMap != null)
							{
								Dictionary<Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics, float> dDayStatistics = new Dictionary<Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics, float>();
								// Every statistic is first set to -1 so that ones absent from the
								// v1 map still have an entry. For example, with map {3, 7} and
								// data {5.5, 2.0}, the helper overwrites members 3 and 7 and all
								// others stay -1.
								foreach (Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics stat in Enum.GetValues(typeof(Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics)))
								{
									dDayStatistics.Add(stat, -1f);
								}
								if (DversionSessionStatistics(versionedSummarizedDay.DayStatisticsData, versionedSummarizedDay.DayStatisticsMap, dDayStatistics))
								{
									dSummarizedDay.DayStatistics = dDayStatistics;
								}
								else
								{
									return Success;
								}
							}
							else
							{
								return Success;
							}
						}
						//~ unversion Day settings
						{
							if (versionedSummarizedDay.DaySettingsData != null &&
								versionedSummarizedDay.DaySettingsMap != null)
							{
								Dictionary<Zentevik.Obtedex.TherapyDataContainers.PSTD.Settings, float> dDaySettings = new Dictionary<Zentevik.Obtedex.TherapyDataContainers.PSTD.Settings, float>();
								// Settings get the same -1 default for every member not listed in
								// the v1 map.
								foreach (Zentevik.Obtedex.TherapyDataContainers.PSTD.Settings setting in Enum.GetValues(typeof(Zentevik.Obtedex.TherapyDataContainers.PSTD.Settings)))
								{
									dDaySettings.Add(setting, -1f);
								}
								if (DversionSessionSettings(versionedSummarizedDay.DaySettingsData, versionedSummarizedDay.DaySettingsMap, dDaySettings))
								{
									dSummarizedDay.DaySettings = dDaySettings;
								}
								else
								{
									return Success;
								}
							}
							else
							{
								return Success;
							}
						}
						//~ unversion events at pressure histogram
						{
							// Day histogram rows are arrays of arrays, so each pressure key maps
							// to a list of counters rather than the single counter used for
							// sessions.
							if (versionedSummarizedDay.EventsAtPressureHistogramData != null &&
								versionedSummarizedDay.EventsAtPressureHistogramMap != null)
							{
								Dictionary<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtMeasuredValue, SortedList<int, List<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData>>> dEventsAtPressure = new Dictionary<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtMeasuredValue, SortedList<int, List<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData>>>();
								if (DversionDayHistogram(versionedSummarizedDay.EventsAtPressureHistogramData, versionedSummarizedDay.EventsAtPressureHistogramMap, dEventsAtPressure))
								{
									dSummarizedDay.DayHistograms = dEventsAtPressure;
								}
								else
								{
									return Success;
								}
							}
							else
							{
								return Success;
							}
						}
						//~ put in an empty Events At Oximetry Level Histogram
						{
							// v1 stores no oximetry histogram, so the day gets an empty dictionary
							// here instead of null.
							dSummarizedDay.EventsAtOximetryLevelHistogram = new Dictionary<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtMeasuredValue, SortedList<int, List<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCountersAtOxygenSaturationData>>>();
						}
						//~ Return the newly converted day	
						DversionedSummarizedDay = dSummarizedDay;
						Success = true;
					}
					else
					{
						// A null AbsoluteTimeDurationData also fails the day, even though its
						// intersecting sessions were already converted.
						return Success;
					}
				}
			}
			else
			{
				return Success;
			}
			return Success;
		}
		/// <summary>
		/// Convert a sessions events
		/// </summary>
		/// <param name="sessionDayData">v1 data</param>
		/// <param name="eventPresenceMap">v1 events presence map</param>
		/// <param name="events">v2+ events</param>
		/// <returns></returns>
		private static bool DversionDayEvents(RelativeTimeData[][] sessionDayData, byte[] eventPresenceMap, Dictionary<Zentevik.Obtedex.TherapyDataContainers.PSTD.SessionEvents, List<Zentevik.Obtedex.TherapyDataContainers.PSTD.RelativeTimeData>> events)
		{
			// Pairs the presence map with the data rows by index: map byte j, cast to
			// SessionEvents, names the event type, and sessionDayData[j] holds that type's
			// occurrences. events.Add throws if the map lists the same type twice, and a data
			// array shorter than the map throws on indexing. Both exceptions reach the public
			// catch, and the method itself never returns false.
			bool Success = true;
			for (int j = 0; j < eventPresenceMap.Length; j++)
			{
				Zentevik.Obtedex.TherapyDataContainers.PSTD.SessionEvents curEvent = (Zentevik.Obtedex.TherapyDataContainers.PSTD.SessionEvents)eventPresenceMap[j];
				int numberOfEvents = sessionDayData[j].Length;
				List<Zentevik.Obtedex.TherapyDataContainers.PSTD.RelativeTimeData> dEvents = new List<Zentevik.Obtedex.TherapyDataContainers.PSTD.RelativeTimeData>();
				for (int i = 0; i < numberOfEvents; i++)
				{
					RelativeTimeData pstdRtData = sessionDayData[j][i];
					// Relative time and duration are second counts turned into TimeSpans. Value is
					// copied as is, and the logged location goes through
					// SerializationConversions.ConvertEventLocationWithinSession.
					Zentevik.Obtedex.TherapyDataContainers.PSTD.RelativeTimeData rtData = new Zentevik.Obtedex.TherapyDataContainers.PSTD.RelativeTimeData(TimeSpan.FromSeconds(pstdRtData.RelativeTime), TimeSpan.FromSeconds(pstdRtData.Duration), pstdRtData.Value, SerializationConversions.ConvertEventLocationWithinSession(pstdRtData.LocationLogged));
					dEvents.Add(rtData);
				}
				events.Add(curEvent, dEvents);
			}
			return Success;
		}
		/// <summary>
		/// Convert a list of v1 day session infos into v2+ day session infos
		/// </summary>
        /// <param name="versioned">Day Session info to convert</param>
        /// <param name="nonVersioned">sorted list of start time, day session info</param>
		/// <returns>true if successful, false if versioned is null or a day session info could not be converted</returns>
		private static bool DversionIntersectingSessions(DaySessionInfo[] versioned, out SortedList<DateTime, Zentevik.Obtedex.TherapyDataContainers.PSTD.DaySessionInfo> nonVersioned)
		{
			// A single unconvertible info fails the whole list. Null entries are not skipped here
			// as they are for days, because DversionDaySessionInfo returns false for them.
			bool Success = false;
			nonVersioned = null;
			if (versioned != null)
			{
				SortedList<DateTime, Zentevik.Obtedex.TherapyDataContainers.PSTD.DaySessionInfo> intersectingSessions = new SortedList<DateTime,Zentevik.Obtedex.TherapyDataContainers.PSTD.DaySessionInfo>();
				foreach (DaySessionInfo info in versioned)
				{
					Zentevik.Obtedex.TherapyDataContainers.PSTD.DaySessionInfo nV;
					if(!DversionDaySessionInfo(info, out nV))
					{
						return false; // not succeeded
					}
					// Entries are keyed by DayRelativeStartTime, so two infos with the same start
					// make SortedList.Add throw.
					intersectingSessions.Add(nV.DayRelativeStartTime, nV);
				}
				Success = true;
				nonVersioned = intersectingSessions;
			}
			return Success;
		}
		#endregion

		#region Summarized Sessions
		/// <summary>
		/// Unlike the day list, a null session entry is not skipped: DversionTheSummarizedSession
		/// returns false for it and the whole list fails. Success starts true, so a null list
		/// returns true with a null output; the record-level caller only calls this method for a
		/// non-null list.
		/// </summary>
		private static bool DversionSummarizedSessions(List<SummarizedSession> versionedSummarizedSessions, out SortedList<DateTime, Zentevik.Obtedex.TherapyDataContainers.PSTD.SummarizedSession> DversionedSummarizedSessions)
		{
			bool Success = true;
			DversionedSummarizedSessions = null;
			if (versionedSummarizedSessions != null)
			{
				SortedList<DateTime, Zentevik.Obtedex.TherapyDataContainers.PSTD.SummarizedSession> sessions = new SortedList<DateTime, Zentevik.Obtedex.TherapyDataContainers.PSTD.SummarizedSession>();
				foreach (SummarizedSession pstdV1SummarizedSession in versionedSummarizedSessions)
				{
					Zentevik.Obtedex.TherapyDataContainers.PSTD.SummarizedSession dVersionedSummarizedSession = null;
					if (DversionTheSummarizedSession(pstdV1SummarizedSession, out dVersionedSummarizedSession) == false)
					{
                        return false;
					}
					else
					{
						// Sessions are keyed by their converted start time, which orders the
						// output chronologically. Two sessions with the same start make Add throw.
						sessions.Add(dVersionedSummarizedSession.Information.StartTime, dVersionedSummarizedSession);
					}
				}
				DversionedSummarizedSessions = sessions;
				Success = true;
			}
			return Success;
		}
		/// <summary>
		/// Private method for converting summarized session
		/// </summary>
		/// <param name="pstdv1SummarizedSession">v1 data</param>
		/// <param name="pstdSummarizedSession">v2+ data</param>
		/// <returns>true if successful, false if pstdv1SummarizedSession is null</returns>
		private static bool DversionTheSummarizedSession(SummarizedSession pstdv1SummarizedSession, out Zentevik.Obtedex.TherapyDataContainers.PSTD.SummarizedSession pstdSummarizedSession)
		{
			// The session info is converted first because the new SummarizedSession is constructed
			// from it. Statistics, settings, events, the pressure histogram and the periodic data
			// are then each required, and the first one missing or failing returns false with a
			// null output.
			bool Success = false;
			pstdSummarizedSession = null;
			if (pstdv1SummarizedSession != null)
			{
				//~ unversion session info
				Zentevik.Obtedex.TherapyDataContainers.PSTD.SessionInfo dVersionedSessionInformation;
				if (DversionSessionInfo(pstdv1SummarizedSession.Information, out dVersionedSessionInformation) == false)
				{
					return Success;
				}

				//~ create a non versioned summarized session with the session information and fill it up
				Zentevik.Obtedex.TherapyDataContainers.PSTD.SummarizedSession dSummarizedSession = new Zentevik.Obtedex.TherapyDataContainers.PSTD.SummarizedSession(dVersionedSessionInformation);
				//~ unversion Session statistics
				{
					if (pstdv1SummarizedSession.SessionStatisticsData != null &&
						pstdv1SummarizedSession.SessionStatisticsMap != null)
					{
						Dictionary<Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics, float> dSummarizedSessionStatistics = new Dictionary<Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics, float>();
						// As for days, every statistic starts at -1 and only those named in the
						// session map are overwritten.
						foreach (Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics stat in Enum.GetValues(typeof(Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics)))
						{
							dSummarizedSessionStatistics.Add(stat, -1f);
						}
						if (DversionSessionStatistics(pstdv1SummarizedSession.SessionStatisticsData, pstdv1SummarizedSession.SessionStatisticsMap, dSummarizedSessionStatistics))
						{
							dSummarizedSession.SessionStatistics = dSummarizedSessionStatistics;
						}
						else
						{
							return Success;
						}
					}
					else
					{
						return Success;
					}
				}
				//~ unversion session settings
				{
					if (pstdv1SummarizedSession.SessionSettingsData != null &&
						pstdv1SummarizedSession.SessionSettingsMap != null)
					{
						Dictionary<Zentevik.Obtedex.TherapyDataContainers.PSTD.Settings, float> dSummarizedSessionSettings = new Dictionary<Zentevik.Obtedex.TherapyDataContainers.PSTD.Settings, float>();
						foreach (Zentevik.Obtedex.TherapyDataContainers.PSTD.Settings setting in Enum.GetValues(typeof(Zentevik.Obtedex.TherapyDataContainers.PSTD.Settings)))
						{
							dSummarizedSessionSettings.Add(setting, -1f);
						}
						if (DversionSessionSettings(pstdv1SummarizedSession.SessionSettingsData, pstdv1SummarizedSession.SessionSettingsMap, dSummarizedSessionSettings))
						{
							dSummarizedSession.SessionSettings = dSummarizedSessionSettings;
						}
						else
						{
							return Success;
						}
					}
					else
					{
						return Success;
					}
				}
				//~ unversion session events
				{
					if (pstdv1SummarizedSession.SessionEventData != null &&
						pstdv1SummarizedSession.SessionEventTypeMap != null)
					{
                        Dictionary<Zentevik.Obtedex.TherapyDataContainers.PSTD.SessionEvents, List<Zentevik.Obtedex.TherapyDataContainers.PSTD.RelativeTimeData>> dsessionEvents = new Dictionary<Zentevik.Obtedex.TherapyDataContainers.PSTD.SessionEvents, List<Zentevik.Obtedex.TherapyDataContainers.PSTD.RelativeTimeData>>();
						// Session events use the same index pairing of map byte and data row as
						// day events.
						if (DversionSessionEvents(pstdv1SummarizedSession.SessionEventData, pstdv1SummarizedSession.SessionEventTypeMap, dsessionEvents))
						{
							dSummarizedSession.SessionEvents = dsessionEvents;
						}
						else
						{
							return Success;
						}
					}
					else
					{
						return Success;
					}
				}
				//~ unversion events at pressure histogram
				{
					if (pstdv1SummarizedSession.EventsAtPressureHistogramData != null &&
						pstdv1SummarizedSession.EventsAtPressureHistogramMap != null)
					{
						Dictionary<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtMeasuredValue, SortedList<int, Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData>> dEventsAtPressure = new Dictionary<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtMeasuredValue, SortedList<int, Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData>>();
						// Unlike the day histogram, each pressure key here holds one counter
						// record rather than a list.
						if (DversionSessionHistogram(pstdv1SummarizedSession.EventsAtPressureHistogramData, pstdv1SummarizedSession.EventsAtPressureHistogramMap, dEventsAtPressure))
						{
							dSummarizedSession.EventsAtPressureHistogram = dEventsAtPressure;
						}
						else
						{
							return Success;
						}
					}
					else
					{
						return Success;
					}
				}
				//~ put in an empty Events At Oximetry Level Histogram
				{
					// Sessions also get an empty oximetry histogram because v1 stores none.
					dSummarizedSession.EventsAtOximetryLevelHistogram = new Dictionary<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtMeasuredValue, SortedList<int, Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCountersAtOxygenSaturationData>>();
				}
				//~ unversion relativeTimePeriodicData
				{
					// RelativeTimePeriodicData holds two fixed rows: row 0 becomes
					// MinIpapPressurePeriodic and row 1 becomes MaxIpapPressurePeriodic. A null
					// array fails the session, and fewer than two rows throw.
					if (pstdv1SummarizedSession.RelativeTimePeriodicData != null)
					{
						List<Zentevik.Obtedex.TherapyDataContainers.PSTD.RelativeTimePeriodicData> nVal = new List<Zentevik.Obtedex.TherapyDataContainers.PSTD.RelativeTimePeriodicData>();
						RelativeTimePeriodicData[][] ipapPeriodicData = pstdv1SummarizedSession.RelativeTimePeriodicData;
						{
							List<int> pv;
							foreach (RelativeTimePeriodicData tmp in ipapPeriodicData[0])
							{
								pv = new List<int>();
								// PeriodicData is copied value by value into a new List<int>, so
								// the output list is separate from the v1 collection.
								foreach (int value in tmp.PeriodicData)
								{
									pv.Add(value);
								}
								// RelativeTime is a second count turned into a TimeSpan, while
								// Period is passed through unchanged.
								nVal.Add(new Zentevik.Obtedex.TherapyDataContainers.PSTD.RelativeTimePeriodicData(TimeSpan.FromSeconds(tmp.RelativeTime), tmp.Period, pv));
								
							}
							dSummarizedSession.MinIpapPressurePeriodic = nVal; 
							
						}
						{
							List<Zentevik.Obtedex.TherapyDataContainers.PSTD.RelativeTimePeriodicData> pVal = new List<Zentevik.Obtedex.TherapyDataContainers.PSTD.RelativeTimePeriodicData>();
							foreach (RelativeTimePeriodicData tmp in ipapPeriodicData[1])
							{
								List<int> pv = new List<int>();
								foreach (int value in tmp.PeriodicData)
								{
									pv.Add(value);
								}
								pVal.Add(new Zentevik.Obtedex.TherapyDataContainers.PSTD.RelativeTimePeriodicData(TimeSpan.FromSeconds(tmp.RelativeTime), tmp.Period, pv));
							}
							dSummarizedSession.MaxIpapPressurePeriodic = pVal; 
						}
						//~ return the object
						pstdSummarizedSession = dSummarizedSession;
						Success = true;
					}
					else
					{
						return Success;
					}
				}
			}
			else
			{
				return Success;
			}
			return Success;
		}
		/// <summary>
		/// Private method for converting histogram
		/// </summary>
		/// <param name="histogramData">V1 session histogram data to convert</param>
		/// <param name="histogramCounterMap">v1 session histogram counter map</param>
		private static bool DversionSessionHistogram(HistogramCounterAtPressureData[][] histogramData, byte[] histogramCounterMap, Dictionary<Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtMeasuredValue, SortedList<int, Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData>> histogram)
		{
			// Uses the same map-driven pairing as the day histogram, but each row here is a single
			// counter record. Success never becomes false.
			bool Success = true;
			for (int i = 0; i < histogramCounterMap.Length; i++)
			{
				Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtMeasuredValue pressHist = (Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtMeasuredValue)histogramCounterMap[i];
				int rowsCount = histogramData[i].Length;
				SortedList<int, Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData> dVal = new SortedList<int, Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData>();
				for (int j = 0; j < rowsCount; j++)
				{
					Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData tmp = new Zentevik.Obtedex.TherapyDataContainers.PSTD.HistogramCounterAtPressureData(histogramData[i][j].Pressure);
					tmp.CpapCounterAtPressure = histogramData[i][j].CpapCounterAtPressure;
					tmp.EpapCounterAtPressure = histogramData[i][j].EpapCounterAtPressure;
					tmp.IpapCounterAtPressure = histogramData[i][j].IpapCounterAtPressure;
				    tmp.DeviceDataSource = (DeviceDataSource)(int)histogramData[i][j].DeviceDataSourceType;
				    tmp.TherapyMode = (TherapyModes)(int)histogramData[i][j].TherapyMode;
					// The key is the integer cast of Pressure. Because of indexer assignment, a
					// later row whose pressure casts to the same integer replaces the earlier one
					// instead of throwing.
					dVal[(int)tmp.Pressure] = tmp;
				}
				histogram[pressHist] = dVal;
			}
			return Success;
		}
		/// <summary>
		/// Convert a sessions events
		/// </summary>
		/// <param name="sessionEventData">v1 data</param>
		/// <param name="eventPresenceMap">v1 events presence map</param>
		/// <param name="events">v2+ events</param>
		/// <returns></returns>
		private static bool DversionSessionEvents(RelativeTimeData[][] sessionEventData, byte[] eventPresenceMap, Dictionary<Zentevik.Obtedex.TherapyDataContainers.PSTD.SessionEvents, List<Zentevik.Obtedex.TherapyDataContainers.PSTD.RelativeTimeData>> events)
		{
			// Behaves like DversionDayEvents, including throwing when the map repeats an event
			// type or the data has fewer rows than the map.
			bool Success = true;
			for (int j = 0; j < eventPresenceMap.Length; j++)
			{
				Zentevik.Obtedex.TherapyDataContainers.PSTD.SessionEvents curEvent = (Zentevik.Obtedex.TherapyDataContainers.PSTD.SessionEvents)eventPresenceMap[j];
                int numberOfEvents = sessionEventData[j].Length;
				List<Zentevik.Obtedex.TherapyDataContainers.PSTD.RelativeTimeData> dEvents = new List<Zentevik.Obtedex.TherapyDataContainers.PSTD.RelativeTimeData>();
				for (int i = 0; i < numberOfEvents; i++)
				{
					RelativeTimeData pstdRtData = sessionEventData[j][i];
					Zentevik.Obtedex.TherapyDataContainers.PSTD.RelativeTimeData rtData = new Zentevik.Obtedex.TherapyDataContainers.PSTD.RelativeTimeData(TimeSpan.FromSeconds(pstdRtData.RelativeTime), TimeSpan.FromSeconds(pstdRtData.Duration), pstdRtData.Value, SerializationConversions.ConvertEventLocationWithinSession(pstdRtData.LocationLogged));
					dEvents.Add(rtData);
				}
				events.Add(curEvent, dEvents);
			}
			return Success;
		}
		/// <summary>
		/// Convert a sessions statistics
		/// </summary>
		/// <param name="statisticsData">non versioned statistics array</param>
		/// <param name="statisticsMap">non versioned statistics array map</param>
		/// <param name="stats">output versioned statistics array</param>
		/// <returns></returns>
		private static bool DversionSessionStatistics(float[] statisticsData, byte[] statisticsMap, Dictionary<Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics, float> stats)
		{
			// The data array drives the loop, so the map must be at least as long as the data or
			// indexing throws, and extra map bytes are ignored. Indexer assignment overwrites the
			// caller's -1 defaults. It adds an entry for a byte that is not a defined member, and
			// when a map byte repeats, the later value is kept.
			bool Success = false;
			if (statisticsData != null &&
				statisticsMap != null &&
				stats != null)
			{
				for (int i = 0; i < statisticsData.Length; i++)
				{
					Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics dStat = (Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics)statisticsMap[i];
					stats[dStat] = statisticsData[i];
				}
				Success = true;
			}
			return Success;
		}
		/// <summary>
		/// Convert the v1 session settings
		/// </summary>
		/// <param name="settingsData">session settings</param>
		/// <param name="settingsMap">session settings map</param>
		/// <param name="settings">v2+ settings</param>
		/// <returns></returns>
		private static bool DversionSessionSettings(float[] settingsData, byte[] settingsMap, Dictionary<Zentevik.Obtedex.TherapyDataContainers.PSTD.Settings, float> settings)
		{
			// Works exactly like DversionSessionStatistics, but for settings, including the length
			// rule between data and map.
			bool Success = false;
			if (settingsData != null &&
				settingsMap != null &&
				settings != null)
			{
				for (int i = 0; i < settingsData.Length; i++)
				{
					Zentevik.Obtedex.TherapyDataContainers.PSTD.Settings dSetting = (Zentevik.Obtedex.TherapyDataContainers.PSTD.Settings)settingsMap[i];
					settings[dSetting] = settingsData[i];
				}
				Success = true;
			}
			return Success;
		}
		/// <summary>
		/// converts a session info structure from v1 to v2+
		/// </summary>
		/// <param name="versioned">Session info to convert</param>
		/// <param name="nonVersioned">Output object, base class session info</param>
		/// <returns>true if successful, false if versioned is null</returns>
		private static bool DversionSessionInfo(SessionInfo versioned, out Zentevik.Obtedex.TherapyDataContainers.PSTD.SessionInfo nonVersioned)
		{
			bool Success = false;
			nonVersioned = null;
			if (versioned != null)
			{
                // Transport, therapy mode and data source are cast from their stored values.
                // StartTime goes through the shared time conversion, and Duration is seconds, so a
                // stored 1800 becomes 30 minutes.
                Zentevik.Obtedex.TherapyDataContainers.PSTD.SessionInfo nV = new Zentevik.Obtedex.TherapyDataContainers.PSTD.SessionInfo((TransportTypes)versioned.Transport, (TherapyModes)versioned.TherapyMode, (DeviceDataSource)versioned.DataSource, versioned.DeviceSerialNumber, Encore.Utilities.Conversions.CtimeStructureToDateTime(versioned.StartTime), TimeSpan.FromSeconds(versioned.Duration), versioned.SessionID, versioned.HasDetailData);
				nV.HasDetailData = versioned.HasDetailData;
				// HasWaveForm is not a constructor argument, so it is set afterwards and then
				// drives the channel list below.
				nV.HasWaveForm = versioned.HasWaveForm;
                // v1 records only whether a waveform exists, so a session with one gets a single
                // FLOW channel and a session without one gets an empty list.
                nV.ChannelTypes = new List<PeriodicChannelTypes>();
				if (nV.HasWaveForm)
				{
					nV.ChannelTypes.Add(PeriodicChannelTypes.FLOW);
				}
				nonVersioned = nV;
				Success = true;
			}
			return Success;
		}

		/// <summary>
		/// converts a day session info structure from v1 to v2+
		/// </summary>
		/// <param name="versioned">Day session info to convert</param>
		/// <param name="nonVersioned">Output object</param>
		/// <returns></returns>
		private static bool DversionDaySessionInfo(DaySessionInfo versioned, out Zentevik.Obtedex.TherapyDataContainers.PSTD.DaySessionInfo nonVersioned)
		{
			bool Success = false;
			nonVersioned = null;
			if (versioned != null)
			{
                // versioned.SessionInfo is read without a null check, so a day session info
                // lacking one throws, and the public catch reports that as a versioning failure.
                Zentevik.Obtedex.TherapyDataContainers.PSTD.SessionInfo nV = new Zentevik.Obtedex.TherapyDataContainers.PSTD.SessionInfo((TransportTypes)versioned.SessionInfo.Transport, (TherapyModes)versioned.SessionInfo.TherapyMode, (DeviceDataSource)versioned.SessionInfo.DataSource, versioned.SessionInfo.DeviceSerialNumber, Encore.Utilities.Conversions.CtimeStructureToDateTime(versioned.SessionInfo.StartTime), TimeSpan.FromSeconds(versioned.SessionInfo.Duration), versioned.SessionInfo.SessionID, versioned.SessionInfo.HasDetailData);
				nV.HasDetailData = versioned.SessionInfo.HasDetailData;
				nV.HasWaveForm = versioned.SessionInfo.HasWaveForm;
                
                nV.ChannelTypes = new List<PeriodicChannelTypes>();
                if (nV.HasWaveForm)
                {
                    nV.ChannelTypes.Add(PeriodicChannelTypes.FLOW);
                }

				// The day-specific durations are second counts turned into TimeSpans, while
				// DayRelativeStartTime goes through the time conversion. That converted time is
				// the key DversionIntersectingSessions sorts by.
				Zentevik.Obtedex.TherapyDataContainers.PSTD.DaySessionInfo ndv = new Zentevik.Obtedex.TherapyDataContainers.PSTD.DaySessionInfo(TimeSpan.FromSeconds(versioned.SessionConnectDurationInDay), TimeSpan.FromSeconds(versioned.SessionDurationInDay), nV, Encore.Utilities.Conversions.CtimeStructureToDateTime(versioned.DayRelativeStartTime), TimeSpan.FromSeconds(versioned.TotalConnect));
				nonVersioned = ndv;
				Success = true;
			}
			return Success;
		}
		#endregion
	}
}
