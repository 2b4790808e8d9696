namespace App.Charting
{
    /// <summary>
    /// Texts of the CAN configuration window and its dialogs.
    /// </summary>
    public static class Strings
    {
        public static string CanConfigCancelMessage_Text => "Exporting the CAN configuration...";
        public static string CanConfigReadAdapterMessage_Text => "Reading the CAN configuration from the adapter...";
        public static string CanConfigReadAdapterNotConnectedError_Text => "The adapter is not connected.";
        public static string CanConfigurationManager_Error_Dialog_Title => "Error";
        public static string CanConfigurationManager_Warning_Dialog_Title => "Warning";
        public static string CanConfigurationManager_FlashAdapter_Error => "Predefined messages are not available with this firmware.";
        public static string CanConfigurationManager_FlashAdapter_Report => "This firmware sends the predefined messages itself.";
        public static string CanConfigurationManager_Ignored_Duplicates_Title => "Ignored duplicates";
        public static string CanConfigurationManager_JSON_Config_ZipEntry_Name => "CanConfiguration.json";
        public static string CanConfigurationManager_Pressure_Keyword => "pressure";
        public static string CanConfigurationManager_Pressure_Unit => "kPa";
        public static string CanConfigurationManager_Temperature_Keyword => "temp";
        public static string CanConfigurationManager_Temperature_Unit => "°C";
        public static string CanConfigurationManager_Save_Successfull_Title => "Export";
        public static string CanConfigurationManager_Save_Successfull_Text => "The CAN configuration was saved.";
        public static string CanConfigurationManager_Serialization_Checks_Passed_Adapter => "The adapter configuration has errors:";
        public static string CanConfigurationManager_Serialization_Checks_Passed_Ecu => "The ECU configuration has errors:";
        public static string CanConfigurationManager_Serialization_Error_Duplicates_Detected => "Measurement names are used more than once in one-byte output messages.";
        public static string CanConfigurationManager_Serialization_Validation_Result_Divider => "----";
        public static string CanConfigurationMessageViewModel_Validation_Title => "CAN configuration";
        public static string MeasurementsView_Addcanmeasurements_Title => "Add CAN measurements";
        public static string MeasurementsView_Addlambdainputs_Title => "Add lambda inputs";
        public static string OperationRunningError_Text => "Wait until the running operation has finished.";
        public static string Settings_Information_Error_Save_ExportFile => "The file could not be saved.";
        public static string Settings_Information_UnknownError => "Error";
    }
}
