/*
 * Decides, for one panel, what to do with each incoming event and which state follows. The
 * constructor builds a fixed table of (state, event, handler, next state) rows, binding every
 * handler to a method of the given Activity. ProcessEvent scans that table for the caller's
 * current state and event, runs the matching handler on the device message, traces the step, and
 * returns the next state. The class stores no current state of its own. The caller must keep the
 * returned state and pass it back on the next call, or the machine loses its place.
 */
using System;

using FSM5000FSI.Interfaces;

namespace FSM5000FSI.Backend
{
    /// <summary>
    /// One row of the panel state table: in fromState, msgEvent runs handleMessage (null means no
    /// action) and moves to toState.
    /// </summary>
    internal struct PCStateTransition
    {
        /// <summary>
        /// Compared by equality with the state passed to ProcessEvent; only rows whose fromState
        /// equals it are considered at all.
        /// </summary>
        internal PCState fromState;
        /// <summary>
        /// The event this row answers; the value PCE_DEFAULT makes the row a wildcard for any event
        /// in fromState, which is why such rows must follow the exact ones.
        /// </summary>
        internal PCEvent msgEvent;
        /// <summary>
        /// Called with the DeviceMessage given to ProcessEvent; a null here means the row only
        /// changes (or keeps) the state, and the trace shows "&lt;NULL&gt;" in place of a name.
        /// </summary>
        internal HandleMessageFunction handleMessage;
        /// <summary>
        /// Becomes the return value of ProcessEvent once the handler has returned; many rows set it
        /// equal to fromState, so the event is handled without leaving the state.
        /// </summary>
        internal PCState toState;

        /// <summary>
        /// Parameters follow the same column order as the table rows, so each row in the
        /// constructor reads as from-state, event, handler, to-state.
        /// </summary>
        internal PCStateTransition(PCState fromState, PCEvent msgEvent, HandleMessageFunction handleMessage, PCState toState)
        {
            this.fromState = fromState;
            this.msgEvent = msgEvent;
            this.handleMessage = handleMessage;
            this.toState = toState;
        }
    }

    /// <summary>
    /// Table-driven state machine for one panel; the handlers are methods of the Activity passed
    /// in.
    /// </summary>
    internal class FAPanelCommunication
    {
        /// <summary>
        /// Built once by the constructor and only read afterwards; its row order is significant
        /// because ProcessEvent takes the first row that matches.
        /// </summary>
        private PCStateTransition[] stt;
        /// <summary>
        /// Every delegate in the table is created from this instance while the constructor runs, so
        /// all handlers act on the same Activity for the life of this object.
        /// </summary>
        Activity act;

        internal FAPanelCommunication(Activity activity)
        {
            // Has to be assigned before the table is built, since each new
            // HandleMessageFunction(act.X) reads act at that moment.
            act = activity;

            // Rows are searched in order and the first match wins, and PCE_DEFAULT matches any
            // event, so each state's DEFAULT row must stay last among that state's rows or it
            // hides the rows after it.
            stt = new PCStateTransition[] 
            {
                new PCStateTransition(PCState.PCS_UNKNOWN,         PCEvent.PCE_SWCOMPATIBLE,         new HandleMessageFunction(act.SendSoftwareVersionInfo),        PCState.PCS_UNKNOWN       ),
                new PCStateTransition(PCState.PCS_UNKNOWN,         PCEvent.PCE_SWINCOMPATIBLE,       new HandleMessageFunction(act.SendSoftwareVersionInfo),        PCState.PCS_INCOMPATIBLE  ),
                new PCStateTransition(PCState.PCS_UNKNOWN,         PCEvent.PCE_MISSED,               null,                                                          PCState.PCS_UNKNOWN       ),
                new PCStateTransition(PCState.PCS_UNKNOWN,         PCEvent.PCE_DETECTED,             new HandleMessageFunction(act.RequestAssignment),              PCState.PCS_ASSIGNMENT    ),
                new PCStateTransition(PCState.PCS_UNKNOWN,         PCEvent.PCE_SETUPERROR,           new HandleMessageFunction(act.RemovePanel),                   PCState.PCS_UNASSIGNED    ),
                new PCStateTransition(PCState.PCS_UNKNOWN,         PCEvent.PCE_CHECKCONFIG,          new HandleMessageFunction(act.RequestConfigChecksum),         PCState.PCS_CONFIGCHECKSUM),
                new PCStateTransition(PCState.PCS_UNKNOWN,         PCEvent.PCE_REQUESTCONFIG,        new HandleMessageFunction(act.RequestAssignment),              PCState.PCS_ASSIGNMENT    ),
                new PCStateTransition(PCState.PCS_UNKNOWN,         PCEvent.PCE_DEFAULT,              new HandleMessageFunction(act.TraceUnexpectedEvent),           PCState.PCS_UNKNOWN       ),
                new PCStateTransition(PCState.PCS_INCOMPATIBLE,    PCEvent.PCE_SWCOMPATIBLE,         new HandleMessageFunction(act.SendSoftwareVersionInfo),        PCState.PCS_UNKNOWN       ),
                new PCStateTransition(PCState.PCS_INCOMPATIBLE,    PCEvent.PCE_SWINCOMPATIBLE,       null,                                                          PCState.PCS_INCOMPATIBLE  ),
                new PCStateTransition(PCState.PCS_INCOMPATIBLE,    PCEvent.PCE_MISSED,               null,                                                          PCState.PCS_INCOMPATIBLE  ),
                new PCStateTransition(PCState.PCS_INCOMPATIBLE,    PCEvent.PCE_DETECTED,             null,                                                          PCState.PCS_INCOMPATIBLE  ),
                new PCStateTransition(PCState.PCS_INCOMPATIBLE,    PCEvent.PCE_DEFAULT,              null,                                                          PCState.PCS_INCOMPATIBLE  ),
                new PCStateTransition(PCState.PCS_MISSED,          PCEvent.PCE_SWCOMPATIBLE,         new HandleMessageFunction(act.SendSoftwareVersionInfo),        PCState.PCS_UNKNOWN       ),
                new PCStateTransition(PCState.PCS_MISSED,          PCEvent.PCE_SWINCOMPATIBLE,       new HandleMessageFunction(act.SendSoftwareVersionInfo),        PCState.PCS_INCOMPATIBLE  ),
                new PCStateTransition(PCState.PCS_MISSED,          PCEvent.PCE_MISSED,               null,                                                          PCState.PCS_MISSED        ),
                new PCStateTransition(PCState.PCS_MISSED,          PCEvent.PCE_DETECTED,             new HandleMessageFunction(act.RequestAssignment),              PCState.PCS_ASSIGNMENT    ),
                new PCStateTransition(PCState.PCS_MISSED,          PCEvent.PCE_SETUPERROR,           new HandleMessageFunction(act.RemovePanel),                   PCState.PCS_UNASSIGNED    ),
                new PCStateTransition(PCState.PCS_MISSED,          PCEvent.PCE_CHECKCONFIG,          new HandleMessageFunction(act.RequestConfigChecksum),         PCState.PCS_CONFIGCHECKSUM),
                new PCStateTransition(PCState.PCS_MISSED,          PCEvent.PCE_REQUESTCONFIG,        new HandleMessageFunction(act.RequestAssignment),              PCState.PCS_ASSIGNMENT    ),
                new PCStateTransition(PCState.PCS_MISSED,          PCEvent.PCE_DEFAULT,              new HandleMessageFunction(act.TraceUnexpectedEvent),           PCState.PCS_MISSED        ),
                new PCStateTransition(PCState.PCS_UNASSIGNED,      PCEvent.PCE_SWCOMPATIBLE,         new HandleMessageFunction(act.SendSoftwareVersionInfo),        PCState.PCS_UNASSIGNED    ),
                new PCStateTransition(PCState.PCS_UNASSIGNED,      PCEvent.PCE_SWINCOMPATIBLE,       new HandleMessageFunction(act.SendSoftwareVersionInfo),        PCState.PCS_INCOMPATIBLE  ),
                new PCStateTransition(PCState.PCS_UNASSIGNED,      PCEvent.PCE_MISSED,               null,                                                          PCState.PCS_UNKNOWN       ),
                new PCStateTransition(PCState.PCS_UNASSIGNED,      PCEvent.PCE_DETECTED,             null,                                                          PCState.PCS_UNASSIGNED    ),
                new PCStateTransition(PCState.PCS_UNASSIGNED,      PCEvent.PCE_DEFAULT,              null,                                                          PCState.PCS_UNASSIGNED    ),
                new PCStateTransition(PCState.PCS_ASSIGNMENT,      PCEvent.PCE_SWCOMPATIBLE,         new HandleMessageFunction(act.SendSoftwareVersionInfo),        PCState.PCS_ASSIGNMENT    ),
                new PCStateTransition(PCState.PCS_ASSIGNMENT,      PCEvent.PCE_SWINCOMPATIBLE,       new HandleMessageFunction(act.SendSoftwareVersionInfo),        PCState.PCS_INCOMPATIBLE  ),
                new PCStateTransition(PCState.PCS_ASSIGNMENT,      PCEvent.PCE_MISSED,          new HandleMessageFunction(act.SetCommunicationState),          PCState.PCS_UNKNOWN       ),
                new PCStateTransition(PCState.PCS_ASSIGNMENT,      PCEvent.PCE_DETECTED,             null,                                                          PCState.PCS_ASSIGNMENT    ),
                new PCStateTransition(PCState.PCS_ASSIGNMENT,      PCEvent.PCE_SETUPERROR,           new HandleMessageFunction(act.RemovePanel),                   PCState.PCS_UNASSIGNED    ),
                new PCStateTransition(PCState.PCS_ASSIGNMENT,      PCEvent.PCE_CHECKCONFIG,          new HandleMessageFunction(act.RequestConfigChecksum),         PCState.PCS_CONFIGCHECKSUM),
                new PCStateTransition(PCState.PCS_ASSIGNMENT,      PCEvent.PCE_REQUESTCONFIG,        new HandleMessageFunction(act.RequestAssignment),              PCState.PCS_ASSIGNMENT    ),
                new PCStateTransition(PCState.PCS_ASSIGNMENT,      PCEvent.PCE_DEFAULT,              new HandleMessageFunction(act.TraceUnexpectedEvent),           PCState.PCS_ASSIGNMENT    ),
                new PCStateTransition(PCState.PCS_CONFIGCHECKSUM,  PCEvent.PCE_SWCOMPATIBLE,         new HandleMessageFunction(act.SendSoftwareVersionInfo),        PCState.PCS_CONFIGCHECKSUM),
                new PCStateTransition(PCState.PCS_CONFIGCHECKSUM,  PCEvent.PCE_MISSED,          new HandleMessageFunction(act.SetCommunicationState),          PCState.PCS_UNKNOWN       ),
                new PCStateTransition(PCState.PCS_CONFIGCHECKSUM,  PCEvent.PCE_DETECTED,             null,                                                          PCState.PCS_CONFIGCHECKSUM),
                new PCStateTransition(PCState.PCS_CONFIGCHECKSUM,  PCEvent.PCE_SETUPERROR,           new HandleMessageFunction(act.RemovePanel),                   PCState.PCS_UNASSIGNED    ),
                new PCStateTransition(PCState.PCS_CONFIGCHECKSUM,  PCEvent.PCE_CHECKCONFIG,          new HandleMessageFunction(act.TraceUnexpectedEvent),           PCState.PCS_CONFIGCHECKSUM),
                new PCStateTransition(PCState.PCS_CONFIGCHECKSUM,  PCEvent.PCE_REQUESTCONFIG,        new HandleMessageFunction(act.RequestAssignment),              PCState.PCS_ASSIGNMENT    ),
                new PCStateTransition(PCState.PCS_CONFIGCHECKSUM,  PCEvent.PCE_CONFIGMISSING,        new HandleMessageFunction(act.RequestItemTypes),               PCState.PCS_CONFIGCYCLE   ),
                new PCStateTransition(PCState.PCS_CONFIGCHECKSUM,  PCEvent.PCE_CONFIGVALID,          new HandleMessageFunction(act.BeginSynchronization),           PCState.PCS_SYNCHRONIZATION),
                new PCStateTransition(PCState.PCS_CONFIGCHECKSUM,  PCEvent.PCE_DEFAULT,              new HandleMessageFunction(act.TraceUnexpectedEvent),           PCState.PCS_CONFIGCHECKSUM),
                new PCStateTransition(PCState.PCS_CONFIGCYCLE,     PCEvent.PCE_SWCOMPATIBLE,         new HandleMessageFunction(act.SendSoftwareVersionInfo),        PCState.PCS_CONFIGCYCLE   ),
                new PCStateTransition(PCState.PCS_CONFIGCYCLE,     PCEvent.PCE_MISSED,          new HandleMessageFunction(act.SetCommunicationState),          PCState.PCS_UNKNOWN       ),
                new PCStateTransition(PCState.PCS_CONFIGCYCLE,     PCEvent.PCE_DETECTED,             null,                                                          PCState.PCS_CONFIGCYCLE   ),
                new PCStateTransition(PCState.PCS_CONFIGCYCLE,     PCEvent.PCE_SETUPERROR,           new HandleMessageFunction(act.RemovePanel),                   PCState.PCS_UNASSIGNED    ),
                new PCStateTransition(PCState.PCS_CONFIGCYCLE,     PCEvent.PCE_CHECKCONFIG,          new HandleMessageFunction(act.TraceUnexpectedEvent),           PCState.PCS_CONFIGCYCLE   ),
                new PCStateTransition(PCState.PCS_CONFIGCYCLE,     PCEvent.PCE_REQUESTCONFIG,        new HandleMessageFunction(act.RequestAssignment),              PCState.PCS_ASSIGNMENT    ),
                new PCStateTransition(PCState.PCS_CONFIGCYCLE,     PCEvent.PCE_ITEMTYPESRECEIVED,    new HandleMessageFunction(act.ProcessItemTypes),               PCState.PCS_CONFIGCYCLE   ),
                new PCStateTransition(PCState.PCS_CONFIGCYCLE,     PCEvent.PCE_ITEMLISTRECEIVED,     new HandleMessageFunction(act.ProcessItems),                 PCState.PCS_CONFIGCYCLE   ),
                new PCStateTransition(PCState.PCS_CONFIGCYCLE,     PCEvent.PCE_CONFIGCOMPLETED,      new HandleMessageFunction(act.RequestConfigChecksum),         PCState.PCS_CONFIGFINISH  ),
                new PCStateTransition(PCState.PCS_CONFIGCYCLE,     PCEvent.PCE_DEFAULT,              new HandleMessageFunction(act.TraceUnexpectedEvent),           PCState.PCS_CONFIGCYCLE   ),
                new PCStateTransition(PCState.PCS_CONFIGFINISH,    PCEvent.PCE_SWCOMPATIBLE,         new HandleMessageFunction(act.SendSoftwareVersionInfo),        PCState.PCS_CONFIGFINISH  ),
                new PCStateTransition(PCState.PCS_CONFIGFINISH,    PCEvent.PCE_MISSED,          new HandleMessageFunction(act.SetCommunicationState),          PCState.PCS_UNKNOWN       ),
                new PCStateTransition(PCState.PCS_CONFIGFINISH,    PCEvent.PCE_DETECTED,             null,                                                          PCState.PCS_CONFIGFINISH  ),
                new PCStateTransition(PCState.PCS_CONFIGFINISH,    PCEvent.PCE_SETUPERROR,           new HandleMessageFunction(act.RemovePanel),                   PCState.PCS_UNASSIGNED    ),
                new PCStateTransition(PCState.PCS_CONFIGFINISH,    PCEvent.PCE_CHECKCONFIG,          new HandleMessageFunction(act.TraceUnexpectedEvent),           PCState.PCS_CONFIGFINISH  ),
                new PCStateTransition(PCState.PCS_CONFIGFINISH,    PCEvent.PCE_REQUESTCONFIG,        new HandleMessageFunction(act.RequestAssignment),              PCState.PCS_ASSIGNMENT    ),
                new PCStateTransition(PCState.PCS_CONFIGFINISH,    PCEvent.PCE_CONFIGMISSING,        new HandleMessageFunction(act.SavePanelConfigAndBeginSynchronization),PCState.PCS_SYNCHRONIZATION),
                new PCStateTransition(PCState.PCS_CONFIGFINISH,    PCEvent.PCE_CONFIGVALID,          new HandleMessageFunction(act.BeginSynchronization),           PCState.PCS_SYNCHRONIZATION),
                new PCStateTransition(PCState.PCS_CONFIGFINISH,    PCEvent.PCE_DEFAULT,              new HandleMessageFunction(act.TraceUnexpectedEvent),           PCState.PCS_CONFIGFINISH  ),
                new PCStateTransition(PCState.PCS_SYNCHRONIZATION, PCEvent.PCE_SWCOMPATIBLE,         new HandleMessageFunction(act.SendSoftwareVersionInfo),        PCState.PCS_SYNCHRONIZATION),
                new PCStateTransition(PCState.PCS_SYNCHRONIZATION, PCEvent.PCE_MISSED,          new HandleMessageFunction(act.SetCommunicationState),          PCState.PCS_MISSED        ),
                new PCStateTransition(PCState.PCS_SYNCHRONIZATION, PCEvent.PCE_DETECTED,             null,                                                          PCState.PCS_SYNCHRONIZATION),
                new PCStateTransition(PCState.PCS_SYNCHRONIZATION, PCEvent.PCE_SETUPERROR,           new HandleMessageFunction(act.RemovePanel),                   PCState.PCS_UNASSIGNED    ),
                new PCStateTransition(PCState.PCS_SYNCHRONIZATION, PCEvent.PCE_CHECKCONFIG,          new HandleMessageFunction(act.TraceUnexpectedEvent),           PCState.PCS_SYNCHRONIZATION),
                new PCStateTransition(PCState.PCS_SYNCHRONIZATION, PCEvent.PCE_REQUESTCONFIG,        new HandleMessageFunction(act.RequestAssignment),              PCState.PCS_ASSIGNMENT    ),
                new PCStateTransition(PCState.PCS_SYNCHRONIZATION, PCEvent.PCE_BEGINSYNC,            new HandleMessageFunction(act.BeginSynchronization),           PCState.PCS_SYNCHRONIZATION),
                new PCStateTransition(PCState.PCS_SYNCHRONIZATION, PCEvent.PCE_STATECHANGE,          new HandleMessageFunction(act.SetState),                   PCState.PCS_SYNCHRONIZATION),
                new PCStateTransition(PCState.PCS_SYNCHRONIZATION, PCEvent.PCE_ENDSYNC,              new HandleMessageFunction(act.EndSynchronization),             PCState.PCS_IDLE          ),
                new PCStateTransition(PCState.PCS_SYNCHRONIZATION, PCEvent.PCE_COMMAND,              new HandleMessageFunction(act.SendCommand),                            PCState.PCS_SYNCHRONIZATION),
                new PCStateTransition(PCState.PCS_SYNCHRONIZATION, PCEvent.PCE_DEFAULT,              new HandleMessageFunction(act.TraceUnexpectedEvent),           PCState.PCS_SYNCHRONIZATION),
                new PCStateTransition(PCState.PCS_IDLE,            PCEvent.PCE_SWCOMPATIBLE,         new HandleMessageFunction(act.SendSoftwareVersionInfo),        PCState.PCS_IDLE          ),
                new PCStateTransition(PCState.PCS_IDLE,            PCEvent.PCE_MISSED,          new HandleMessageFunction(act.SetCommunicationState),          PCState.PCS_MISSED        ),
                new PCStateTransition(PCState.PCS_IDLE,            PCEvent.PCE_DETECTED,             null,                                                          PCState.PCS_IDLE          ),
                new PCStateTransition(PCState.PCS_IDLE,            PCEvent.PCE_SETUPERROR,           new HandleMessageFunction(act.RemovePanel),                   PCState.PCS_UNASSIGNED    ),
                new PCStateTransition(PCState.PCS_IDLE,            PCEvent.PCE_CHECKCONFIG,          new HandleMessageFunction(act.TraceUnexpectedEvent),           PCState.PCS_IDLE          ),
                new PCStateTransition(PCState.PCS_IDLE,            PCEvent.PCE_REQUESTCONFIG,        new HandleMessageFunction(act.RequestAssignment),              PCState.PCS_ASSIGNMENT    ),
                new PCStateTransition(PCState.PCS_IDLE,            PCEvent.PCE_BEGINSYNC,            new HandleMessageFunction(act.BeginSynchronization),           PCState.PCS_SYNCHRONIZATION),
                new PCStateTransition(PCState.PCS_IDLE,            PCEvent.PCE_STATECHANGE,          new HandleMessageFunction(act.SetState),                                PCState.PCS_IDLE          ),
                new PCStateTransition(PCState.PCS_IDLE,            PCEvent.PCE_COMMAND,              new HandleMessageFunction(act.SendCommand),                            PCState.PCS_IDLE          ),
                new PCStateTransition(PCState.PCS_IDLE,            PCEvent.PCE_DEFAULT,              new HandleMessageFunction(act.TraceUnexpectedEvent),           PCState.PCS_IDLE          ),
            };
        }

        /// <summary>
        /// Returns the new state, or cst unchanged when no row matches; devmsg is passed to the
        /// handler as it is.
        /// </summary>
        public PCState ProcessEvent(PCState cst, PCEvent mev, DeviceMessage devmsg)
        {
            // Only written and used once a row matches; it holds the handler's short name or
            // "<NULL>" for the debug trace.
            string handlerName = "";
            // Declared outside the loop so its value after the loop still tells whether the scan
            // ended by break (a match) or by running off the end of the table.
            int i;

            // Linear scan in table order. For example, with cst PCS_CONFIGCHECKSUM and mev
            // PCE_CONFIGVALID, the exact row runs BeginSynchronization and yields
            // PCS_SYNCHRONIZATION. With cst PCS_CONFIGCHECKSUM and mev PCE_BEGINSYNC there is no
            // exact row, so that state's DEFAULT row runs TraceUnexpectedEvent and the state stays
            // PCS_CONFIGCHECKSUM. With cst PCS_INCOMPATIBLE and mev PCE_CHECKCONFIG, the DEFAULT
            // row there has no handler, so nothing runs and the state stays PCS_INCOMPATIBLE.
            for (i = 0; i < stt.Length; i++)
            {
                // A DEFAULT row also matches when mev is itself PCE_DEFAULT, as do exact matches.
                if (stt[i].fromState == cst)
                    if (stt[i].msgEvent == mev || stt[i].msgEvent == PCEvent.PCE_DEFAULT)
                    {
                        // The name is worked out only for rows that have a handler, because
                        // reading Method on a null delegate would throw.
                        if (stt[i].handleMessage != null)
                        {
                            // Trims the reflected method signature down to its bare name for the
                            // trace, e.g. "Void RequestAssignment(DeviceMessage)" becomes
                            // "RequestAssignment".
                            handlerName = stt[i].handleMessage.Method.ToString();
                            // MethodInfo.ToString puts the parameter list in parentheses after the
                            // method name, so '(' is present and everything from it onward is cut
                            // off.
                            handlerName = handlerName.Substring(0, handlerName.IndexOf('('));
                            // Keeps only what follows the last dot. When the remaining text has no
                            // dot, LastIndexOf returns -1, and the +1 turns that into 0, so
                            // Substring keeps the whole string instead of failing.
                            handlerName = handlerName.Substring(handlerName.LastIndexOf('.') + 1);
                        }
                        else 
                        {
                            // Marks rows that deliberately do nothing, so the trace still shows
                            // that the event was matched and the state was set.
                            handlerName = "<NULL>";
                        }
                        // Traces mev, not the row's event, so a DEFAULT match still shows the real
                        // incoming event.
                        Trace.Tracer.TraceDebug("State Transition: (" + stt[i].fromState.ToString() + ", " + mev.ToString() + ") --> (" + stt[i].toState.ToString() + ", " + handlerName + ")");

                        // Tested again rather than reusing the earlier branch, so that the trace
                        // line above is written for every matched row before any handler code
                        // runs.
                        if (stt[i].handleMessage != null)
                        {
                            // The handler runs before the state changes, and if it throws, the
                            // state is not updated.
                            stt[i].handleMessage(devmsg);
                        }
                        // Overwrites the caller's state only after the handler has finished; in a
                        // self-loop row such as (PCS_IDLE, PCE_COMMAND) the value written is the
                        // same state.
                        cst = stt[i].toState;
                        // Stops at the first match, so each call runs at most one handler and
                        // moves by exactly one row even when a DEFAULT row further down would also
                        // match.
                        break;
                    }
            }

            // i reaches stt.Length only when the loop ends without break, meaning no row matched.
            if (i >= stt.Length)
            {
                // Every state that appears in the table has a DEFAULT row, so this is reached only
                // for a cst that is no row's fromState; cst is then still the input value, and
                // that is what gets traced and returned.
                Trace.Tracer.TraceError("State Transition not found for (" + cst.ToString() + ", " + mev.ToString() + ")");
            }
            // Either the matched row's toState or the unchanged input; the caller has to store it
            // for the next event, since the table itself does not change.
            return cst;
        }
    }
}
