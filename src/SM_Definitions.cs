/*
 * Holds process-wide settings as static fields, and enums naming log entry types and the states
 * and kinds of triplets, pairs, correlations and predictions. It also holds a small result type
 * that reports success together with a description.
 */
namespace DetectorThinClient
{
    public class SM_Definitions
    {
        public static bool LOGS_TO_DEBUG = true;
        /// <summary>
        /// Read by SM_Logger: when true, each logged line and any failure to write the log file are
        /// also printed to the console.
        /// </summary>
        public static bool LOGS_PRINT_TO_CONSOLE = true;

        public static string PATH_TO_DEVELOPMENT_WORKBENCH = @"C:\SpatialModel_Project\Workbench\";

        public static bool MODEL_BUILT_MODEL_NO_FLOWTIME = true;

        public static bool MODEL_DO_FILTRATION_FIXED_FOR_LONG_TIME = true;
        public static bool MODEL_DO_FILTRATION_VALUES_OUT_OF_VALID_LIMITS = true;

        public static int MODEL_MINIMAL_NUMBER_OF_OBSERVATIONS_FOR_MODEL_UNIFIED_REGIMES = 200;

        public static double MODEL_NN_FALLBACK_BINWIDTH_VALUE = 0.1;

        public static double VERSION_SM = 1.19;

        /// <summary>
        /// SM_Logger writes the member name, such as Error, into each log line via ToString.
        /// </summary>
        public enum SM_Log_Entry_Type
        {
            Error = 0,
            Warning = 1,
            Info = 2
        }

        public enum SM_Triplet_State_Code
        {
            State_0_NotInitialized = 0,
            State_1_DataInserted = 1,
            State_2_TripletDensityTableBuilt = 2,
            State_E_Error_See_Description = 3
        }


        public enum SM_Triplet_Type
        {
            Line = 0,
            Fork = 1,
            Reveresed_Fork = 2
        }

        public enum SM_Correlation_Type
        {
            Pearson = 0,
            Spearman = 1,
            Kendalls = 2
        }
        /// <summary>
        /// The error state is 999, not the next number after the last stage, so test for it by
        /// member rather than by range.
        /// </summary>
        public enum SM_Pair_State_Code
        {
            State_0_NotInitialized = 0,
            State_1_Running_Flow_Time_Estimation = 1,
            State_2_FlowTimeEstimation_Complete = 2,
            State_3_PredictionModel_Training_Running = 3,
            State_4_PredictionModel_Training_Complete = 4,
            State_E_Error_See_Description = 999
        }

        public enum SM_Pair_Prediction_Type
        {
            Shift_Model = 0,
            Linear_Model = 1,
            Neareast_Neighbours = 2
        }

        /// <summary>
        /// Immutable: both properties are get-only and are set once in the constructor.
        /// SM_Logger.write_Log_to_File returns one of these.
        /// </summary>
        public class SM_OperationResult
        {
            public bool is_Success { get; }
            public string Description { get; }
            public SM_OperationResult(bool is_success, string description)
            {
                this.Description = description;
                this.is_Success = is_success;
            }
        }
    }
}
