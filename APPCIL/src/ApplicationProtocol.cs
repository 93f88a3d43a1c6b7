/*
 * Wraps the parts of a report (logical state, administrative flags, compound state, report state
 * and time stamp) in small classes with copy constructors, then bundles them in ReportData for
 * display in a property grid. CompoundState turns a LogicalType and an AdminState into one byte:
 * it builds an enum member name from the logical state's name plus a suffix chosen by the flags,
 * then looks that name up. ApplicationTypeConverter keeps one static table of string conversions,
 * filled through AddConversion. The ReportData properties marked with that converter are turned
 * into text through this table, and the table is keyed by the type of the object that owns the
 * property. ReportData's copy constructor builds new member objects rather than sharing them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace APPCIL 
{
	/// <summary>
	/// Holds a managed logical state; a copy keeps the same value.
	/// </summary>
	public class LogicalType
	{
		/// <summary>
		/// The copy must not be null. Only the enum value is taken, so the new instance is
		/// independent of the copy.
		/// </summary>
		public LogicalType(LogicalType copy)
		{
			value = copy.value;
		}
		
		public LogicalType(APPCIL.MP_LogicalTypeEnum logicalState)
		{
			value = logicalState;
		}
		
		/// <summary>
		/// There is no setter, so a LogicalType keeps the state it was built with.
		/// </summary>
		public APPCIL.MP_LogicalTypeEnum Value
		{
			get
			{
				return value;
			}
		}
		
		private APPCIL.MP_LogicalTypeEnum value;
	}

	/// <summary>
	/// Eighteen independent boolean flags about a point's administrative condition. Of these,
	/// CompoundState reads only Walktest, Bypass, Blocked and DayMode.
	/// </summary>
	public class AdminState
	{
		/// <summary>
		/// Copies every flag one by one. A flag added to the class must also be added here, or
		/// copies will silently drop it.
		/// </summary>
		public AdminState(AdminState copy)
		{
			walktest               = copy.walktest;
			bypass                 = copy.bypass;
			alternativeSensitivity = copy.alternativeSensitivity;
			dayMode                = copy.dayMode;
			blocked                = copy.blocked;
			monitor                = copy.monitor;
			silence                = copy.silence;
			muting                 = copy.muting;
			drill                  = copy.drill;
			controlledByButton     = copy.controlledByButton;
			unknown                = copy.unknown;
			arm                    = copy.arm;
			sensorTest             = copy.sensorTest;
			armCodeNecessary       = copy.armCodeNecessary;
			armedAlarm             = copy.armedAlarm;
			enableDisplayAlarm     = copy.enableDisplayAlarm;
			walktestSimultaneous   = copy.walktestSimultaneous;
			ledBlinking            = copy.ledBlinking;
		}

		public AdminState()
		{
			walktest               = false;
			bypass                 = false;
			alternativeSensitivity = false;
			dayMode                = false;
			blocked                = false;
			monitor                = false;
			silence                = false;
			muting                 = false;
			drill                  = false;
			controlledByButton     = false;
			// A freshly built AdminState reports Unknown as true and every other flag as false,
			// until a caller sets them.
			unknown                = true;
			arm                    = false;
			sensorTest             = false;
			armCodeNecessary       = false;
			armedAlarm             = false;
			enableDisplayAlarm     = false;
			walktestSimultaneous   = false;
			ledBlinking            = false;
		}
		#region Accessors
		/// <summary>
		/// Each accessor marshals its bool as a single byte (U1) instead of the default four-byte
		/// Win32 BOOL. This matters when these properties are called across an unmanaged boundary.
		/// </summary>
		public bool Walktest
		{
			[return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get { return walktest; }
			
			[param : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			set { walktest = value; }
		}
		
		public bool Bypass
		{
			[return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get { return bypass; }
			
			[param : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			set { bypass = value; }
		}

		public bool AlternativeSensitivity
		{
			[return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get { return alternativeSensitivity; }
			
			[param : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			set { alternativeSensitivity = value; }
		}

		public bool DayMode
		{
			[return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get { return dayMode; }
			
			[param : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			set { dayMode = value; }
		}

		public bool Blocked
		{
			[return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get { return blocked; }
			
			[param : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			set { blocked = value; }
		}

		public bool Monitor
		{
			[return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get { return monitor; }
			
			[param : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			set { monitor = value; }
		}

		public bool Silence
		{
			[return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get { return silence; }
			
			[param : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			set { silence = value; }
		}

		public bool Muting
		{
			[return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get { return muting; }
			
			[param : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			set { muting = value; }
		}

		public bool Drill
		{
			[return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get { return drill; }
			
			[param : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			set { drill = value; }
		}

		public bool ControlledByButton
		{
			[return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get { return controlledByButton; }
			
			[param : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			set { controlledByButton = value; }
		}

		public bool Unknown
		{
			[return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get { return unknown; }
			
			[param : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			set { unknown = value; }
		}

		public bool Arm
		{
			[return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get { return arm; }
			
			[param : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			set { arm = value; }
		}

		public bool SensorTest
		{
			[return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get { return sensorTest; }
			
			[param : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			set { sensorTest = value; }
		}

		public bool ArmCodeNecessary
		{
			[return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get { return armCodeNecessary; }
			
			[param : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			set { armCodeNecessary = value; }
		}

		public bool ArmedAlarm
		{
			[return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get { return armedAlarm; }
			
			[param : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			set { armedAlarm = value; }
		}

		public bool EnableDisplayAlarm
		{
			[return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get { return enableDisplayAlarm; }
			
			[param : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			set { enableDisplayAlarm = value; }
		}

		public bool WalktestSimultaneous
		{
			[return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get { return walktestSimultaneous; }
			
			[param : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			set { walktestSimultaneous = value; }
		}

		public bool LEDBlinking
		{
			[return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get { return ledBlinking; }
			
			[param : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			set { ledBlinking = value; }
		}

		#endregion
		private bool walktest;
		private bool bypass;
		private bool alternativeSensitivity;
		private bool dayMode;
		private bool blocked;
		private bool monitor;
		private bool silence;
		private bool muting;
		private bool drill;
		private bool controlledByButton;
		private bool unknown;
		private bool arm;
		private bool sensorTest;
		private bool armCodeNecessary;
		private bool armedAlarm;
		private bool enableDisplayAlarm;
		private bool walktestSimultaneous;
		private bool ledBlinking;
	}

	/// <summary>
	/// The stored byte holds either a logical state value or a compound state value, and both are
	/// cast into the same byte. Nothing records which of the two enums a given byte came from.
	/// </summary>
	public class CompoundState
	{
		public CompoundState(CompoundState copy)
		{
			value = copy.value;
		}

		/// <summary>
		/// The byte keeps the logical state's number unchanged. ToString only knows compound names,
		/// so the state prints as a compound name only if the numbers happen to match.
		/// </summary>
		public CompoundState(MP_LogicalTypeEnum logicalValue)
		{
			value = (byte) logicalValue;
		}

		public CompoundState(MP_CompoundStateEnum compoundValue)
		{
			value = (byte) compoundValue;
		}

		/// <summary>
		/// Walk test, bypass, blocked and day mode, in this order, turn a logical state into its
		/// "_WALKTEST", "_BYPASS", "_BLOCKED" or "_DAY" compound state, or an alarm without one of
		/// its own into the "ALARM_" one. Otherwise the byte is the logical state's.
		/// </summary>
		public CompoundState(LogicalType logicalType, AdminState adminState)
		{
			// The plain logical value is stored first, so it remains the result when no flag
			// applies or no matching name exists.
			value = (byte) logicalType.Value;
			// Only the first set flag is used. For example, with both Walktest and DayMode set,
			// MP_ET_FIRE looks for "MP_ET_FIRE_WALKTEST" and never tries "_DAY".
			string suffix = adminState.Walktest ? "_WALKTEST"
				: adminState.Bypass ? "_BYPASS"
				: adminState.Blocked ? "_BLOCKED"
				: adminState.DayMode ? "_DAY"
				: null;
			MP_CompoundStateEnum compound;
			// The exact name is tried first, for example MP_ET_TROUBLE with Bypass gives
			// "MP_ET_TROUBLE_BYPASS". Only if that fails does a state listed in alarmStates fall
			// back to "MP_ET_ALARM" plus the suffix. If both lookups fail, lower-priority flags
			// are not tried and the logical byte is kept. Enum.TryParse matches names
			// case-sensitively here.
			if (suffix != null
				&& (Enum.TryParse(logicalType.Value.ToString() + suffix, out compound)
					|| (Array.IndexOf(alarmStates, logicalType.Value) >= 0 && Enum.TryParse("MP_ET_ALARM" + suffix, out compound))))
			{
				// Replaces the logical byte with the compound member's number, found by either of
				// the two name lookups.
				value = (byte) compound;
			}
		}

		/// <summary>
		/// The nine logical states allowed to fall back to the generic ALARM compound name when no
		/// specific compound name exists. Array.IndexOf searches the list in order.
		/// </summary>
		private static readonly MP_LogicalTypeEnum[] alarmStates =
		{
			MP_LogicalTypeEnum.MP_ET_FIRE, MP_LogicalTypeEnum.MP_ET_FIRE_PRE, MP_LogicalTypeEnum.MP_ET_VERIFY_FIRE,
			MP_LogicalTypeEnum.MP_ET_HEAT, MP_LogicalTypeEnum.MP_ET_SMOKE, MP_LogicalTypeEnum.MP_ET_WATER,
			MP_LogicalTypeEnum.MP_ET_MANUAL_ALARM, MP_LogicalTypeEnum.MP_ET_FIRE_INT, MP_LogicalTypeEnum.MP_ET_CHEMICAL
		};

		public byte Value
		{
			get
			{
				return value;
			}
		}

		/// <summary>
		/// Maps the byte back to a name by its number. Any byte outside the listed compound values
		/// prints as "MP_ET_COMP_INVALID". That includes a byte kept from a plain logical state,
		/// unless its number equals one of the listed values.
		/// </summary>
		public override string ToString()
		{
			return value switch
			{
				(byte) MP_CompoundStateEnum.MP_ET_NORMAL_WALKTEST            => "MP_ET_NORMAL_WALKTEST",
				(byte) MP_CompoundStateEnum.MP_ET_TROUBLE_WALKTEST           => "MP_ET_TROUBLE_WALKTEST",
				(byte) MP_CompoundStateEnum.MP_ET_ACTIVATION_WALKTEST        => "MP_ET_ACTIVATION_WALKTEST",
				(byte) MP_CompoundStateEnum.MP_ET_ACTIVATION_FAILED_WALKTEST => "MP_ET_ACTIVATION_FAILED_WALKTEST",
				(byte) MP_CompoundStateEnum.MP_ET_ON_WALKTEST                => "MP_ET_ON_WALKTEST",
				(byte) MP_CompoundStateEnum.MP_ET_OFF_WALKTEST               => "MP_ET_OFF_WALKTEST",
				(byte) MP_CompoundStateEnum.MP_ET_SUPERVISORY_WALKTEST       => "MP_ET_SUPERVISORY_WALKTEST",
				(byte) MP_CompoundStateEnum.MP_ET_WATER_WALKTEST             => "MP_ET_WATER_WALKTEST",
				(byte) MP_CompoundStateEnum.MP_ET_HEAT_WALKTEST              => "MP_ET_HEAT_WALKTEST",
				(byte) MP_CompoundStateEnum.MP_ET_SMOKE_WALKTEST             => "MP_ET_SMOKE_WALKTEST",
				(byte) MP_CompoundStateEnum.MP_ET_CHEMICAL_WALKTEST          => "MP_ET_CHEMICAL_WALKTEST",
				(byte) MP_CompoundStateEnum.MP_ET_FIRE_WALKTEST              => "MP_ET_FIRE_WALKTEST",
				(byte) MP_CompoundStateEnum.MP_ET_ALARM_WALKTEST             => "MP_ET_ALARM_WALKTEST",
				(byte) MP_CompoundStateEnum.MP_ET_NORMAL_BYPASS              => "MP_ET_NORMAL_BYPASS",
				(byte) MP_CompoundStateEnum.MP_ET_TROUBLE_BYPASS             => "MP_ET_TROUBLE_BYPASS",
				(byte) MP_CompoundStateEnum.MP_ET_ACTIVATION_BYPASS          => "MP_ET_ACTIVATION_BYPASS",
				(byte) MP_CompoundStateEnum.MP_ET_ACTIVATION_FAILED_BYPASS   => "MP_ET_ACTIVATION_FAILED_BYPASS",
				(byte) MP_CompoundStateEnum.MP_ET_ALARM_BYPASS               => "MP_ET_ALARM_BYPASS",
				(byte) MP_CompoundStateEnum.MP_ET_NORMAL_BLOCKED             => "MP_ET_NORMAL_BLOCKED",
				(byte) MP_CompoundStateEnum.MP_ET_TROUBLE_BLOCKED            => "MP_ET_TROUBLE_BLOCKED",
				(byte) MP_CompoundStateEnum.MP_ET_ACTIVATION_BLOCKED         => "MP_ET_ACTIVATION_BLOCKED",
				(byte) MP_CompoundStateEnum.MP_ET_ACTIVATION_FAILED_BLOCKED  => "MP_ET_ACTIVATION_FAILED_BLOCKED",
				(byte) MP_CompoundStateEnum.MP_ET_ALARM_BLOCKED              => "MP_ET_ALARM_BLOCKED",
				(byte) MP_CompoundStateEnum.MP_ET_NORMAL_DAY                 => "MP_ET_NORMAL_DAY",
				(byte) MP_CompoundStateEnum.MP_ET_TROUBLE_DAY                => "MP_ET_TROUBLE_DAY",
				(byte) MP_CompoundStateEnum.MP_ET_WATER_DAY                  => "MP_ET_WATER_DAY",
				(byte) MP_CompoundStateEnum.MP_ET_HEAT_DAY                   => "MP_ET_HEAT_DAY",
				(byte) MP_CompoundStateEnum.MP_ET_SMOKE_DAY                  => "MP_ET_SMOKE_DAY",
				(byte) MP_CompoundStateEnum.MP_ET_FIRE_DAY                   => "MP_ET_FIRE_DAY",
				(byte) MP_CompoundStateEnum.MP_ET_ALARM_DAY                  => "MP_ET_ALARM_DAY",
				(byte) MP_CompoundStateEnum.MP_ET_LAST                       => "MP_ET_LAST",
				_                                                            => "MP_ET_COMP_INVALID"
			};
		}

		private byte value;
	}

	public class ReportState
	{
		/// <summary>
		/// Takes only the enum value from the copy, which must not be null.
		/// </summary>
		public ReportState(ReportState copy)
		{
			value = copy.value;
		}
		
		public ReportState(APPCIL.MP_ReportStateEnum state)
		{
			value = state;
		}
		
		public APPCIL.MP_ReportStateEnum Value
		{
			get
			{
				return value;
			}
		}
		
		/// <summary>
		/// Any value that is not one of the seven listed members, such as a number cast into the
		/// enum, prints as "INVALID".
		/// </summary>
		public override string ToString()
		{
			switch ( value )
			{
				case MP_ReportStateEnum.MP_RS_DELETED:                       return "MP_RS_DELETED";
				case MP_ReportStateEnum.MP_RS_NEW:                           return "MP_RS_NEW";
				case MP_ReportStateEnum.MP_RS_ACKNOWLEDGED:                  return "MP_RS_ACKNOWLEDGED";
				case MP_ReportStateEnum.MP_RS_RESET:                         return "MP_RS_RESET";
				case MP_ReportStateEnum.MP_RS_RESET_AND_ACKNOWLEDGED:        return "MP_RS_RESET_AND_ACKNOWLEDGED";
				case MP_ReportStateEnum.MP_RS_REMOVED:                       return "MP_RS_REMOVED";
				case MP_ReportStateEnum.MP_RS_LAST:                          return "MP_RS_LAST";
				default:                                                     return "INVALID";
			}
		}
		
		private APPCIL.MP_ReportStateEnum value;
	}

	/// <summary>
	/// Keeps a time as an unsigned count of seconds from midnight at the start of 1 January 2000.
	/// </summary>
	public class TimeStamp
	{
		public TimeStamp(TimeStamp copy)
		{
			secondsSince2000 = copy.secondsSince2000;
		}

		public TimeStamp(uint newTime)
		{
			secondsSince2000 = newTime;
		}
	
		public uint SecSince2000Jan01
		{	
			get 
			{ 
				return secondsSince2000;
			} 	 	
		}

		/// <summary>
		/// Example: 86400 gives midnight on 2 January 2000. Even uint.MaxValue, about 136 years of
		/// seconds, stays within DateTime's range. The DateTime has Kind Unspecified, so no
		/// time-zone shift is applied.
		/// </summary>
		public override string ToString()
		{ 	 	
			DateTime adjusted = new DateTime(2000, 1, 1).AddSeconds(secondsSince2000);
			// Formats with the current culture's default date and time pattern, so the text
			// differs between machines.
			return adjusted.ToString(); 	 	
		}
		
		private uint secondsSince2000;
	}

	/// <summary>
	/// Property-grid converter that turns a value into text through a delegate registered for the
	/// type of the object owning the property. All instances share one static table.
	/// </summary>
	public class ApplicationTypeConverter : TypeConverter
	{
		public delegate object Conversion(ITypeDescriptorContext context, object value);
		
		/// <summary>
		/// For string targets, looks up context.Instance's type, which is the object displaying the
		/// property, such as ReportData, not the value's type. One delegate therefore serves every
		/// converter-marked property of that owner and must tell them apart by value. context must
		/// not be null.
		/// </summary>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				// Without a registered delegate, the call falls through to the base converter. For
				// a string target, that base returns the value's own ToString, for example the
				// culture-formatted date of a TimeStamp.
				if ( converters.ContainsKey( context.Instance.GetType() ) )
				{
					return converters[context.Instance.GetType()](context, value);
				}
			}
			//will call ConvertTo on its base type TypeConverter
			return base.ConvertTo(context, culture, value, destinationType);
		}

		/// <summary>
		/// A later registration for the same type replaces the earlier one, so the last caller
		/// wins.
		/// </summary>
		public static void AddConversion( System.Type type, Conversion converter )
		{
			if ( converters.ContainsKey(type) )
			{
				converters.Remove(type);
			}
			converters.Add (type, converter);
		}
		
		/// <summary>
		/// Removes the entry only if it still holds an equal delegate, meaning the same method and
		/// target. A caller whose delegate was since replaced by another caller's cannot remove
		/// that caller's entry.
		/// </summary>
		public static void RemoveConversion( System.Type type, Conversion converter )
		{
			if ( converters.ContainsKey(type) && converters[type].Equals(converter))
			{
				converters.Remove(type);
			}
		}
		
		/// <summary>
		/// Static, so registrations last for the process and apply to every
		/// ApplicationTypeConverter instance.
		/// </summary>
		private static Dictionary<System.Type, Conversion> converters = new Dictionary<System.Type, Conversion>();
	}

	/// <summary>
	/// Lets a property grid expand a report into its individual properties.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ReportData
	{
		/// <summary>
		/// Stores the given objects by reference, so later changes to them through the caller are
		/// visible in this report.
		/// </summary>
		public ReportData(SIID   aSIID,
						  TimeStamp  aTimeStamp,
						  CompoundState aCompoundState,
						  ReportState   aReportState,
						  LORLAFEN.SeedSequenceNumber aSequenceNumber,
						  [System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.U1)] bool aPrimaryLineFlag)
		{
			mTimeStamp = aTimeStamp;
			mSIID = aSIID;
			mCompoundState = aCompoundState;
			mReportState = aReportState;
			mSequenceNumber = aSequenceNumber;
			mPrimaryLineFlag = aPrimaryLineFlag;
		}
		
		/// <summary>
		/// Builds a new instance of each member through its copy constructor, so this report shares
		/// no member objects with the copied one. That report and its members must not be null.
		/// </summary>
		public ReportData(ReportData copy)
		{
			mTimeStamp     = new TimeStamp( copy.mTimeStamp );
			mSIID          = new SIID( copy.mSIID );
			mCompoundState = new CompoundState( copy.mCompoundState );
			mReportState   = new ReportState( copy.mReportState );
			mSequenceNumber= new LORLAFEN.SeedSequenceNumber( copy.mSequenceNumber );
			mPrimaryLineFlag = copy.mPrimaryLineFlag;
		}

		/// <summary>
		/// Leaves every member null and PrimaryLine false. There is no setter, so such an instance
		/// cannot be filled in afterwards.
		/// </summary>
		public ReportData()
		{
		}

		public bool PrimaryLine
		{
			[return : System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				return mPrimaryLineFlag;
			}
		}
		
		/// <summary>
		/// Text for this property comes from the delegate registered for typeof(ReportData), if one
		/// exists.
		/// </summary>
		[TypeConverter(typeof(ApplicationTypeConverter))]
		public LORLAFEN.SeedSequenceNumber SequenceNumber
		{
			get
			{
				return mSequenceNumber;
			}
		}

		/// <summary>
		/// Unlike the other members, the SIID is shown as an expandable object rather than through
		/// the registered conversions.
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public SIID SIIDValue
		{
			get
			{
				return mSIID;
			}
		}

		[TypeConverter(typeof(ApplicationTypeConverter))]		
		public TimeStamp TimeStampValue
		{
			get
			{
				return mTimeStamp;
			}
		}

		[TypeConverter(typeof(ApplicationTypeConverter))]		
		public CompoundState CompoundStateValue
		{
			get
			{
				return mCompoundState;
			}
		}

		[TypeConverter(typeof(ApplicationTypeConverter))]				
		public ReportState ReportStateValue
		{
			get
			{
				return mReportState;
			}
		}

		/// <summary>
		/// The report's display text, such as its grid label, is its SIID's text alone. mSIID must
		/// be set for this to work.
		/// </summary>
		public override string ToString()
		{
			return mSIID.ToString();
		}
		
		private TimeStamp mTimeStamp;
		private SIID mSIID;
		private CompoundState mCompoundState;
		private ReportState mReportState;
		private LORLAFEN.SeedSequenceNumber mSequenceNumber;
		private bool mPrimaryLineFlag;
	}
}
