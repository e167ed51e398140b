/*
 * Turns the simulated-event settings read from XML into typed values and non-null flags, and
 * writes them back out. The constructor takes the parsed enum properties of a
 * SerializableEventConfig and maps missing booleans to false. Serialize reverses this, writing
 * enums as their names and false flags as null, so a round trip keeps the same values.
 */
using StorageCommon;
using Utils.Enums;
using Utils.Errors;
using Utils.ErrorCodes;
using Utils.Interfaces;
using StorageModel.SerializableObjects;

namespace StorageModel.Data
{
    public class EventConfig : ISerializable
    {
        public ErrorCategory? SimulatedErrorCategory { get; }

        public UIErrorCode? SimulatedUIError { get; }
        public OptaneErrorCode? SimulatedOptaneError { get; }
        /// <summary>
        /// Unlike the other members this one has a setter, so the error code can be changed after
        /// construction and Serialize writes the changed value.
        /// </summary>
        public uint? SimulatedError { get; set; }
        public bool ShouldRebuildHappend { get; }
        public bool ShouldMigrationHang { get; }
        public bool ShouldEventErrorHappen { get; }


        public EventConfig(SerializableEventConfig eventConfig)
        {
            ShouldRebuildHappend = eventConfig.ShouldRebuildHappend ?? false;
            ShouldMigrationHang = eventConfig.ShouldMigrationHang ?? false;
            SimulatedUIError = eventConfig.SimulatedUIError;
            SimulatedOptaneError = eventConfig.SimulatedOptaneError;
            SimulatedErrorCategory = eventConfig.SimulatedErrorCategory;
            SimulatedError = eventConfig.ErrorCode;
            ShouldEventErrorHappen = eventConfig.ShouldEventErrorHappen ?? false;
        }

        public object Serialize()
        {
            var result = new SerializableEventConfig();

            result.UIError = SimulatedUIError?.ToString();
            result.OptaneError = SimulatedOptaneError?.ToString();
            result.ErrorCode = SimulatedError;
            result.ErrorType = SimulatedErrorCategory?.ToString();
            // A false flag is written as null rather than false; the constructor reads null back
            // as false, so both mean the same.
            result.ShouldRebuildHappend = ShouldRebuildHappend ? (bool?)true : null;
            result.ShouldMigrationHang = ShouldMigrationHang ? (bool?)true : null;
            result.ShouldEventErrorHappen = ShouldEventErrorHappen ? (bool?)true : null;
            return result;
        }
    }
}
