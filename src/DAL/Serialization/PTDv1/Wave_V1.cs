/*
 * Plain data holders for the waveform channels of one session, grouped by how the samples are
 * stored. Channels ties a session id to a CompressedChannels set and a PeriodicChannels set, and
 * each set keeps separate arrays of small, medium and large waves. The size classes differ in
 * sample type (sbyte, short or int) and in whether the range bounds are int or long. Compressed
 * waves keep three arrays: starts, durations and values. Periodic waves keep starts, a period and
 * a jagged array of wavelets. None of the classes checks or copies what it is given.
 */
using System;

namespace Encore.DAL.Serialization.PTDv1
{
	/// <summary>
	/// SerializableAttribute is not inherited, so every base and derived class here carries it
	/// itself; binary serialization of the graph would fail on a field whose type lacked it.
	/// </summary>
	[Serializable]
	public class Channels
	{
		private uint sessionId;
		private CompressedChannels compressedChannels;
		private PeriodicChannels periodicChannels;
		/// <summary>
		/// Only the session id is set; CompressedChannels and PeriodicChannels stay null until they
		/// are assigned, so code reading them must check for null.
		/// </summary>
		public Channels(uint sessionId)
		{
			this.sessionId = sessionId;
		}
		/// <summary>
		/// The getter and setter pass the reference itself, so a CompressedChannels shared by two
		/// Channels objects is changed for both.
		/// </summary>
		public CompressedChannels CompressedChannels
		{
			get { return this.compressedChannels; }
			set { this.compressedChannels = value; }
		}
		public PeriodicChannels PeriodicChannels
		{
			get { return this.periodicChannels; }
			set { this.periodicChannels = value; }
		}
        public uint SessionID
        {
            set { this.sessionId = value; }
            get { return this.sessionId; }
        }
	}
	[Serializable]
	public class CompressedChannels
	{
		private CompressedWaveSmall[] smalls;
		private CompressedWaveMedium[] mediums;
		private CompressedWaveLarge[] larges;
		/// <summary>
		/// All three arrays start null rather than empty, so code reading them must check for null
		/// before taking Length.
		/// </summary>
		public CompressedChannels()
		{
			this.smalls=null;
			this.mediums=null;
			this.larges=null;
		}
		public CompressedWaveSmall[] CompressedSmalls
		{
			get { return this.smalls; }
			set { this.smalls = value; }
		}
		public CompressedWaveMedium[] CompressedMediums
		{
			get { return this.mediums; }
			set { this.mediums = value; }
		}
		public CompressedWaveLarge[] CompressedLarges
		{
			get { return this.larges; }
			set { this.larges = value; }
		}
	}
	/// <summary>
	/// Wave and the two subclasses below have no members; they give the compressed and periodic
	/// classes a common base type.
	/// </summary>
	[Serializable]
	public class Wave
	{
		public Wave()
		{ }
	}
	[Serializable]
	public class CompressedWave : Wave
	{
		public CompressedWave()
		{}
	}
	[Serializable]
	public class CompressedWaveLarge : CompressedWave
	{
		/* data fields */
		private uint[] starts;
        /// <summary>
        /// Starts, Durations and Values are separate arrays, and nothing here keeps their lengths
        /// in step, so any pairing by index depends on the code that fills them.
        /// </summary>
        private uint[] durationsOfWavelet;
        private int[] compressedValues;
		private byte channelType;
        private long maxOfRange = long.MaxValue;
        private long minOfRange = long.MinValue;
		/// <summary>
		/// The minimum comes before the maximum in the parameters, and nothing checks that MinRange
		/// is not greater than MaxRange.
		/// </summary>
		public CompressedWaveLarge(byte type, long MinRange, long MaxRange) : base()
		{
            this.channelType = type;
            this.minOfRange = MinRange;
            this.maxOfRange = MaxRange;
		}
        public long MaxOfRange
        {
            set { this.maxOfRange = value; }
            get { return this.maxOfRange; }
        }
        public long MinOfRange
        {
            set { this.minOfRange = value; }
            get { return this.minOfRange; }
        }
		public byte ChannelType
		{
			set { this.channelType = value; }
			get { return this.channelType; }
		}
		public uint[] Durations
		{
			set { this.durationsOfWavelet = value; }
			get { return this.durationsOfWavelet; }
		}
		/// <summary>
		/// The setter keeps the caller's array reference, so later changes to that array show
		/// through this property.
		/// </summary>
		public int[] Values
		{
			set { this.compressedValues = value; }
			get { return this.compressedValues; }
		}
        public uint[] Starts
		{
			set { this.starts = value; }
			get { return this.starts; }
		}
	}
	[Serializable]
	public class CompressedWaveMedium : CompressedWave
	{
		/* data fields */
		private uint[] starts;
        private uint[] durationsOfWavelet;
        /// <summary>
        /// Values here are 16-bit, between Small's sbyte and Large's int, and the bounds are int.
        /// </summary>
        private short[] compressedValues;
		private byte channelType;
        private int maxOfRange = int.MaxValue;
        private int minOfRange = int.MinValue;
		public CompressedWaveMedium(byte type, int MinRange, int MaxRange) : base()
		{
            this.channelType = type;
            this.minOfRange = MinRange;
            this.maxOfRange = MaxRange;
		}
        public int MaxOfRange
        {
            set { this.maxOfRange = value; }
            get { return this.maxOfRange; }
        }
        public int MinOfRange
        {
            set { this.minOfRange = value; }
            get { return this.minOfRange; }
        }
        public byte ChannelType
		{
			set { this.channelType = value; }
			get { return this.channelType; }
		}
        public uint[] Durations
		{
			set { this.durationsOfWavelet = value; }
			get { return this.durationsOfWavelet; }
		}
        public short[] Values
		{
			set { this.compressedValues = value; }
			get { return this.compressedValues; }
		}
        public uint[] Starts
		{
			set { this.starts = value; }
			get { return this.starts; }
		}
	}
	[Serializable]
	public class CompressedWaveSmall : CompressedWave
	{
		/* data fields */
		private uint[] starts;
        private uint[] durationsOfWavelet;
        /// <summary>
        /// Each value is a signed byte from -128 to 127, but the int bounds stored alongside are
        /// not checked against that span.
        /// </summary>
        private sbyte[] compressedValues;
        private byte channelType;
        private int maxOfRange = int.MaxValue;
        private int minOfRange = int.MinValue;
        public CompressedWaveSmall(byte type, int MinRange, int MaxRange) : base()
        {
            this.channelType = type;
            this.minOfRange = MinRange;
            this.maxOfRange = MaxRange;
        }
        public int MaxOfRange
        {
            set { this.maxOfRange = value; }
            get { return this.maxOfRange; }
        }
        public int MinOfRange
        {
            set { this.minOfRange = value; }
            get { return this.minOfRange; }
        }
        public byte ChannelType
        {
            set { this.channelType = value; }
            get { return this.channelType; }
        }
        public uint[] Durations
        {
            set { this.durationsOfWavelet = value; }
            get { return this.durationsOfWavelet; }
        }
        public sbyte[] Values
        {
            set { this.compressedValues = value; }
            get { return this.compressedValues; }
        }
        public uint[] Starts
        {
            set { this.starts = value; }
            get { return this.starts; }
        }
	}
	[Serializable]
	public class PeriodicWave : Wave
	{
		public PeriodicWave()
		{}
	}
	[Serializable]
	public class PeriodicWaveSmall : PeriodicWave
	{
		/* data fields */
		private sbyte[][] wavelets;
        private uint[] starts;
        private byte channelType;
        /// <summary>
        /// Filled from the constructor's ChannelPeriod argument and exposed as Period; the field
        /// name gives the unit as milliseconds.
        /// </summary>
        private uint periodInMilliSeconds;
        private int maxOfRange = int.MaxValue;
        private int minOfRange = int.MinValue;
		/// <summary>
		/// The arguments come in the order type, minimum, maximum, period, the same order the other
		/// periodic classes use.
		/// </summary>
		public PeriodicWaveSmall(byte type, int MinRange, int MaxRange, uint ChannelPeriod) : base()
		{
			this.channelType = type;
			this.minOfRange=MinRange;
			this.maxOfRange=MaxRange;
			this.periodInMilliSeconds = ChannelPeriod;
		}
		/// <summary>
		/// A jagged array: each inner array is one wavelet with its own length, and any inner array
		/// may be null.
		/// </summary>
		public sbyte[][] Wavelets
		{
			set { this.wavelets = value; }
			get { return this.wavelets; }
		}
		public uint[] Starts
		{
			set { this.starts = value; }
			get { return this.starts; }
		}
		public uint Period
		{
			set { this.periodInMilliSeconds = value; }
			get { return this.periodInMilliSeconds; }
		}
        public int MaxOfRange
        {
            set { this.maxOfRange = value; }
            get { return this.maxOfRange; }
        }
        public int MinOfRange
        {
            set { this.minOfRange = value; }
            get { return this.minOfRange; }
        }
		public byte ChannelType
		{
			set { this.channelType = value; }
			get { return this.channelType; }
		}
	}
	[Serializable]
	public class PeriodicChannels
	{
		/// <summary>
		/// As in CompressedChannels, all three arrays start null and are replaced whole through the
		/// setters.
		/// </summary>
		private PeriodicWaveSmall[] smalls;
		private PeriodicWaveMedium[] mediums;
		private PeriodicWaveLarge[] larges;
		public PeriodicChannels()
		{
			this.smalls=null;
			this.mediums=null; 
			this.larges=null;
		}
		public PeriodicWaveSmall[] PeriodicSmalls
		{
			get { return this.smalls; }
			set { this.smalls = value; }
		}
		public PeriodicWaveMedium[] PeriodicMediums
		{
			get { return this.mediums; }
			set { this.mediums = value; }
		}
		public PeriodicWaveLarge[] PeriodicLarges
		{
			get { return this.larges; }
			set { this.larges = value; }
		}
	}
	[Serializable]
	public class PeriodicWaveLarge : PeriodicWave
	{
		/* data fields */
		private int[][] wavelets;
        private uint[] starts;
        private byte channelType;
        private uint periodInMilliSeconds;
        private long maxOfRange = long.MaxValue;
        private long minOfRange = long.MinValue;
		public PeriodicWaveLarge(byte type, long MinRange, long MaxRange, uint ChannelPeriod) : base()
		{
            this.channelType = type;
            this.minOfRange = MinRange;
            this.maxOfRange = MaxRange;
            this.periodInMilliSeconds = ChannelPeriod;
		}
		public int[][] Wavelets
		{
			set { this.wavelets = value; }
			get { return this.wavelets; }
		}
        public uint[] Starts
		{
			set { this.starts = value; }
			get { return this.starts; }
		}
        public uint Period
		{
			set { this.periodInMilliSeconds = value; }
			get { return this.periodInMilliSeconds; }
		}
        public long MaxOfRange
        {
            set { this.maxOfRange = value; }
            get { return this.maxOfRange; }
        }
        public long MinOfRange
        {
            set { this.minOfRange = value; }
            get { return this.minOfRange; }
        }
        public byte ChannelType
		{
			set { this.channelType = value; }
			get { return this.channelType; }
		}
	}
	[Serializable]
	public class PeriodicWaveMedium : PeriodicWave
	{
		/* data fields */
		private short[][] wavelets;
        private uint[] starts;
        private byte channelType;
        private uint periodInMilliSeconds;
        private int maxOfRange = int.MaxValue;
        private int minOfRange = int.MinValue;
		/// <summary>
		/// Same argument order as PeriodicWaveSmall; the period is stored unchecked, so 0 is
		/// accepted.
		/// </summary>
		public PeriodicWaveMedium(byte type, int MinRange, int MaxRange, uint ChannelPeriod) : base()
		{
            this.channelType = type;
            this.minOfRange = MinRange;
            this.maxOfRange = MaxRange;
            this.periodInMilliSeconds = ChannelPeriod;
		}
		public short[][] Wavelets
		{
			set { this.wavelets = value; }
			get { return this.wavelets; }
		}
		public uint[] Starts
		{
			set { this.starts = value; }
			get { return this.starts; }
		}
        public uint Period
		{
			set { this.periodInMilliSeconds = value; }
			get { return this.periodInMilliSeconds; }
		}
        public int MaxOfRange
        {
            set { this.maxOfRange = value; }
            get { return this.maxOfRange; }
        }
        public int MinOfRange
        {
            set { this.minOfRange = value; }
            get { return this.minOfRange; }
        }
        public byte ChannelType
		{
			set { this.channelType = value; }
			get { return this.channelType; }
		}
	}
}
