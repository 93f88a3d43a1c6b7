/*
 * Converts compound-state codes into state codes in the 600 range, and hands any code it does not
 * recognise to another mapper. The constructor loads the fixed table of state/value pairs into a
 * dictionary, and the dictionary is only read after that. DoStateConversion turns the incoming
 * byte into a compound state and looks it up. A hit returns the table value plus 600; a miss
 * returns whatever the next mapper in the chain returns. Because the dictionary is filled in the
 * constructor, the table is complete before any conversion can run.
 */
using System;
using System.Collections.Generic;

namespace VeltaRio.BISOPC
{
    /// <summary>
    /// Pairs one compound state with its target value, and is used only to write the mapping table
    /// as a readable list before it goes into the dictionary.
    /// </summary>
    internal struct CompoundStateValue
    {
        /// <summary>
        /// Dictionary key, so each state can appear only once in the table.
        /// </summary>
        internal FSM5000FSIAPI.Version4.SICompoundState cst;
        /// <summary>
        /// Offset within the 600 range; the table uses 0 to 60, skipping 39 and 40, so this mapper
        /// never produces 639 or 640.
        /// </summary>
        internal byte val;
        /// <summary>
        /// Plain field assignment, with no check on either value.
        /// </summary>
        internal CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState cst, byte val)
        { this.cst = cst; this.val = val; }
    }

    /// <summary>
    /// One link in a chain of mappers: it answers the states in its table and passes every other
    /// state to the mapper it was given.
    /// </summary>
    class BIS600StateMapper : IStateMapper
    {
        /// <summary>
        /// Receives every state missing from the table; DoStateConversion calls it without a null
        /// check, so it must be set whenever unlisted states can arrive.
        /// </summary>
        private IStateMapper furtherStateMapper ;
        /// <summary>
        /// Each compound state must appear only once, because the constructor adds them all to a
        /// dictionary and a duplicate key throws. Several states may share one target value.
        /// </summary>
        private CompoundStateValue[] statelist = new CompoundStateValue[] {
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.Undefined, 0),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.Neutral, 1),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.Suspended, 2),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.Occupied, 3),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.RequiredOnSystemDemand, 4),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.DefectiveOrGloballyRequired, 5),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.DefectiveOrSelectivelyRequired, 6),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.IndividualTestRequired, 7),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.GloballyBlockedOrLocallyBlocked, 8),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.GloballyBlockedOrLocallyDefective, 9),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.GloballyBlockedOrLocallyRequired, 10),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.GloballyDefectiveOrLocallyBlocked, 11),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.GloballyDefectiveOrLocallyDefective, 12),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.GloballyDefectiveOrLocallyRequired, 13),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.GloballyRequiredOrLocallyBlocked, 14),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.GloballyRequiredOrLocallyDefective, 15),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.GloballyRequiredOrLocallyRequired, 16),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.LocallyBlockedNeutral_GloballyIndividualTestPending, 17),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.LocallyBlockedNeutral_GloballyNeutral, 18),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.LocallyBlockedNeutral_GloballyOccupied, 19),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.LocallyBlockedNeutral_GloballyPending, 20),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.LocallyBlockedNeutral_GloballySuspended, 21),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.LocallyBlockedOccupied_GloballyIndividualTestPending, 22),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.LocallyBlockedOccupied_GloballyNeutral, 23),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.LocallyBlockedOccupied_GloballyOccupied, 24),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.LocallyBlockedOccupied_GloballyPending, 25),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.LocallyBlockedOccupied_GloballySuspended, 26),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.Locally_Ignored, 27),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.Locally_TestRequested, 28),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.OperativeSystemDiscordant, 29),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.PartOfTheSystemOperativeSystemDiscordant, 30),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.FailurePossible, 31),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.FailurePossible_OperativeSystemDiscordant, 32),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.FailurePossible_PartOfTheSystemOperativeSystemDiscordant, 33),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.Emergency, 34),
             new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.Emergency_OperativeSystemDiscordant, 35),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.Emergency_PartOfTheSystemOperativeSystemDiscordant, 36),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.EmergencyPossible, 37),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.EmergencyPossible_OperativeSystemDiscordant, 38),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.EquipmentAccessBlocked, 41),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.EquipmentCoverBlocked, 42),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.FloodingSuspect, 43),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.BackupgasOn, 44),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.BackupgasOff, 45),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.BackupgasisOverpressurized, 46),
            // AlarmDevice and all logiststate indications signaling a temporary alarm(,blocked, missing, spare, reset)
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.AlarmDevice, 47),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.AlarmInitiaterActivated, 47),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.AlarmInput, 47),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.AlarmOutput, 47),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.AlarmRelay, 47),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.AlarmSignal, 47),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.AlarmSpareInput, 47),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.AlarmBlocked, 48),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.AlarmDeviceMissing, 49),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.AlarmDeviceReset, 50),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.AlarmDeviceSpare, 51),
            // PolarReverse
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.PolarReverse, 52),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.PolarReverseOff, 53),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.PolarReverseOn, 54),
            // SystemOut
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.SystemOut, 55),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.SystemIn, 56),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.ALARM_BLOCKED, 57),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.NORMAL_DAY, 58),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.TROUBLE_DAY, 59),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.WATER_DAY, 60),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.HEAT_DAY, 60),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.SMOKE_DAY, 60),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.FIRE_DAY, 60),
            new CompoundStateValue(FSM5000FSIAPI.Version4.SICompoundState.ALARM_DAY, 60)
        };
        /// <summary>
        /// The capacity is only an initial size; the table holds more entries and the dictionary
        /// grows as needed.
        /// </summary>
        private Dictionary<FSM5000FSIAPI.Version4.SICompoundState, byte> dictBIS600CST = new Dictionary<FSM5000FSIAPI.Version4.SICompoundState, byte>(75);

        /// <summary>
        /// The mapper passed in becomes the next link, so callers build the chain from its end
        /// toward its start.
        /// </summary>
        internal BIS600StateMapper(IStateMapper furtherStateMapper)
        {
            // Stored before the table is loaded; if the loop below throws, construction fails and
            // the object is never used.
            this.furtherStateMapper = furtherStateMapper;
            // Walks the table in its declared order, but order does not affect lookups; only
            // unique keys matter.
            foreach (CompoundStateValue csval in statelist)
            {
                // Building the dictionary once gives constant-time lookup during state conversion.
                dictBIS600CST.Add(csval.cst, csval.val);
            }
        }

        #region IStateMapper Members
        /// <summary>
        /// Both arguments are passed on unchanged when this mapper has no entry, so the next mapper
        /// sees exactly the same input.
        /// </summary>
        public LzStateChangeData DoStateConversion(FSM5000FSIAPI.Version4.FunctionType ftype, byte compoundState)
        {
            // Set on exactly one branch below, either by this mapper or by the next one.
            LzStateChangeData retval;
            // Any byte is accepted by the cast, even one with no named enum member; such a value
            // simply misses the lookup and goes down the chain.
            FSM5000FSIAPI.Version4.SICompoundState state = (FSM5000FSIAPI.Version4.SICompoundState)compoundState;
            
            // Filled by TryGetValue only on a hit; on a miss it holds the default 0 and is not
            // used.
            byte bis600State;
            // status indication data types are mapped to space 600 in lz state space
            if (dictBIS600CST.TryGetValue(state, out bis600State))
            {
                // The byte is widened to int before adding, so nothing wraps; for example
                // Emergency maps to 34 and gives 634, WATER_DAY maps to 60 and gives 660, and the
                // largest possible byte gives 855, which fits in UInt16.
                retval = new LzStateChangeData((UInt16)(bis600State + 600));
            }
            else
            {
                // pass it on to the next mapper in the chain:
                retval = furtherStateMapper.DoStateConversion(ftype, compoundState);
            }
            // Whatever the next mapper returns is passed back as is, including a null, so callers
            // get the same result the chain produced.
            return retval;
        }


        #endregion
    }
}
