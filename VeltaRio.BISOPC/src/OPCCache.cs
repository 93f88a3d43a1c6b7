using System;
using System.Collections;

using VeltaRio.OPCServer;
using FSM5000FSIAPI.Version4;

namespace VeltaRio.BISOPC
{
	/// <summary>
	/// The BIS OPC server needs a comprehensive informal database, contained in this cache.
	/// The  address, system state, sequence number, time stamp and other informations are 
	/// stored here.
	/// </summary>
	internal class OPCCache : Hashtable
	{
		private IOPCServer opcServer;
		private TimeSpan deltaTime;

		/// <summary>
		/// The seed of the FSIController is attached to the absolute coordinated universal time.
		/// </summary>
		internal TimeSpan DeltaTime
		{
			set 
			{
				deltaTime = value;
			}
		}

		private IStateMapper lzStateMapper;

		/// <summary>
		/// Null arguments are only logged. A null opcServer fails later, at the first add, remove
		/// or update.
		/// </summary>
		public OPCCache(IOPCServer opcServer,IStateMapper lzStateMapper)
		{
			this.opcServer = opcServer;
			this.lzStateMapper = lzStateMapper;
			if (opcServer == null)
			{
				Trace.Tracer.TraceError("OPC Server Cache has ge null of opcServer ref");
			}

			if (lzStateMapper == null)
			{
				Trace.Tracer.TraceError("OPC Server Cache has ge null of lzStateMapper ref"); 
			}
		}

		/// <summary>
		/// Hashtable.Add throws on a duplicate path. COMMCONTROL items are cached but reach the
		/// server only when a non-normal state arrives.
		/// </summary>
		public void AddDeviceItem(string path, DeviceItem deviceItem)
		{
			Add(path,deviceItem);
			// A Service Interface with expected SId will be added to the
			// OPC-Server. The SId is required by older client-programs.
			if (deviceItem.SIID == null || deviceItem.SIID.SIType != SIType.COMMCONTROL)
			{
				opcServer.AddDeviceItem(path,deviceItem);
			}
		}

		/// <summary>
		/// Unknown paths are ignored.
		/// </summary>
		public void RemoveDeviceItem(string path)
		{
			if (ContainsKey(path))
			{
				Remove(path);
				opcServer.RemoveDeviceItem(path);
			}
		}

		/// <summary>
		/// Afterwards the next value of every item is published even if it is unchanged.
		/// </summary>
		internal void ResetItems()
		{
			foreach (DeviceItem device in Values)
			{
				device.Synchronized = false;
				device.LastSequenceNumber = SeedSequenceNumber.NullValue();
			}
		}

		public void SetDeviceItemValue(SIID address, SICompoundState state, SeedSequenceNumber sequenceNumber, DateTime timeStamp)
		{
            string path = SI.CreatePathForAddress(address);

			DeviceItem deviceItem = GetDeviceItem(path);
			if (deviceItem != null)
			{
				// An equal sequence number is accepted, so a repeated report still goes through.
				// Older ones are only logged.
				if (sequenceNumber > deviceItem.LastSequenceNumber || sequenceNumber.Equals(deviceItem.LastSequenceNumber))
				{
					SetDeviceItemValueInternal(deviceItem, state, sequenceNumber, timeStamp);
				}
				else
				{
					Trace.Tracer.TraceError(
						String.Format("Invalid SeqNbr: old:{2} new:{3} address: {0}, reported state: {1}",path,state,deviceItem.LastSequenceNumber,sequenceNumber));
				}

			}
			else
			{
				Trace.Tracer.TraceDebug(path+" not in OPC cache");
			}
		}


		/// <summary>
		/// If the update happens, the stored sequence number becomes the null value.
		/// </summary>
		public void SetDeviceItemValue(string path, SICompoundState state, DateTime timeStamp)
		{
			DeviceItem deviceItem = GetDeviceItem(path);
			if (deviceItem != null)
			{
				SeedSequenceNumber nullNumber = SeedSequenceNumber.NullValue();
				SetDeviceItemValueInternal(deviceItem, state, nullNumber, timeStamp);
			}
			else
			{
				Trace.Tracer.TraceDebug(path + " not in OPC cache");
			}
		}

		public void SetDeviceItemValue(string path, SICompoundState state)
		{
			// correct time with delta time, which has been initialized in seed-command
			// using the unit time as second.
			DateTime timeStamp = DateTime.Now - deltaTime;

			SetDeviceItemValue(path, state, timeStamp);
		}

		private void SetDeviceItemValueInternal(DeviceItem deviceItem, SICompoundState state, SeedSequenceNumber sequenceNumber, DateTime timeStamp)
		{
			

			string newDeviceValue="";


			// Error items and unknown item types publish the raw state byte. BIS items publish a
			// mapped LZ.
			if (deviceItem is ErrorItem)
			{
				newDeviceValue = ((byte)(state)).ToString();
			}
			else if (deviceItem is BISItem)
			{
				// Calculation of the BIS-LZ-Value and set the ADI bits

				// In der MPC5000-Service Interface sind für die einzelnen detektoren keine FuncType
				// enthalten.

                BISItem bisItem = (BISItem)deviceItem;
				FunctionType fType = (FunctionType) bisItem.DetectorTypeID;

				LzStateChangeData lzData=null;
				ushort lzValue=0;

				// State 0 is published without a lookup, and the ADI flags are left as they were.
				if( state == SICompoundState.Undefined )
				{
					newDeviceValue = ((byte) state).ToString();
				}
				else
				{
					// '-1', da FType-Wert der OPC-DLL um 1 höher als Mapping
					lzData = lzStateMapper.DoStateConversion((FunctionType)((int)fType-1), (byte) state);
					if (lzData != null)
					{
						// Es wurde ein Lz gefunden.
						lzValue = lzData.Lz;

						// Setzen der ADI-Bits.
                        bisItem.ADI_Report = lzData.Adi.ReportFlag;
                        bisItem.ADI_Delete = lzData.Adi.DeleteFlag;
                        bisItem.ADI_Print = lzData.Adi.PrintFlag;
					}
					else
					{
						// With no mapping, a fixed 12 is published with all ADI flags set, so the
						// item is still updated.
						lzValue = 12;
						// Entweder Hilfspunkt-LZ, dann Meldung, sollte nicht kommen oder
						// langsamer LZ... also Stoerung
                        bisItem.ADI_Report = true;
                        bisItem.ADI_Delete = true;
                        bisItem.ADI_Print = true;
						
						Trace.Tracer.TraceError(string.Format("State mapping not found for function type: {0} with state: {1}", fType,state));
					}

					newDeviceValue = lzValue.ToString();
				}
			}
			else
			{
				newDeviceValue = ((byte) state).ToString();
			}


			bool doUpdate = true;
			
			// Add Device item if expected and state <> SICompoundState.NORMAL_MESSAGE
			if (deviceItem.Value.Equals(newDeviceValue))
			{
				// only update if the deviceItem is unknown to client
				if ( deviceItem.Synchronized )
				{
					doUpdate = false;
				}
			}

			// For COMMCONTROL a normal state is never published, even when changed. Any other
			// state registers the item with the server first.
			if (deviceItem.SIID != null && deviceItem.SIID.SIType == SIType.COMMCONTROL)
			{
			    if (state == SICompoundState.NORMAL_MESSAGE)
			    {
			        doUpdate = false;
			    }
			    else
			    {
					opcServer.AddDeviceItem(deviceItem.Path,deviceItem);
			    }
			}

			// correct time with delta time, which has been initialized in seed-command
			// using the unit time as second.
			DateTime localTime = DateTime.Now.ToLocalTime() - deltaTime;
			// update the OPC value
			// set device item synchronized to true, so that a registered client
			// is updated also without changes in the hash table.
			

			if (doUpdate)
			{
				// All fields are set before UpdateDeviceItem, so the server reads the new value
				// and time together.
				deviceItem.Value = newDeviceValue;
				deviceItem.LastSequenceNumber = sequenceNumber;
				deviceItem.TimeStamp = timeStamp;
				deviceItem.Synchronized = true;
				opcServer.UpdateDeviceItem(deviceItem.Path);

                Trace.Tracer.TraceInfo(
                                   String.Format("address: {0}, new state (LZ if BIS item): {1}, time: {2}",
                                        deviceItem.Path, newDeviceValue, localTime));
			}
			else
			{
                Trace.Tracer.TraceDebug(
                                   String.Format("address: {0}, new state (LZ if BIS item): {1}, time: {2} was suppressed.",
                                        deviceItem.Path, newDeviceValue, localTime));
			}

			
			
		}

		
		/// <summary>
		/// Returns null for an unknown path or a value that is not a DeviceItem.
		/// </summary>
		public DeviceItem GetDeviceItem(string path)
		{
			DeviceItem deviceItem = null;

			if (ContainsKey(path))
			{
				deviceItem = this[path] as DeviceItem; 
			}

			return deviceItem;
		}


		/// <summary>
		/// Hashtable order is undefined, so with several matches any one may come back, and null
		/// when none match. A prefix "X 1" also matches "X 12".
		/// </summary>
		public DeviceItem GetFirstDeviceItemOfGroup(string beginOfPath)
		{
			DeviceItem searchedItem=null;

			foreach (string path in Keys)
			{
				if (path.StartsWith(beginOfPath))
				{
					searchedItem = this[path] as DeviceItem;
					break;
				}
			}

			return searchedItem;
		}
	}
}
