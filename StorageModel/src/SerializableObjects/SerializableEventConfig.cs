/*
 * XML form of the simulated-event settings, stored as plain strings, a number and nullable flags.
 */
using System;
using System.Xml.Serialization;
using StorageModel.SerializableObjects;
using Utils.Enums;
using Utils.Errors;
using Utils.ErrorCodes;
using Utils.Interfaces;

namespace StorageModel.SerializableObjects
{
    public class SerializableEventConfig
    {
        public string ErrorType { get; set; }
        public string UIError { get; set; }
        public string OptaneError { get; set; }
        public uint? ErrorCode { get; set; }
        public bool? ShouldRebuildHappend { get; set; }
        public bool? ShouldMigrationHang { get; set; }
        public bool? ShouldEventErrorHappen { get; set; }

        /// <summary>
        /// XmlIgnore keeps these parsed views out of the file. Enum.TryParse fails on a missing,
        /// empty or unknown name and gives null; this overload is case-sensitive, and a numeric
        /// string parses even when no member has that value.
        /// </summary>
        [XmlIgnore]
        public ErrorCategory? SimulatedErrorCategory => Enum.TryParse(ErrorType, out ErrorCategory category) ? category : default(ErrorCategory?);

        [XmlIgnore]
        public UIErrorCode? SimulatedUIError => Enum.TryParse(UIError, out UIErrorCode uiError) ? uiError : default(UIErrorCode?);
        [XmlIgnore]
        public OptaneErrorCode? SimulatedOptaneError => Enum.TryParse(OptaneError, out OptaneErrorCode optaneError) ? optaneError : default(OptaneErrorCode?);
    }
}
