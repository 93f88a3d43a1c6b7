using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.ComponentModel;
using System.ComponentModel.Design;
using APP;

namespace APPCIL 
{
	/// <summary>
	/// Maps between the native MP_LogicalTypeEnum and the managed one of the same name. The Convert
	/// overloads rely on both enums having the same numbers, and the table lets TestLoop and
	/// TestLoopNumber check that.
	/// </summary>
	public class MP_LogicalTypeEnumConverter
	{
		/// <summary>
		/// A plain numeric cast with no table lookup, so a value is never rejected or remapped
		/// here. It stays right only while both enums keep identical numbers.
		/// </summary>
		public static MP_LogicalTypeEnum Convert( global::MP_LogicalTypeEnum value )
		{
			return (MP_LogicalTypeEnum)value;
		}
		
		public static global::MP_LogicalTypeEnum Convert( MP_LogicalTypeEnum value )
		{
			return (global::MP_LogicalTypeEnum)value;
		}

		/// <summary>
		/// One entry per logical state, pairing each native value with the managed one of the same
		/// name. A state added to either enum needs an entry here, or the table checks can no
		/// longer reach it.
		/// </summary>
		private static LogicalTypeEnumMapper.Entry[] mEntries =
		{
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_INVALID                , APPCIL.MP_LogicalTypeEnum.MP_ET_INVALID                 ),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_NORMAL                 , APPCIL.MP_LogicalTypeEnum.MP_ET_NORMAL                  ),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_TROUBLE                , APPCIL.MP_LogicalTypeEnum.MP_ET_TROUBLE                 ),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_FIRE                   , APPCIL.MP_LogicalTypeEnum.MP_ET_FIRE                    ),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_FIRE_PRE               , APPCIL.MP_LogicalTypeEnum.MP_ET_FIRE_PRE                ),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_VERIFY_FIRE            , APPCIL.MP_LogicalTypeEnum.MP_ET_VERIFY_FIRE             ),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_HEAT                   , APPCIL.MP_LogicalTypeEnum.MP_ET_HEAT                    ),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_SUPERVISORY           , APPCIL.MP_LogicalTypeEnum.MP_ET_SUPERVISORY            ),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_SMOKE                  , APPCIL.MP_LogicalTypeEnum.MP_ET_SMOKE                   ),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_ACTIVATION             , APPCIL.MP_LogicalTypeEnum.MP_ET_ACTIVATION              ),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_ACTIVATION_FAILED     , APPCIL.MP_LogicalTypeEnum.MP_ET_ACTIVATION_FAILED      ),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_TAMPER                 , APPCIL.MP_LogicalTypeEnum.MP_ET_TAMPER                  ),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_COVER_OPEN           , APPCIL.MP_LogicalTypeEnum.MP_ET_COVER_OPEN            ),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_PAPER_OUT             , APPCIL.MP_LogicalTypeEnum.MP_ET_PAPER_OUT              ),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_WARNING              , APPCIL.MP_LogicalTypeEnum.MP_ET_WARNING               ),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_TROUBLE_LIGHT          , APPCIL.MP_LogicalTypeEnum.MP_ET_TROUBLE_LIGHT           ),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_WATCHDOGRESTART       , APPCIL.MP_LogicalTypeEnum.MP_ET_WATCHDOGRESTART        ),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_ON                   , APPCIL.MP_LogicalTypeEnum.MP_ET_ON                    ),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_OFF                  , APPCIL.MP_LogicalTypeEnum.MP_ET_OFF                   ),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_POLLUTION            , APPCIL.MP_LogicalTypeEnum.MP_ET_POLLUTION             ),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_POLLUTION_LIGHT      , APPCIL.MP_LogicalTypeEnum.MP_ET_POLLUTION_LIGHT       ),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_MONITOR              , APPCIL.MP_LogicalTypeEnum.MP_ET_MONITOR               ),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_WATER                , APPCIL.MP_LogicalTypeEnum.MP_ET_WATER                 ),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_POWERFAIL             , APPCIL.MP_LogicalTypeEnum.MP_ET_POWERFAIL              ),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_MANUAL_ALARM         , APPCIL.MP_LogicalTypeEnum.MP_ET_MANUAL_ALARM          ),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_PAS_WAIT_FOR_ACK      , APPCIL.MP_LogicalTypeEnum.MP_ET_PAS_WAIT_FOR_ACK       ),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_PAS_INVESTIGATE        , APPCIL.MP_LogicalTypeEnum.MP_ET_PAS_INVESTIGATE         ),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_AC_CHANGED            , APPCIL.MP_LogicalTypeEnum.MP_ET_AC_CHANGED             ),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_AC_COUNTDOWN_STARTED , APPCIL.MP_LogicalTypeEnum.MP_ET_AC_COUNTDOWN_STARTED  ),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_AC_TAMPER             , APPCIL.MP_LogicalTypeEnum.MP_ET_AC_TAMPER              ),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_FIRE_INT             , APPCIL.MP_LogicalTypeEnum.MP_ET_FIRE_INT              ),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_ERROR                , APPCIL.MP_LogicalTypeEnum.MP_ET_ERROR                 ),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_UNKNOWN             , APPCIL.MP_LogicalTypeEnum.MP_ET_UNKNOWN              ),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_MATCHALL             , APPCIL.MP_LogicalTypeEnum.MP_ET_MATCHALL             ),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_NET_CONFIG_MISMATCH   , APPCIL.MP_LogicalTypeEnum.MP_ET_NET_CONFIG_MISMATCH    ),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_UNKNOWN_ITEM        , APPCIL.MP_LogicalTypeEnum.MP_ET_UNKNOWN_ITEM         ),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_MISSING_ITEM        , APPCIL.MP_LogicalTypeEnum.MP_ET_MISSING_ITEM         ),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_INCOMPATIBLE_SOFTWARE, APPCIL.MP_LogicalTypeEnum.MP_ET_INCOMPATIBLE_SOFTWARE ),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_INCOMPATIBLE_NET_PROTOCOL , APPCIL.MP_LogicalTypeEnum.MP_ET_INCOMPATIBLE_NET_PROTOCOL),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_INFO_ALARM           , APPCIL.MP_LogicalTypeEnum.MP_ET_INFO_ALARM            ),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_CHEMICAL            , APPCIL.MP_LogicalTypeEnum.MP_ET_CHEMICAL             ),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_WARNING_HEAT         , APPCIL.MP_LogicalTypeEnum.MP_ET_WARNING_HEAT          ),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_WARNING_SMOKE        , APPCIL.MP_LogicalTypeEnum.MP_ET_WARNING_SMOKE         ),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_WARNING_CHEMICAL      , APPCIL.MP_LogicalTypeEnum.MP_ET_WARNING_CHEMICAL       ),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_REBOOT_READY         , APPCIL.MP_LogicalTypeEnum.MP_ET_REBOOT_READY          ),
			new LogicalTypeEnumMapper.Entry( global::MP_LogicalTypeEnum.MP_ET_LASTLOGICAL          , APPCIL.MP_LogicalTypeEnum.MP_ET_LASTLOGICAL          )
		};
		
		/// <summary>
		/// MarshalAs U1 makes native callers see the bool as a single byte.
		/// </summary>
		[return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public static bool TestLoop(MP_LogicalTypeEnum value)
		{
			return LogicalTypeEnumMapper.TestLoop( value, mEntries );
		}

		[return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public static bool TestLoopNumber(MP_LogicalTypeEnum value)
		{
			return LogicalTypeEnumMapper.TestLoopNumber( value, mEntries );
		}
	}
	
	/// <summary>
	/// Holds a managed logical state and can write it into a native LogicalTypeC.
	/// </summary>
	public class LogicalType
	{
		public LogicalType(LogicalType copy)
		{
			value = copy.value;
		}
		
		public LogicalType(APPCIL.MP_LogicalTypeEnum logicalState)
		{
			value = logicalState;
		}
		
		public APPCIL.MP_LogicalTypeEnum Value
		{
			get
			{
				return value;
			}
		}
		
		/// <summary>
		/// Fills the caller-owned buffer a and returns that same pointer. No memory is allocated
		/// here, so a must point at a valid LogicalTypeC for the length of the call.
		/// </summary>
		public unsafe APP.LogicalTypeC* GetUnmanaged( APP.LogicalTypeC* a )
		{
			unsafe
			{
				CIL2CPP.csp( a, MP_LogicalTypeEnumConverter.Convert( value ) );
			}

			return a;
		}
		
		private APPCIL.MP_LogicalTypeEnum value;
	}

	/// <summary>
	/// Administrative flags of an element, kept as separate bools for marshalling. Any flag added
	/// here must also be added to both constructors.
	/// </summary>
	public class AdminState
	{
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

		/// <summary>
		/// Every flag starts false except Unknown, so a new instance reads as "state not yet known"
		/// rather than as a confirmed normal state.
		/// </summary>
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
		public bool Walktest
		{
			// Each getter and setter below marshals its bool as one byte for native code.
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
	/// Holds one byte that can come from either a logical state or a compound state. After
	/// construction it is not possible to tell which enum supplied it.
	/// </summary>
	public class CompoundState
	{
		public CompoundState(CompoundState copy)
		{
			value = copy.value;
		}

		/// <summary>
		/// The value is narrowed to a byte. A logical state whose number is above 255 loses its
		/// high bits.
		/// </summary>
		public CompoundState(MP_LogicalTypeEnum logicalValue)
		{
			value = (byte) logicalValue;
		}

		public CompoundState(MP_CompoundStateEnum compoundValue)
		{
			value = (byte) compoundValue;
		}

		public byte Value
		{
			get
			{
				return value;
			}
		}

		/// <summary>
		/// Only compound state numbers have names here. A byte that came from a logical state
		/// prints as the compound name sharing its number, or as MP_ET_COMP_INVALID if there is
		/// none.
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

	/// <summary>
	/// Generic table-driven check between the native and managed report state enums. The Convert
	/// overloads are plain casts and ignore the table.
	/// </summary>
	public class ReportStateConversionTable
	{
		public class Entry
		{
			public Entry( global::MP_ReportStateEnum numericValue, MP_ReportStateEnum stateValue )
			{
				NumericValue = numericValue;
				StateValue   = stateValue;
			}

			public global::MP_ReportStateEnum NumericValue;
			public MP_ReportStateEnum StateValue;
		}

		public static global::MP_ReportStateEnum Convert( MP_ReportStateEnum value )
		{
			return (global::MP_ReportStateEnum) value;
		}

		public static MP_ReportStateEnum Convert( global::MP_ReportStateEnum value )
		{
			return (MP_ReportStateEnum) value;
		}

		/// <summary>
		/// True when mapping a value to native through the table and back returns the starting
		/// value. A duplicated entry can make this false.
		/// </summary>
		[return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public static bool TestLoop( MP_ReportStateEnum value, Entry[] entries )
		{
			global::MP_ReportStateEnum converted = ConvertWithTable( value, entries );
			return value == ConvertWithTable( converted, entries );
		}

		/// <summary>
		/// True when the table pairs the value with a native value of the same number, which is
		/// what the casting Convert relies on.
		/// </summary>
		[return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public static bool TestLoopNumber( MP_ReportStateEnum value, Entry[] entries )
		{
			return (int) value == (int) ConvertWithTable( value, entries );
		}

		/// <summary>
		/// Linear scan that returns the first entry whose StateValue matches. The value is expected
		/// to be in entries; if it is not, index reaches entries.Length before the lookup.
		/// </summary>
		private static global::MP_ReportStateEnum ConvertWithTable( MP_ReportStateEnum value, Entry[] entries )
		{
			int index = 0;
			while ( index < entries.Length && entries[index].StateValue != value )
			{
				index++;
			}
			return entries[index].NumericValue;
		}

		/// <summary>
		/// Same first-match scan keyed by the native value. The same expectation applies: value
		/// must appear in entries.
		/// </summary>
		private static MP_ReportStateEnum ConvertWithTable( global::MP_ReportStateEnum value, Entry[] entries )
		{
			int index = 0;
			while ( index < entries.Length && entries[index].NumericValue != value )
			{
				index++;
			}
			return entries[index].StateValue;
		}
	}

	public class MP_ReportStateEnumConverter
	{
		public static APPCIL.MP_ReportStateEnum Convert( global::MP_ReportStateEnum value )
		{
			return (APPCIL.MP_ReportStateEnum) value;
		}
		
		public static global::MP_ReportStateEnum Convert( APPCIL.MP_ReportStateEnum value )
		{
			return (global::MP_ReportStateEnum) value;
		}

		/// <summary>
		/// Must list every report state exactly once, with each native and managed value at the
		/// same position, for TestLoop to hold.
		/// </summary>
		private static ReportStateConversionTable.Entry[] mEntries =
		{
			new ReportStateConversionTable.Entry( global::MP_ReportStateEnum.MP_RS_INVALID                , APPCIL.MP_ReportStateEnum.MP_RS_INVALID                ),
			new ReportStateConversionTable.Entry( global::MP_ReportStateEnum.MP_RS_DELETED                , APPCIL.MP_ReportStateEnum.MP_RS_DELETED                ),
			new ReportStateConversionTable.Entry( global::MP_ReportStateEnum.MP_RS_NEW                    , APPCIL.MP_ReportStateEnum.MP_RS_NEW                    ),
			new ReportStateConversionTable.Entry( global::MP_ReportStateEnum.MP_RS_ACKNOWLEDGED           , APPCIL.MP_ReportStateEnum.MP_RS_ACKNOWLEDGED           ),
			new ReportStateConversionTable.Entry( global::MP_ReportStateEnum.MP_RS_RESET                  , APPCIL.MP_ReportStateEnum.MP_RS_RESET                  ),
			new ReportStateConversionTable.Entry( global::MP_ReportStateEnum.MP_RS_RESET_AND_ACKNOWLEDGED , APPCIL.MP_ReportStateEnum.MP_RS_RESET_AND_ACKNOWLEDGED ),
			new ReportStateConversionTable.Entry( global::MP_ReportStateEnum.MP_RS_REMOVED                , APPCIL.MP_ReportStateEnum.MP_RS_REMOVED                ),
			new ReportStateConversionTable.Entry( global::MP_ReportStateEnum.MP_RS_LAST                   , APPCIL.MP_ReportStateEnum.MP_RS_LAST                   )
		};
		
		[return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public static bool TestLoop(MP_ReportStateEnum value)
		{
			return ReportStateConversionTable.TestLoop( value, mEntries );
		}

		[return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public static bool TestLoopNumber(MP_ReportStateEnum value)
		{
			return ReportStateConversionTable.TestLoopNumber( value, mEntries );
		}
	}
	
	public class ReportState
	{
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
		/// MP_RS_INVALID and any unlisted number both fall through to "INVALID".
		/// </summary>
		public override string ToString()
		{
			switch ( (int) value )
			{
				case ((int) MP_ReportStateEnum.MP_RS_DELETED):               return "MP_RS_DELETED";
				case ((int) MP_ReportStateEnum.MP_RS_NEW):                   return "MP_RS_NEW";
				case ((int) MP_ReportStateEnum.MP_RS_ACKNOWLEDGED):          return "MP_RS_ACKNOWLEDGED";
				case ((int) MP_ReportStateEnum.MP_RS_RESET):                 return "MP_RS_RESET";
				case ((int) MP_ReportStateEnum.MP_RS_RESET_AND_ACKNOWLEDGED):return "MP_RS_RESET_AND_ACKNOWLEDGED";
				case ((int) MP_ReportStateEnum.MP_RS_REMOVED):               return "MP_RS_REMOVED";
				case ((int) MP_ReportStateEnum.MP_RS_LAST):                  return "MP_RS_LAST";
				default:                                                     return "INVALID";
			}
		}
		
		private APPCIL.MP_ReportStateEnum value;
	}

	/// <summary>
	/// Time as whole seconds since 2000-01-01 00:00. A uint covers about 136 years from that start.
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

		public override string ToString()
		{ 	 	
			// Example: 86400 gives 2000-01-02 00:00:00. The DateTime has unspecified kind, and the
			// text follows the current culture's format.
			DateTime adjusted = new DateTime(2000, 1, 1).AddSeconds(secondsSince2000);
			return adjusted.ToString(); 	 	
		}
		
		private uint secondsSince2000;
	}

	/// <summary>
	/// Property-grid converter whose string conversions are registered at run time per type. The
	/// key is the type of the object that owns the property (context.Instance), not the type of the
	/// value being shown.
	/// </summary>
	public class ApplicationTypeConverter : TypeConverter
	{
		public delegate object Conversion(ITypeDescriptorContext context, object value);
		
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			// Only conversion to string is intercepted. Other targets, and owner types with no
			// registration, use the default TypeConverter behaviour.
			if (destinationType == typeof(string))
			{
				if ( converters.ContainsKey( context.Instance.GetType() ) )
				{
					return converters[context.Instance.GetType()](context, value);
				}
			}
			//will call ConvertTo on its base type TypeConverter
			return base.ConvertTo(context, culture, value, destinationType);
		}

		/// <summary>
		/// Registering a type again replaces its earlier converter, so only one conversion per
		/// owner type is ever kept.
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
		/// The conversion is removed only if the given delegate equals the registered one. A later
		/// registration by someone else is therefore left in place.
		/// </summary>
		public static void RemoveConversion( System.Type type, Conversion converter )
		{
			if ( converters.ContainsKey(type) && converters[type].Equals(converter))
			{
				converters.Remove(type);
			}
		}
		
		private static Dictionary<System.Type, Conversion> converters = new Dictionary<System.Type, Conversion>();
	}

	/// <summary>
	/// Shown in property grids as an expandable object. The typed properties route their text
	/// through ApplicationTypeConverter.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ReportData
	{
		/// <summary>
		/// Stores the given references as they are, without copying, so the report shares them with
		/// the caller.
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
		/// no member objects with umgReport. umgReport and its members must not be null.
		/// </summary>
		public ReportData(ReportData umgReport)
		{
			TimeStamp   timeStamp     = umgReport.mTimeStamp;
			mTimeStamp     = new TimeStamp( timeStamp );
			SIID        siid          = umgReport.mSIID;
			mSIID          = new SIID( siid );
			CompoundState logicalData = umgReport.mCompoundState;
			mCompoundState = new CompoundState( logicalData );
			ReportState state         = umgReport.mReportState;
			mReportState   = new ReportState( state );
			LORLAFEN.SeedSequenceNumber   sequenceNumber = umgReport.mSequenceNumber;
			mSequenceNumber= new LORLAFEN.SeedSequenceNumber( sequenceNumber );
			mPrimaryLineFlag = umgReport.mPrimaryLineFlag;
		}

		/// <summary>
		/// All members are left null and the flag false. Nothing shown sets them later.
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
		/// The grid text for this property comes from the conversion registered for ReportData, the
		/// owning type.
		/// </summary>
		[TypeConverter(typeof(ApplicationTypeConverter))]
		public LORLAFEN.SeedSequenceNumber SequenceNumber
		{
			get
			{
				return mSequenceNumber;
			}
		}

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
		/// The grid's one-line summary of a report shows only its SIID.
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
