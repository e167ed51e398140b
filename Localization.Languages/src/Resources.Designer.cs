namespace Localization.Languages {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Localization.Languages.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string ABOUT {
            get {
                return ResourceManager.GetString("ABOUT", resourceCulture);
            }
        }
        
        public static string ABOUT_TAB_HELP_STRING {
            get {
                return ResourceManager.GetString("ABOUT_TAB_HELP_STRING", resourceCulture);
            }
        }
        
        public static string ADDITIONAL_COMPONENTS {
            get {
                return ResourceManager.GetString("ADDITIONAL_COMPONENTS", resourceCulture);
            }
        }
        
        public static string APPLICATION_VERSION {
            get {
                return ResourceManager.GetString("APPLICATION_VERSION", resourceCulture);
            }
        }
        
        public static string AVAILABLE_DISKS {
            get {
                return ResourceManager.GetString("AVAILABLE_DISKS", resourceCulture);
            }
        }
        
        public static string CANCEL {
            get {
                return ResourceManager.GetString("CANCEL", resourceCulture);
            }
        }
        
        public static string CHECKER_READINESS_HEADER {
            get {
                return ResourceManager.GetString("CHECKER_READINESS_HEADER", resourceCulture);
            }
        }
        
        public static string CHECKER_READINESS_INFO {
            get {
                return ResourceManager.GetString("CHECKER_READINESS_INFO", resourceCulture);
            }
        }
        
        public static string CLICK_FOR_DETAILS {
            get {
                return ResourceManager.GetString("CLICK_FOR_DETAILS", resourceCulture);
            }
        }
        
        public static string CONFIGURATION {
            get {
                return ResourceManager.GetString("CONFIGURATION", resourceCulture);
            }
        }
        
        public static string CONTINUE {
            get {
                return ResourceManager.GetString("CONTINUE", resourceCulture);
            }
        }
        
        public static string CONTROLLER {
            get {
                return ResourceManager.GetString("CONTROLLER", resourceCulture);
            }
        }
        
        public static string CPU_CHECK_FAILED_MESSAGE {
            get {
                return ResourceManager.GetString("CPU_CHECK_FAILED_MESSAGE", resourceCulture);
            }
        }
        
        public static string CPU_CHECK_SUGGESTION {
            get {
                return ResourceManager.GetString("CPU_CHECK_SUGGESTION", resourceCulture);
            }
        }
        
        public static string CURRENT_HIT_RATE {
            get {
                return ResourceManager.GetString("CURRENT_HIT_RATE", resourceCulture);
            }
        }
        
        public static string DATADRIVE_ENABLED_BUTTON_TEXT {
            get {
                return ResourceManager.GetString("DATADRIVE_ENABLED_BUTTON_TEXT", resourceCulture);
            }
        }
        
        public static string DISABLE_COMMAND {
            get {
                return ResourceManager.GetString("DISABLE_COMMAND", resourceCulture);
            }
        }
        
        public static string DISABLE_COMPLETED_HEADER {
            get {
                return ResourceManager.GetString("DISABLE_COMPLETED_HEADER", resourceCulture);
            }
        }
        
        public static string DISABLE_ERROR_HEADER {
            get {
                return ResourceManager.GetString("DISABLE_ERROR_HEADER", resourceCulture);
            }
        }
        
        public static string DISABLE_NOTIFICATIONS_CHECKBOX {
            get {
                return ResourceManager.GetString("DISABLE_NOTIFICATIONS_CHECKBOX", resourceCulture);
            }
        }
        
        public static string DISABLE_OPERATION {
            get {
                return ResourceManager.GetString("DISABLE_OPERATION", resourceCulture);
            }
        }
        
        public static string DRIVE_ERROR_DETECTED {
            get {
                return ResourceManager.GetString("DRIVE_ERROR_DETECTED", resourceCulture);
            }
        }
        
        public static string DRIVE_UNKNOWN_NAME_WITH_SYSTEM {
            get {
                return ResourceManager.GetString("DRIVE_UNKNOWN_NAME_WITH_SYSTEM", resourceCulture);
            }
        }
        
        public static string DRIVER_DOWNLOAD_WEBSITE {
            get {
                return ResourceManager.GetString("DRIVER_DOWNLOAD_WEBSITE", resourceCulture);
            }
        }
        
        public static string ENABLE_COMMAND {
            get {
                return ResourceManager.GetString("ENABLE_COMMAND", resourceCulture);
            }
        }
        
        public static string ENABLE_COMPLETED_HEADER {
            get {
                return ResourceManager.GetString("ENABLE_COMPLETED_HEADER", resourceCulture);
            }
        }
        
        public static string ENABLE_ERROR_HEADER {
            get {
                return ResourceManager.GetString("ENABLE_ERROR_HEADER", resourceCulture);
            }
        }
        
        public static string ENABLE_NO_COMPATIBLE_FAST_DRIVE {
            get {
                return ResourceManager.GetString("ENABLE_NO_COMPATIBLE_FAST_DRIVE", resourceCulture);
            }
        }
        
        public static string ENABLE_NO_FAST_DRIVE {
            get {
                return ResourceManager.GetString("ENABLE_NO_FAST_DRIVE", resourceCulture);
            }
        }
        
        public static string ENABLE_OPERATION {
            get {
                return ResourceManager.GetString("ENABLE_OPERATION", resourceCulture);
            }
        }
        
        public static string ENABLEMENT_SUCCEEDED {
            get {
                return ResourceManager.GetString("ENABLEMENT_SUCCEEDED", resourceCulture);
            }
        }
        
        public static string ENABLEMENT_SUCCEEDED_BTN_TEXT {
            get {
                return ResourceManager.GetString("ENABLEMENT_SUCCEEDED_BTN_TEXT", resourceCulture);
            }
        }
        
        public static string ENABLEMENT_SUCCEEDED_TEXT_1 {
            get {
                return ResourceManager.GetString("ENABLEMENT_SUCCEEDED_TEXT_1", resourceCulture);
            }
        }
        
        public static string ENABLEMENT_SUCCEEDED_TEXT_2 {
            get {
                return ResourceManager.GetString("ENABLEMENT_SUCCEEDED_TEXT_2", resourceCulture);
            }
        }
        
        public static string ENABLEMENT_SUCCEEDED_TEXT_3 {
            get {
                return ResourceManager.GetString("ENABLEMENT_SUCCEEDED_TEXT_3", resourceCulture);
            }
        }
        
        public static string ERROR {
            get {
                return ResourceManager.GetString("ERROR", resourceCulture);
            }
        }
        
        public static string ERROR_0xA0080029 {
            get {
                return ResourceManager.GetString("ERROR_0xA0080029", resourceCulture);
            }
        }
        
        public static string ERROR_0xA008002C {
            get {
                return ResourceManager.GetString("ERROR_0xA008002C", resourceCulture);
            }
        }
        
        public static string ERROR_0xA0080030 {
            get {
                return ResourceManager.GetString("ERROR_0xA0080030", resourceCulture);
            }
        }
        
        public static string ERROR_CODE {
            get {
                return ResourceManager.GetString("ERROR_CODE", resourceCulture);
            }
        }
        
        public static string ERROR_CONTROLLER_IN_SATA_MODE {
            get {
                return ResourceManager.GetString("ERROR_CONTROLLER_IN_SATA_MODE", resourceCulture);
            }
        }
        
        public static string ERROR_DRIVER_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("ERROR_DRIVER_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        public static string ERROR_GENERIC {
            get {
                return ResourceManager.GetString("ERROR_GENERIC", resourceCulture);
            }
        }
        
        public static string ERROR_HEADER_0xA0070008 {
            get {
                return ResourceManager.GetString("ERROR_HEADER_0xA0070008", resourceCulture);
            }
        }
        
        public static string ERROR_NOT_ENOUGH_SPACE_FOR_SHINK_LONG {
            get {
                return ResourceManager.GetString("ERROR_NOT_ENOUGH_SPACE_FOR_SHINK_LONG", resourceCulture);
            }
        }
        
        public static string ERROR_NOT_ENOUGH_SPACE_FOR_SHINK_SHORT {
            get {
                return ResourceManager.GetString("ERROR_NOT_ENOUGH_SPACE_FOR_SHINK_SHORT", resourceCulture);
            }
        }
        
        public static string ERROR_PACKAGE {
            get {
                return ResourceManager.GetString("ERROR_PACKAGE", resourceCulture);
            }
        }
        
        public static string ERROR_UNSUPPORTED_BIOS_OR_BIOS_MODE_PART1 {
            get {
                return ResourceManager.GetString("ERROR_UNSUPPORTED_BIOS_OR_BIOS_MODE_PART1", resourceCulture);
            }
        }
        
        public static string ERROR_UNSUPPORTED_BIOS_OR_BIOS_MODE_PART2 {
            get {
                return ResourceManager.GetString("ERROR_UNSUPPORTED_BIOS_OR_BIOS_MODE_PART2", resourceCulture);
            }
        }
        
        public static string EVENT_ERROR_MESSAGE {
            get {
                return ResourceManager.GetString("EVENT_ERROR_MESSAGE", resourceCulture);
            }
        }
        
        public static string EXIT {
            get {
                return ResourceManager.GetString("EXIT", resourceCulture);
            }
        }
        
        public static string FAST_DISK_IS_TOO_BIG {
            get {
                return ResourceManager.GetString("FAST_DISK_IS_TOO_BIG", resourceCulture);
            }
        }
        
        public static string FAST_DISK_IS_TOO_SMALL {
            get {
                return ResourceManager.GetString("FAST_DISK_IS_TOO_SMALL", resourceCulture);
            }
        }
        
        public static string FAST_DRIVE_REQ_INFO {
            get {
                return ResourceManager.GetString("FAST_DRIVE_REQ_INFO", resourceCulture);
            }
        }
        
        public static string FINALIZING_OPERATION {
            get {
                return ResourceManager.GetString("FINALIZING_OPERATION", resourceCulture);
            }
        }
        
        public static string FIRMWARE_VERSION {
            get {
                return ResourceManager.GetString("FIRMWARE_VERSION", resourceCulture);
            }
        }
        
        public static string FIRST_RUN_POPUP_QUESTION {
            get {
                return ResourceManager.GetString("FIRST_RUN_POPUP_QUESTION", resourceCulture);
            }
        }

        public static string FORMAT_FAST_DISK_CHECKBOX {
            get {
                return ResourceManager.GetString("FORMAT_FAST_DISK_CHECKBOX", resourceCulture);
            }
        }
        
        public static string GETTING_INFORMATION {
            get {
                return ResourceManager.GetString("GETTING_INFORMATION", resourceCulture);
            }
        }
        
        public static string HIT_RATE_HEADER {
            get {
                return ResourceManager.GetString("HIT_RATE_HEADER", resourceCulture);
            }
        }
        
        public static string HIT_RATE_INFO {
            get {
                return ResourceManager.GetString("HIT_RATE_INFO", resourceCulture);
            }
        }
        
        public static string INCORRECT_PARTITION_TYPE {
            get {
                return ResourceManager.GetString("INCORRECT_PARTITION_TYPE", resourceCulture);
            }
        }
        
        public static string INIT_ERROR_HEADER {
            get {
                return ResourceManager.GetString("INIT_ERROR_HEADER", resourceCulture);
            }
        }
        
        public static string INITIALIZING_OPERATION {
            get {
                return ResourceManager.GetString("INITIALIZING_OPERATION", resourceCulture);
            }
        }
        
        public static string INTEL_OPTANE {
            get {
                return ResourceManager.GetString("INTEL_OPTANE", resourceCulture);
            }
        }
        
        public static string INTEL_OPTANE_DRIVE_NAME {
            get {
                return ResourceManager.GetString("INTEL_OPTANE_DRIVE_NAME", resourceCulture);
            }
        }

        public static string INTEL_OPTANE_MEMORY_PAGE {
            get {
                return ResourceManager.GetString("INTEL_OPTANE_MEMORY_PAGE", resourceCulture);
            }
        }

        public static string INTEL_OPTANE_MEMORY_PAGE_HERE {
            get {
                return ResourceManager.GetString("INTEL_OPTANE_MEMORY_PAGE_HERE", resourceCulture);
            }
        }
        
        public static string INTEL_OPTANE_MEMORY_PAGE_SIMPLE {
            get {
                return ResourceManager.GetString("INTEL_OPTANE_MEMORY_PAGE_SIMPLE", resourceCulture);
            }
        }
        
        public static string INVALID_DISK_PAIR_REASON {
            get {
                return ResourceManager.GetString("INVALID_DISK_PAIR_REASON", resourceCulture);
            }
        }
        
        public static string INVALID_DRIVES_EXPANDER_HEADER {
            get {
                return ResourceManager.GetString("INVALID_DRIVES_EXPANDER_HEADER", resourceCulture);
            }
        }
        
        public static string INVALID_DRIVES_HELPT_TEXT {
            get {
                return ResourceManager.GetString("INVALID_DRIVES_HELPT_TEXT", resourceCulture);
            }
        }
        
        public static string LAST_OPTIMIZATION_NOT_RUN {
            get {
                return ResourceManager.GetString("LAST_OPTIMIZATION_NOT_RUN", resourceCulture);
            }
        }
        
        public static string MORE_INFO {
            get {
                return ResourceManager.GetString("MORE_INFO", resourceCulture);
            }
        }
        
        public static string NEW_FIRMWARE_AVAILABLE {
            get {
                return ResourceManager.GetString("NEW_FIRMWARE_AVAILABLE", resourceCulture);
            }
        }
        
        public static string NEXT_OPTIMIZATION_NOT_SCHEDULED {
            get {
                return ResourceManager.GetString("NEXT_OPTIMIZATION_NOT_SCHEDULED", resourceCulture);
            }
        }
        
        public static string NO {
            get {
                return ResourceManager.GetString("NO", resourceCulture);
            }
        }
        
        public static string NO_DISK_PAIR_CHECK_MESSAGE {
            get {
                return ResourceManager.GetString("NO_DISK_PAIR_CHECK_MESSAGE", resourceCulture);
            }
        }
        
        public static string NO_DISK_PAIR_CHECK_SUGGESTION {
            get {
                return ResourceManager.GetString("NO_DISK_PAIR_CHECK_SUGGESTION", resourceCulture);
            }
        }
        
        public static string NO_DRIVES_DETECTED_INFO {
            get {
                return ResourceManager.GetString("NO_DRIVES_DETECTED_INFO", resourceCulture);
            }
        }
        
        public static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        public static string OPEN_EVENT_VIEWER {
            get {
                return ResourceManager.GetString("OPEN_EVENT_VIEWER", resourceCulture);
            }
        }
        
        public static string OPEN_OPTANE_UI {
            get {
                return ResourceManager.GetString("OPEN_OPTANE_UI", resourceCulture);
            }
        }
        
        public static string OPERATION_COMPLETED {
            get {
                return ResourceManager.GetString("OPERATION_COMPLETED", resourceCulture);
            }
        }
        
        public static string OPTANE_MESSAGE_DISABLING_COMPLETED {
            get {
                return ResourceManager.GetString("OPTANE_MESSAGE_DISABLING_COMPLETED", resourceCulture);
            }
        }
        
        public static string OPTANE_MESSAGE_ENABLING_COMPLETED {
            get {
                return ResourceManager.GetString("OPTANE_MESSAGE_ENABLING_COMPLETED", resourceCulture);
            }
        }
        
        public static string OPTANE_MESSAGE_FATAL_ERROR {
            get {
                return ResourceManager.GetString("OPTANE_MESSAGE_FATAL_ERROR", resourceCulture);
            }
        }
        
        public static string OPTIMIZATION_SCHEDULE_HEADER {
            get {
                return ResourceManager.GetString("OPTIMIZATION_SCHEDULE_HEADER", resourceCulture);
            }
        }
        
        public static string OS_CHECK_FAILED_MESSAGE {
            get {
                return ResourceManager.GetString("OS_CHECK_FAILED_MESSAGE", resourceCulture);
            }
        }
        
        public static string OS_CHECK_SUGGESTION {
            get {
                return ResourceManager.GetString("OS_CHECK_SUGGESTION", resourceCulture);
            }
        }
        
        public static string OUTDATED_FIRMWARE_VERSION {
            get {
                return ResourceManager.GetString("OUTDATED_FIRMWARE_VERSION", resourceCulture);
            }
        }
        
        public static string OUTDATED_FIRMWARE_WEBSITE {
            get {
                return ResourceManager.GetString("OUTDATED_FIRMWARE_WEBSITE", resourceCulture);
            }
        }
        
        public static string PCH_CHECK_FAILED_MESSAGE {
            get {
                return ResourceManager.GetString("PCH_CHECK_FAILED_MESSAGE", resourceCulture);
            }
        }
        
        public static string PCH_CHECK_SUGGESTION {
            get {
                return ResourceManager.GetString("PCH_CHECK_SUGGESTION", resourceCulture);
            }
        }
        
        public static string PINNING_APP_HEADER {
            get {
                return ResourceManager.GetString("PINNING_APP_HEADER", resourceCulture);
            }
        }
        
        public static string PINNING_APP_INFO {
            get {
                return ResourceManager.GetString("PINNING_APP_INFO", resourceCulture);
            }
        }
        
        public static string PINNING_APP_REFRESH_ERROR {
            get {
                return ResourceManager.GetString("PINNING_APP_REFRESH_ERROR", resourceCulture);
            }
        }
        
        public static string PINNING_APP_TAB_TITLE {
            get {
                return ResourceManager.GetString("PINNING_APP_TAB_TITLE", resourceCulture);
            }
        }
        
        public static string PINNING_AVAIL_COMMUNICATION_ERROR {
            get {
                return ResourceManager.GetString("PINNING_AVAIL_COMMUNICATION_ERROR", resourceCulture);
            }
        }
        
        public static string PINNING_AVAIL_DATA_DRIVE {
            get {
                return ResourceManager.GetString("PINNING_AVAIL_DATA_DRIVE", resourceCulture);
            }
        }
        
        public static string PINNING_AVAIL_IN_PROGRESS {
            get {
                return ResourceManager.GetString("PINNING_AVAIL_IN_PROGRESS", resourceCulture);
            }
        }
        
        public static string PINNING_AVAIL_OPTANE_DISABLED {
            get {
                return ResourceManager.GetString("PINNING_AVAIL_OPTANE_DISABLED", resourceCulture);
            }
        }
        
        public static string PINNING_AVAIL_SMALL_CACHE {
            get {
                return ResourceManager.GetString("PINNING_AVAIL_SMALL_CACHE", resourceCulture);
            }
        }
        
        public static string PINNING_AVAIL_SMALL_SKU {
            get {
                return ResourceManager.GetString("PINNING_AVAIL_SMALL_SKU", resourceCulture);
            }
        }
        
        public static string PINNING_AVAIL_UNKNOWN_ISSUE {
            get {
                return ResourceManager.GetString("PINNING_AVAIL_UNKNOWN_ISSUE", resourceCulture);
            }
        }
        
        public static string PINNING_BUSY_MSG_REFRESH {
            get {
                return ResourceManager.GetString("PINNING_BUSY_MSG_REFRESH", resourceCulture);
            }
        }
        
        public static string PINNING_BUSY_MSG_UNPIN {
            get {
                return ResourceManager.GetString("PINNING_BUSY_MSG_UNPIN", resourceCulture);
            }
        }
        
        public static string PINNING_CACHE_TOO_SMALL_INFO {
            get {
                return ResourceManager.GetString("PINNING_CACHE_TOO_SMALL_INFO", resourceCulture);
            }
        }
        
        public static string PINNING_DISABLED_HEADER {
            get {
                return ResourceManager.GetString("PINNING_DISABLED_HEADER", resourceCulture);
            }
        }
        
        public static string PINNING_FILE_HEADER {
            get {
                return ResourceManager.GetString("PINNING_FILE_HEADER", resourceCulture);
            }
        }
        
        public static string PINNING_FILE_INFO {
            get {
                return ResourceManager.GetString("PINNING_FILE_INFO", resourceCulture);
            }
        }
        
        public static string PINNING_FILE_REFRESH_ERROR {
            get {
                return ResourceManager.GetString("PINNING_FILE_REFRESH_ERROR", resourceCulture);
            }
        }
        
        public static string PINNING_FILE_TAB_TITLE {
            get {
                return ResourceManager.GetString("PINNING_FILE_TAB_TITLE", resourceCulture);
            }
        }
        
        public static string PINNING_MAIN_HEADER {
            get {
                return ResourceManager.GetString("PINNING_MAIN_HEADER", resourceCulture);
            }
        }
        
        public static string PINNING_MAIN_INFO {
            get {
                return ResourceManager.GetString("PINNING_MAIN_INFO", resourceCulture);
            }
        }
        
        public static string PINNING_NO_APPS_PINNED {
            get {
                return ResourceManager.GetString("PINNING_NO_APPS_PINNED", resourceCulture);
            }
        }
        
        public static string PINNING_NO_FILES_PINNED {
            get {
                return ResourceManager.GetString("PINNING_NO_FILES_PINNED", resourceCulture);
            }
        }
        
        public static string PINNING_PIN_APP_BUTTON {
            get {
                return ResourceManager.GetString("PINNING_PIN_APP_BUTTON", resourceCulture);
            }
        }
        
        public static string PINNING_PIN_FILE_BUTTON {
            get {
                return ResourceManager.GetString("PINNING_PIN_FILE_BUTTON", resourceCulture);
            }
        }
        
        public static string PINNING_PIN_FOLDER_BUTTON {
            get {
                return ResourceManager.GetString("PINNING_PIN_FOLDER_BUTTON", resourceCulture);
            }
        }
        
        public static string PINNING_STATS_HEADER {
            get {
                return ResourceManager.GetString("PINNING_STATS_HEADER", resourceCulture);
            }
        }
        
        public static string PINNING_STATS_SYSTEM_FILES {
            get {
                return ResourceManager.GetString("PINNING_STATS_SYSTEM_FILES", resourceCulture);
            }
        }
        
        public static string PINNING_STATS_TOOLTIP {
            get {
                return ResourceManager.GetString("PINNING_STATS_TOOLTIP", resourceCulture);
            }
        }
        
        public static string PINNING_STATS_TOP_ACCESSED {
            get {
                return ResourceManager.GetString("PINNING_STATS_TOP_ACCESSED", resourceCulture);
            }
        }
        
        public static string PINNING_STATS_UNALLOCATED {
            get {
                return ResourceManager.GetString("PINNING_STATS_UNALLOCATED", resourceCulture);
            }
        }
        
        public static string PINNING_STATS_USER_PINNED {
            get {
                return ResourceManager.GetString("PINNING_STATS_USER_PINNED", resourceCulture);
            }
        }
        
        public static string PINNING_TAB_TITLE {
            get {
                return ResourceManager.GetString("PINNING_TAB_TITLE", resourceCulture);
            }
        }
        
        public static string PINNING_UNABLE_TO_PIN_HEADER {
            get {
                return ResourceManager.GetString("PINNING_UNABLE_TO_PIN_HEADER", resourceCulture);
            }
        }
        
        public static string PINNING_UNPIN_BUTTON {
            get {
                return ResourceManager.GetString("PINNING_UNPIN_BUTTON", resourceCulture);
            }
        }
        
        public static string PINNING_UP_BUTTON_TOOLTIP {
            get {
                return ResourceManager.GetString("PINNING_UP_BUTTON_TOOLTIP", resourceCulture);
            }
        }
        
        public static string PLEASE_SELECT_DATA_DRIVE_PROMPT {
            get {
                return ResourceManager.GetString("PLEASE_SELECT_DATA_DRIVE_PROMPT", resourceCulture);
            }
        }
        
        public static string PLEASE_SELECT_FAST_DISK_PROMPT {
            get {
                return ResourceManager.GetString("PLEASE_SELECT_FAST_DISK_PROMPT", resourceCulture);
            }
        }
        
        public static string PLUS_SIGN {
            get {
                return ResourceManager.GetString("PLUS_SIGN", resourceCulture);
            }
        }
        
        public static string POPUP_FINISH_SETUP_BUTTON_TEXT {
            get {
                return ResourceManager.GetString("POPUP_FINISH_SETUP_BUTTON_TEXT", resourceCulture);
            }
        }
        
        public static string POPUP_FINISH_SETUP_TEXT_1 {
            get {
                return ResourceManager.GetString("POPUP_FINISH_SETUP_TEXT_1", resourceCulture);
            }
        }
        
        public static string POPUP_FINISH_SETUP_TEXT_2 {
            get {
                return ResourceManager.GetString("POPUP_FINISH_SETUP_TEXT_2", resourceCulture);
            }
        }
        
        public static string POPUP_LOSING_DATA_ON_FAST_DRIVE {
            get {
                return ResourceManager.GetString("POPUP_LOSING_DATA_ON_FAST_DRIVE", resourceCulture);
            }
        }
        
        public static string POPUP_QUESTION_MANY_DRIVES {
            get {
                return ResourceManager.GetString("POPUP_QUESTION_MANY_DRIVES", resourceCulture);
            }
        }
        
        public static string PORT {
            get {
                return ResourceManager.GetString("PORT", resourceCulture);
            }
        }
        
        public static string PREOS_CHECK_FAILED_MESSAGE {
            get {
                return ResourceManager.GetString("PREOS_CHECK_FAILED_MESSAGE", resourceCulture);
            }
        }
        
        public static string PREOS_CHECK_SUGGESTION {
            get {
                return ResourceManager.GetString("PREOS_CHECK_SUGGESTION", resourceCulture);
            }
        }
        
        public static string PREPARING_DISABLE {
            get {
                return ResourceManager.GetString("PREPARING_DISABLE", resourceCulture);
            }
        }
        
        public static string PROCEED_WARNING_COMMAND {
            get {
                return ResourceManager.GetString("PROCEED_WARNING_COMMAND", resourceCulture);
            }
        }
        
        public static string PROCEED_WARNING_INFO {
            get {
                return ResourceManager.GetString("PROCEED_WARNING_INFO", resourceCulture);
            }
        }
        
        public static string PRODUCT_NAME {
            get {
                return ResourceManager.GetString("PRODUCT_NAME", resourceCulture);
            }
        }
        
        public static string REBOOT_COMMAND {
            get {
                return ResourceManager.GetString("REBOOT_COMMAND", resourceCulture);
            }
        }
        
        public static string REBOOT_INFORMATION {
            get {
                return ResourceManager.GetString("REBOOT_INFORMATION", resourceCulture);
            }
        }
        
        public static string REBOOT_REQUIRED_HEADER {
            get {
                return ResourceManager.GetString("REBOOT_REQUIRED_HEADER", resourceCulture);
            }
        }
        
        public static string REBUILD_OPERATION {
            get {
                return ResourceManager.GetString("REBUILD_OPERATION", resourceCulture);
            }
        }
        
        public static string RESTART_REQUIRED_MESSAGE {
            get {
                return ResourceManager.GetString("RESTART_REQUIRED_MESSAGE", resourceCulture);
            }
        }
        
        public static string SERVICE_DESCRIPTION {
            get {
                return ResourceManager.GetString("SERVICE_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string SERVICE_NAME {
            get {
                return ResourceManager.GetString("SERVICE_NAME", resourceCulture);
            }
        }
        
        public static string SETUP_TAB_TITLE {
            get {
                return ResourceManager.GetString("SETUP_TAB_TITLE", resourceCulture);
            }
        }
        
        public static string SLOW_DISK_DYNAMIC {
            get {
                return ResourceManager.GetString("SLOW_DISK_DYNAMIC", resourceCulture);
            }
        }
        
        public static string SLOW_DRIVE_CHECK_FAILED {
            get {
                return ResourceManager.GetString("SLOW_DRIVE_CHECK_FAILED", resourceCulture);
            }
        }
        
        public static string SMART_EVENT_FAST_WARNING {
            get {
                return ResourceManager.GetString("SMART_EVENT_FAST_WARNING", resourceCulture);
            }
        }
        
        public static string SMART_EVENT_SLOW_WARNING {
            get {
                return ResourceManager.GetString("SMART_EVENT_SLOW_WARNING", resourceCulture);
            }
        }
        
        public static string STATS_LAST_MIGRATION {
            get {
                return ResourceManager.GetString("STATS_LAST_MIGRATION", resourceCulture);
            }
        }
        
        public static string STATS_MIGRATION_IN_PROGRESS {
            get {
                return ResourceManager.GetString("STATS_MIGRATION_IN_PROGRESS", resourceCulture);
            }
        }
        
        public static string STATS_MIGRATION_MESSAGE {
            get {
                return ResourceManager.GetString("STATS_MIGRATION_MESSAGE", resourceCulture);
            }
        }
        
        public static string STATS_NEXT_MIGRATION {
            get {
                return ResourceManager.GetString("STATS_NEXT_MIGRATION", resourceCulture);
            }
        }
        
        public static string STATS_NOT_AVAILABLE_HEADER {
            get {
                return ResourceManager.GetString("STATS_NOT_AVAILABLE_HEADER", resourceCulture);
            }
        }
        
        public static string STATS_NOT_AVAILABLE_INFO {
            get {
                return ResourceManager.GetString("STATS_NOT_AVAILABLE_INFO", resourceCulture);
            }
        }
        
        public static string STATS_NOT_AVAILABLE_INFO_2 {
            get {
                return ResourceManager.GetString("STATS_NOT_AVAILABLE_INFO_2", resourceCulture);
            }
        }
        
        public static string STATS_NOT_AVAILABLE_INFO_2_V2 {
            get {
                return ResourceManager.GetString("STATS_NOT_AVAILABLE_INFO_2_V2", resourceCulture);
            }
        }
        
        public static string STATS_NOT_AVAILABLE_INFO_3 {
            get {
                return ResourceManager.GetString("STATS_NOT_AVAILABLE_INFO_3", resourceCulture);
            }
        }
        
        public static string STATS_TAB_TITLE {
            get {
                return ResourceManager.GetString("STATS_TAB_TITLE", resourceCulture);
            }
        }
        
        public static string STATUS {
            get {
                return ResourceManager.GetString("STATUS", resourceCulture);
            }
        }
        
        public static string STATUS_DISABLED_INFORMATION {
            get {
                return ResourceManager.GetString("STATUS_DISABLED_INFORMATION", resourceCulture);
            }
        }
        
        public static string STATUS_ENABLED_INFORMATION {
            get {
                return ResourceManager.GetString("STATUS_ENABLED_INFORMATION", resourceCulture);
            }
        }
        
        public static string STEPS_INFO {
            get {
                return ResourceManager.GetString("STEPS_INFO", resourceCulture);
            }
        }
        
        public static string STORAGE {
            get {
                return ResourceManager.GetString("STORAGE", resourceCulture);
            }
        }
        
        public static string SYSTEM {
            get {
                return ResourceManager.GetString("SYSTEM", resourceCulture);
            }
        }
        
        public static string SYSTEM_ON_FAST_ERROR_MSG {
            get {
                return ResourceManager.GetString("SYSTEM_ON_FAST_ERROR_MSG", resourceCulture);
            }
        }
        
        public static string SYSTEM_READINESS_HEADER {
            get {
                return ResourceManager.GetString("SYSTEM_READINESS_HEADER", resourceCulture);
            }
        }
        
        public static string TOTAL_INSTALLED_SYSTEM_MEMORY {
            get {
                return ResourceManager.GetString("TOTAL_INSTALLED_SYSTEM_MEMORY", resourceCulture);
            }
        }
        
        public static string TRAY_HEADER_PINNING_FAILED {
            get {
                return ResourceManager.GetString("TRAY_HEADER_PINNING_FAILED", resourceCulture);
            }
        }
        
        public static string TRAY_STATUS_DISABLED {
            get {
                return ResourceManager.GetString("TRAY_STATUS_DISABLED", resourceCulture);
            }
        }
        
        public static string TRAY_STATUS_DISABLING {
            get {
                return ResourceManager.GetString("TRAY_STATUS_DISABLING", resourceCulture);
            }
        }
        
        public static string TRAY_STATUS_DISABLING_PROGRESS {
            get {
                return ResourceManager.GetString("TRAY_STATUS_DISABLING_PROGRESS", resourceCulture);
            }
        }
        
        public static string TRAY_STATUS_ENABLED {
            get {
                return ResourceManager.GetString("TRAY_STATUS_ENABLED", resourceCulture);
            }
        }
        
        public static string TRAY_STATUS_ENABLING {
            get {
                return ResourceManager.GetString("TRAY_STATUS_ENABLING", resourceCulture);
            }
        }
        
        public static string TRAY_STATUS_ENABLING_PROGRESS {
            get {
                return ResourceManager.GetString("TRAY_STATUS_ENABLING_PROGRESS", resourceCulture);
            }
        }
        
        public static string TRAY_STATUS_ERROR {
            get {
                return ResourceManager.GetString("TRAY_STATUS_ERROR", resourceCulture);
            }
        }
        
        public static string TRAY_STATUS_PINNING_FAILED {
            get {
                return ResourceManager.GetString("TRAY_STATUS_PINNING_FAILED", resourceCulture);
            }
        }
        
        public static string TRAY_STATUS_PINNING_FILE_CACHE_FULL {
            get {
                return ResourceManager.GetString("TRAY_STATUS_PINNING_FILE_CACHE_FULL", resourceCulture);
            }
        }
        
        public static string TRAY_STATUS_RESTART_AFTER_DISABLING {
            get {
                return ResourceManager.GetString("TRAY_STATUS_RESTART_AFTER_DISABLING", resourceCulture);
            }
        }
        
        public static string TRAY_STATUS_RESTART_AFTER_ENABLING {
            get {
                return ResourceManager.GetString("TRAY_STATUS_RESTART_AFTER_ENABLING", resourceCulture);
            }
        }
        
        public static string TRAY_STATUS_SMART_EVENT {
            get {
                return ResourceManager.GetString("TRAY_STATUS_SMART_EVENT", resourceCulture);
            }
        }
        
        public static string UNKNOWN {
            get {
                return ResourceManager.GetString("UNKNOWN", resourceCulture);
            }
        }
        
        public static string UNKNOWN_ERROR_HEADER {
            get {
                return ResourceManager.GetString("UNKNOWN_ERROR_HEADER", resourceCulture);
            }
        }
        
        public static string USABLE_STORAGE_AND_MEMORY_CAPACITIES {
            get {
                return ResourceManager.GetString("USABLE_STORAGE_AND_MEMORY_CAPACITIES", resourceCulture);
            }
        }
        
        public static string USABLE_STORAGE_AND_MEMORY_CAPACITIES_CONFIGURATION {
            get {
                return ResourceManager.GetString("USABLE_STORAGE_AND_MEMORY_CAPACITIES_CONFIGURATION", resourceCulture);
            }
        }
        
        public static string VISIT_FOR_HELP {
            get {
                return ResourceManager.GetString("VISIT_FOR_HELP", resourceCulture);
            }
        }
        
        public static string WARNING {
            get {
                return ResourceManager.GetString("WARNING", resourceCulture);
            }
        }
        
        public static string WARNING_LOSING_DATA_NOTE {
            get {
                return ResourceManager.GetString("WARNING_LOSING_DATA_NOTE", resourceCulture);
            }
        }
        
        public static string WINDOWS_SERVICES {
            get {
                return ResourceManager.GetString("WINDOWS_SERVICES", resourceCulture);
            }
        }
        
        public static string YES {
            get {
                return ResourceManager.GetString("YES", resourceCulture);
            }
        }
    }
}
