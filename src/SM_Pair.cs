using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;

namespace DetectorThinClient
{
    /// <summary>
    /// This class handles all the functionality to manage SM Pair.
    /// Two time series and their prediction / flowtime estimations.
    /// U can also estimate the correlation, 
    /// estimate the lag time and even 
    /// estimate the lag in different flow regimes.
    /// </summary>
    [Serializable()]
    public class SM_Pair
    {
        /// <summary>
        /// Assigned once in the constructor from SM_Definitions.VERSION_SM; because its backing
        /// field is serialized with the object, a pair loaded from file reports the value it was
        /// saved with, not the running code's value.
        /// </summary>
        public double Version { get; }

        /// <summary>
        /// Marked NonSerialized, so a deserialized pair has no logger until setLogger runs;
        /// load_from_File does this before returning, and most catch blocks in this class log
        /// through this field.
        /// </summary>
        [NonSerialized]
        private SM_Logger Logger;

        /// <summary>
        /// Both series stay null until the first add_Data_Source or add_Data_Target call creates
        /// them inside add_to_TS; perform_Fit, training, prediction, forget_Data_before_Date and
        /// the last-updated getters dereference them without a null check.
        /// </summary>
        internal SM_Pair_TimeSeries TS_Source;
        /// <summary>
        /// Created with the target limits but the same bin width and constant-value limit as
        /// TS_Source, so both flattened series read over equal dates have equal length, which the
        /// worker's index arithmetic depends on.
        /// </summary>
        internal SM_Pair_TimeSeries TS_Target;
        
        /// <summary>
        /// Measurement names are used only to build Pair_Name_for_Logger; they are not passed to
        /// the time series.
        /// </summary>
        private string MeasurementName_Source;
        private string MeasurementName_Target;

        /// <summary>
        /// Station names feed Pair_Name_for_Logger and appear in the parameter report as
        /// StationAName and StationBName.
        /// </summary>
        private string StationName_Source;
        private string StationName_Target;
        
        /// <summary>
        /// Validity limits are exclusive: getSeries_from_Dates treats a flattened value equal to or
        /// beyond either limit as invalid. The source pair is handed to TS_Source when
        /// add_Data_Source first creates it; later changes to these fields reach only the parameter
        /// report.
        /// </summary>
        private double Valid_LowerLimit_Source;
        /// <summary>
        /// Later writes to this field change only what describe_Parameters_to_Directory reports;
        /// TS_Source keeps the upper limit it was created with.
        /// </summary>
        public double Valid_UpperLimit_Source;

        /// <summary>
        /// The target pair is handed to TS_Target when add_Data_Target first creates it and is not
        /// read by the series again.
        /// </summary>
        private double Valid_LowerLimit_Target;
        private double Valid_UpperLimit_Target;

        /// <summary>
        /// Passed to both series; getSeries_from_Dates marks a bin unavailable once the run of
        /// equal values before it reaches this many minutes, when
        /// MODEL_DO_FILTRATION_FIXED_FOR_LONG_TIME is on.
        /// </summary>
        private double MaximumTime_in_Minutes_Measurement_is_Constant;

        /// <summary>
        /// Regime integers carried by the data are used as indexes into result arrays sized by this
        /// array's length, so each must lie between 0 and Length - 1 or collection and training
        /// throw.
        /// </summary>
        private string[] FlowRegime_Names;
        
        /// <summary>
        /// Shared by both series, the lag search and the training loop; window size, window step
        /// and candidate lags are converted to bins by dividing by it and rounding up.
        /// </summary>
        private double BinSize_In_Minutes;
        
        /// <summary>
        /// Chooses Pearson, Spearman or Kendall in each worker; a value matching none of them
        /// leaves every window correlation at 0.0, which still counts as a valid window.
        /// </summary>
        private SM_Definitions.SM_Correlation_Type Correlation_Type;
        /// <summary>
        /// Rounded up to whole bins in perform_Fit: 60 minutes with 10-minute bins gives 6 bins, 65
        /// minutes gives 7.
        /// </summary>
        private double Window_Size_In_Minutes;
        /// <summary>
        /// Together with the maximum and resolution this defines the candidate lags, which
        /// perform_Fit collapses into distinct bin shifts; a negative lag makes the target window
        /// start before the source window.
        /// </summary>
        private double Minimal_Lag_Time_In_Minutes;
        private double Maximal_Lag_Time_In_Minutes;
        /// <summary>
        /// Must be positive: with zero or a negative step the candidate in perform_Fit never
        /// exceeds the maximum and the loop does not end.
        /// </summary>
        private double Lag_Time_Resolution_In_Minutes;

        /// <summary>
        /// Rounded up to bins and added to both window indexes in each worker step; a step of zero
        /// bins would keep the worker at one position without end.
        /// </summary>
        private double WindowStep_In_Minutes;
        /// <summary>
        /// Both series are read over this range for the lag search; the range is also written to
        /// the parameter report as the learning dates.
        /// </summary>
        private DateTime Start_Date_For_FlowTime_Estimation;
        private DateTime End_Date_For_FlowTime_Estimation;
        /// <summary>
        /// P, the number of partitions; windows are assigned to partitions in rotating blocks, and
        /// the spread of per-partition best lags becomes the error estimate of each regime.
        /// </summary>
        private int Number_Of_Partitions_For_Flow_Time_Estimation;
        /// <summary>
        /// Block length in seconds for partition rotation; the default 604800 seconds is seven
        /// days, which with 10-minute bins gives blocks of 1008 bins. Must be positive, as workers
        /// divide by the resulting block size.
        /// </summary>
        private Int64 Number_of_Consequent_Seconds_for_Partition_Block;
        /// <summary>
        /// True selects, per regime, the lag with the highest average correlation; false flips the
        /// sign of every comparison in collect_worker_results so the lowest wins.
        /// </summary>
        private bool Flowtime_selection_by_max;

        /// <summary>
        /// Results with each window labelled by the target's regime; used for training and
        /// prediction when the target is primary, and the only result set written by
        /// describe_FlowTime_Estimation_to_Directory or changed by the manual setters.
        /// </summary>
        internal SM_Fit_results Fit_Results_Obj;
        /// <summary>
        /// The same computation with each window labelled by the source's regime; read instead of
        /// Fit_Results_Obj when Source_is_Primary is true.
        /// </summary>
        internal SM_Fit_results Fit_Results_Obj_Regimes_by_Source;

        /// <summary>
        /// Training choices recorded by train_Prediction_Model; the two dates also reappear in the
        /// parameter report.
        /// </summary>
        private SM_Definitions.SM_Pair_Prediction_Type Prediction_Model_Type;
        private DateTime Start_Date_For_Prediction_Model_Train;
        private DateTime End_Date_For_Prediction_Model_Train;

        /// <summary>
        /// When true, training and prediction use one model at index 0 for all regimes, while each
        /// sample still takes the lag of its own regime.
        /// </summary>
        private bool Single_Prediction_Model = false;
        /// <summary>
        /// NN settings are overwritten by each train_Prediction_Model call, which rejects segment
        /// counts outside 50 to 1000 and bandwidths outside 0.01 to 0.5 whatever the model type.
        /// </summary>
        private Int32 Prediction_NN_Number_of_Segments = 20;
        private Double Prediction_NN_alpha_trim_percent = 0.01;
        private Double Prediction_NN_Bandwidth = 0.05;

        /// <summary>
        /// One predictor per regime, or a single one in single-model mode; null until
        /// train_Prediction_Model allocates it, which most readers check before use.
        /// </summary>
        private SM_Pair_Predictor[] Prediction_Models;
        /// <summary>
        /// Predictors trained on the source value at the target's own time, without lag shift; the
        /// array is allocated on each training, but its entries are filled only when
        /// MODEL_BUILT_MODEL_NO_FLOWTIME is set.
        /// </summary>
        private SM_Pair_Predictor[] Prediction_Models_No_Lag_Correction;
        /// <summary>
        /// Sample counts recorded per model after that model trains successfully.
        /// </summary>
        private Int32[] Number_of_Observations_for_each_Prediction_Model;
        private Int32[] Number_of_Observations_for_each_Lagless_Prediction_Model;
        
        /// <summary>
        /// Holds its initial fixed date until perform_Fit succeeds or
        /// copy_FlowTime_Estimation_From_Pair runs, each of which stores the current time.
        /// </summary>
        private DateTime LastTime_FlowTime_Estimation = new DateTime(2000, 1, 1);
        /// <summary>
        /// Holds its initial fixed date until train_Prediction_Model completes.
        /// </summary>
        private DateTime LastTime_Prediction_Model_Training = new DateTime(2000, 1, 1);

        /// <summary>
        /// Decides which series is read at the requested time (primary) and which at the
        /// lag-shifted time (secondary): when false the target is primary and the source is read
        /// the regime's lag earlier; when true the source is primary and the target is read the lag
        /// later.
        /// </summary>
        private bool Source_is_Primary = false;

        /// <summary>
        /// Prefix for log lines: source station, source measurement, target station and target
        /// measurement joined by underscores, then a colon and a space, for example
        /// A_Level_B_Level: .
        /// </summary>
        private string Pair_Name_for_Logger;

        /// <summary>
        /// Basic empty constructor. Logger and Binsize is required - this is the bare minimum.
        /// The flag is for stating the main measurement - source or target. The prediction target station is always the other.
        /// </summary>
        /// <param name="StationName_Source"></param>
        /// <param name="StationName_Target"></param>
        /// <param name="Name_of_Measurement"></param>
        /// <param name="Value_LowerLimit"></param>
        /// <param name="Value_HighLimit"></param>
        /// <param name="logger"></param>
        /// <param name="Source_is_Primary"></param>
        public SM_Pair(string StationName_Source,
                       string StationName_Target,
                       string Name_of_Measurement,
                       double Value_LowerLimit,
                       double Value_HighLimit,
                       Double MaximumTime_in_Minutes_Measurement_is_Constant,
                       Double BinSize_In_Minutes,
                       SM_Logger logger,
                       Boolean Source_is_Primary = false) : this(StationName_Source,
                                                                 StationName_Target,
                                                                 Name_of_Measurement,
                                                                 Name_of_Measurement,
                                                                 Value_LowerLimit,
                                                                 Value_HighLimit,
                                                                 Value_LowerLimit,
                                                                 Value_HighLimit,
                                                                 MaximumTime_in_Minutes_Measurement_is_Constant,
                                                                 BinSize_In_Minutes,
                                                                 logger,
                                                                 Source_is_Primary)
        {
        }

        /// <summary>
        /// The flag is for stating the main measurement - source or target. The prediction target station is always the other.
        /// </summary>
        /// <param name="StationName_Source"></param>
        /// <param name="StationName_Target"></param>
        /// <param name="Name_of_Measurement_Source"></param>
        /// <param name="Name_of_Measurement_Target"></param>
        /// <param name="Value_LowerLimit_Source"></param>
        /// <param name="Value_HighLimit_Source"></param>
        /// <param name="Value_LowerLimit_Target"></param>
        /// <param name="Value_HighLimit_Target"></param>
        /// <param name="logger"></param>
        /// <param name="Source_is_Primary"></param>
        public SM_Pair(string StationName_Source,
                       string StationName_Target,
                       string Name_of_Measurement_Source,
                       string Name_of_Measurement_Target,
                       double Value_LowerLimit_Source,
                       double Value_HighLimit_Source,
                       double Value_LowerLimit_Target,
                       double Value_HighLimit_Target,
                       Double MaximumTime_in_Minutes_Measurement_is_Constant,
                       Double BinSize_In_Minutes,
                       SM_Logger logger,
                       Boolean Source_is_Primary = false)
        {
            // Both constructors end here; the shorter overload passes its single measurement name
            // and limit pair to both sides. No time series exist yet, and SM_State starts at
            // State_0_NotInitialized with all four readiness flags false.
            Version = SM_Definitions.VERSION_SM;

            this.StationName_Source = StationName_Source;
            this.StationName_Target = StationName_Target;
            this.MeasurementName_Source = Name_of_Measurement_Source;
            this.MeasurementName_Target = Name_of_Measurement_Target;
            this.Valid_LowerLimit_Source = Value_LowerLimit_Source;
            this.Valid_UpperLimit_Source = Value_HighLimit_Source;
            this.Valid_LowerLimit_Target = Value_LowerLimit_Target;
            this.Valid_UpperLimit_Target = Value_HighLimit_Target;
            this.MaximumTime_in_Minutes_Measurement_is_Constant = MaximumTime_in_Minutes_Measurement_is_Constant;

            this.Logger = logger;
            this.BinSize_In_Minutes = BinSize_In_Minutes;
            this.Source_is_Primary = Source_is_Primary;

            this.SM_State = new SM_Pair_State();

            this.Pair_Name_for_Logger = StationName_Source + "_" + MeasurementName_Source + "_" + StationName_Target + "_" + MeasurementName_Target + ": ";
        }

        /// <summary>
        /// Retrieves state of current object.
        /// </summary>
        /// <returns></returns>
        public SM_Pair_State SM_State { get; }        

        /// <summary>
        /// Defines the valid flow regime names. Initial step before inserting time series.
        /// </summary>
        /// <param name="regime_names"></param>
        /// <returns></returns>
        public SM_Definitions.SM_OperationResult defineFlowRegimeNames(string[] regime_names)
        {
            // Must run before any data is added, because add_to_TS refuses data while
            // Regimes_Defined is false. The guard tests only the state code, which stays at
            // State_0 until perform_Fit changes it, so a second call before fitting replaces the
            // names.
            try
            {                
                if( SM_State.Current_State_Code!=SM_Definitions.SM_Pair_State_Code.State_0_NotInitialized)
                {
                    return new SM_Definitions.SM_OperationResult(false, "Flow regimes already defined for object");
                }

                // An empty array passes this check, but then any regime index in the data is out
                // of range for the result arrays.
                if (regime_names == null) return new SM_Definitions.SM_OperationResult(false, "Flow regimes missing");

                // The caller's array reference is stored, not copied, so later changes to its
                // elements change this pair's regime names.
                FlowRegime_Names = regime_names;

                String log = "Flow regimes defined";
                this.SM_State.Regimes_Defined = true;

                if(SM_Definitions.LOGS_TO_DEBUG)
                {

                    Logger.Log(Pair_Name_for_Logger + "Flow regimes defined:", SM_Definitions.SM_Log_Entry_Type.Info);

                    for (int i = 0; i < regime_names.Length; i++)
                    {
                        Logger.Log(Pair_Name_for_Logger + "Regime " + (i + 1).ToString() + " / " + regime_names.Length.ToString() + " : " + regime_names[i], SM_Definitions.SM_Log_Entry_Type.Info);
                    }
                }

                return new SM_Definitions.SM_OperationResult(true, log);
            }
            catch (Exception e)
            {
                // Any exception is logged with its stack trace and turned into a failure result,
                // the pattern followed by most public methods in this class.
                Logger.Log(Pair_Name_for_Logger +"Error in defineFlowRegimeNames: " + e.StackTrace + " " + e.Message, SM_Definitions.SM_Log_Entry_Type.Error);
                return new SM_Definitions.SM_OperationResult(false, "Error in defineFlowRegimeNames, see log");
            }
        }

        /// <summary>
        /// Returns the training-data correlation reported by one trained model, or -999.0 when
        /// training is not complete, when lagless models were requested but not built, or when
        /// model_index is at least the regime count. It has no try block, so errors such as a
        /// negative index reach the caller as exceptions.
        /// </summary>
        public double get_Pearson_for_training_data(int model_index=0, Boolean lagless=false)
        {
            if (SM_State.Current_State_Code != SM_Definitions.SM_Pair_State_Code.State_4_PredictionModel_Training_Complete)
            {
                Logger.Log("Cannot get Pearson for training data, models not built yet!", SM_Definitions.SM_Log_Entry_Type.Error);
                return -999.0;
            }

            // & on two bools evaluates both operands without short-circuiting; for plain bool
            // operands the result equals that of &&.
            if(!SM_Definitions.MODEL_BUILT_MODEL_NO_FLOWTIME & lagless)
            {
                Logger.Log("Lagless models were not built, but Pearson for lagless model requested", SM_Definitions.SM_Log_Entry_Type.Error);
                return -999.0;
            }

            if (!SM_Definitions.MODEL_BUILT_MODEL_NO_FLOWTIME & lagless)
            {
                Logger.Log("Lagless models were not built, but Pearson for lagless model requested", SM_Definitions.SM_Log_Entry_Type.Error);
                return -999.0;
            }

            if(model_index >= this.FlowRegime_Names.Length)
            {
                Logger.Log("User requested model with index " + model_index.ToString() + ", but maximum index is " + (this.FlowRegime_Names.Length-1).ToString(), SM_Definitions.SM_Log_Entry_Type.Error);
                return -999.0;
            }

            if (lagless)
            {
                return this.Prediction_Models_No_Lag_Correction[model_index].get_Training_Data_Correlation();
            }

            return Prediction_Models[model_index].get_Training_Data_Correlation();
        }

        /// <summary>
        /// Adds data to the source TS. Retrieves data in similar arrays.
        /// Uses inval limits saved in the object, flags all data suspected as invalid as invalid.
        /// The array 'has_event' is boolean saying for each tick if an 'event' is to be correlated to this data.
        /// </summary>
        /// <param name="dates"></param>
        /// <param name="values"></param>
        /// <param name="regimes"></param>
        /// <param name="has_event"></param>
        public SM_Definitions.SM_OperationResult add_Data_Source(DateTime[] dates, double[] values, Int32[] regimes, Boolean[] has_event)
        {
            // Arrays are parallel: entry i of dates, values, regimes and has_event describe one
            // reading. Source_Data_Defined becomes true after the first successful insert and is
            // not reset in this class, so later calls only add readings.
            try
            {
                if (SM_Definitions.LOGS_TO_DEBUG)
                {
                    Logger.Log(Pair_Name_for_Logger + "Adding data to source TS", SM_Definitions.SM_Log_Entry_Type.Info);
                }
                // TS_Source is passed by ref so add_to_TS can create the series on first use and
                // store the new object in the field.
                SM_Definitions.SM_OperationResult res = add_to_TS(ref TS_Source, dates, values, regimes, has_event, Valid_LowerLimit_Source, Valid_UpperLimit_Source);
                if (res.is_Success) SM_State.Source_Data_Defined = true;
                return res;
            }catch(Exception e)
            {
                Logger.Log(Pair_Name_for_Logger + "Error in add_Data_Source: " + e.StackTrace + " " + e.Message, SM_Definitions.SM_Log_Entry_Type.Error);
                return new SM_Definitions.SM_OperationResult(false, "Error in add_Data_Source, see log");
            }
        }

        /// <summary>
        /// Adds data to the target TS. Retrieves data in similar arrays.
        /// Uses inval limits saved in the object, flags all data suspected as invalid as invalid.
        /// The array 'has_event' is boolean saying for each tick if an 'event' is to be correlated to this data.
        /// </summary>
        /// <param name="dates"></param>
        /// <param name="values"></param>
        /// <param name="regimes"></param>
        /// <param name="has_event"></param>
        public SM_Definitions.SM_OperationResult add_Data_Target(DateTime[] dates, double[] values, Int32[] regimes, Boolean[] has_event)
        {
            // Same flow as add_Data_Source but with TS_Target and the target limits; success sets
            // Target_Data_Defined.
            try
            {
                if (SM_Definitions.LOGS_TO_DEBUG)
                {
                    Logger.Log(Pair_Name_for_Logger + "Adding data to target TS:", SM_Definitions.SM_Log_Entry_Type.Info);
                }
                SM_Definitions.SM_OperationResult res = add_to_TS(ref TS_Target, dates, values, regimes, has_event, Valid_LowerLimit_Target, Valid_UpperLimit_Target);
                if (res.is_Success) SM_State.Target_Data_Defined = true;
                return res;
            }
            catch (Exception e)
            {
                Logger.Log(Pair_Name_for_Logger + "Error in add_Data_Target: " + e.StackTrace + " " + e.Message, SM_Definitions.SM_Log_Entry_Type.Error);
                return new SM_Definitions.SM_OperationResult(false, "Error in add_Data_Target, see log");
            }
        }

        /// <summary>
        /// Adds data to given time series. The low and high sent here assume the length of values, dates, regimes are 
        /// all similar - = Number of measurement to be added.
        /// </summary>
        /// <param name="TS"></param>
        /// <param name="dates"></param>
        /// <param name="values"></param>
        /// <param name="regimes"></param>
        /// <param name="has_event"></param>
        /// <param name="low_limit"></param>
        /// <param name="high_limit"></param>
        private SM_Definitions.SM_OperationResult add_to_TS(ref SM_Pair_TimeSeries TS, DateTime[] dates, double[] values, Int32[] regimes, Boolean[] has_event, double low_limit, double high_limit)
        {
            // Creates the series lazily with this pair's bin width and the limits passed in; on
            // later calls low_limit and high_limit are ignored because the existing series keeps
            // its own. The regime check comes first, so a refused call leaves no empty series
            // behind.
            try
            {
                if (SM_State.Regimes_Defined==false)
                {
                    return new SM_Definitions.SM_OperationResult(false, "Flow regime not defined");
                }

                if (TS == null)
                {
                    TS = new SM_Pair_TimeSeries(Logger, BinSize_In_Minutes, MaximumTime_in_Minutes_Measurement_is_Constant , low_limit, high_limit);
                    if(SM_Definitions.LOGS_TO_DEBUG)
                    {
                        Logger.Log(Pair_Name_for_Logger +"TS object created", SM_Definitions.SM_Log_Entry_Type.Info);
                    }                   
                }

                // This test returns its message only when dates differs in length from all three
                // other arrays; insertMeasurements then compares every pair of lengths and rejects
                // any mismatch.
                if (dates.Length != values.Length && dates.Length != regimes.Length&& dates.Length != has_event.Length)
                {
                    return new SM_Definitions.SM_OperationResult(false,"Data arrays not similar length");
                }

                return TS.insertMeasurements(dates, values, regimes, has_event);
            }
            catch (Exception e)
            {
                Logger.Log(Pair_Name_for_Logger +"Error in add_to_TS: " + e.StackTrace + " " + e.Message, SM_Definitions.SM_Log_Entry_Type.Error);
                return new SM_Definitions.SM_OperationResult(false, "Error in add_to_TS, see log.");
            }
        }

        /// <summary>
        /// Sets the parameters required for pair defitnion
        /// </summary>
        /// <param name="Correlation_Type"></param>
        /// <param name="Window_Size_In_Minutes"></param>
        /// <param name="Minimal_Lag_Time_In_Minutes"></param>
        /// <param name="Maximal_Lag_Time_In_Minutes"></param>
        /// <param name="Lag_Time_Resolution_In_Minutes"></param>
        /// <param name="Start_Date_For_FlowTime_Estimation"></param>
        /// <param name="End_Date_For_FlowTime_Estimation"></param>
        /// <param name="Number_Of_Partitions_For_Flow_Time_Estimation"></param>
        public SM_Definitions.SM_OperationResult define_FlowTime_Estimation_Parameters(
            SM_Definitions.SM_Correlation_Type Correlation_Type,
            double Window_Size_In_Minutes,
            double Minimal_Lag_Time_In_Minutes,
            double Maximal_Lag_Time_In_Minutes,
            double Lag_Time_Resolution_In_Minutes,
            double WindowStep_In_Minutes,
            DateTime Start_Date_For_FlowTime_Estimation,
            DateTime End_Date_For_FlowTime_Estimation,
            Int32 Number_Of_Partitions_For_Flow_Time_Estimation,
            Int64 Number_of_Consequent_Seconds_for_Partition_Block = 604800,
            Boolean Flowtime_selection_by_max = true
            )
        {
            // Stores settings without validating them; perform_Fit and collect_worker_results read
            // them later, so changing them after a fit leaves stored results untouched until
            // perform_Fit runs again. Sets Parameters_Defined, which perform_Fit requires.
            try
            {
                this.Correlation_Type = Correlation_Type;
                this.Window_Size_In_Minutes = Window_Size_In_Minutes;
                this.Minimal_Lag_Time_In_Minutes = Minimal_Lag_Time_In_Minutes;
                this.Maximal_Lag_Time_In_Minutes = Maximal_Lag_Time_In_Minutes;
                this.Lag_Time_Resolution_In_Minutes = Lag_Time_Resolution_In_Minutes;
                this.WindowStep_In_Minutes = WindowStep_In_Minutes;
                this.Start_Date_For_FlowTime_Estimation = Start_Date_For_FlowTime_Estimation;
                this.End_Date_For_FlowTime_Estimation = End_Date_For_FlowTime_Estimation;
                this.Number_Of_Partitions_For_Flow_Time_Estimation = Number_Of_Partitions_For_Flow_Time_Estimation;
                this.Number_of_Consequent_Seconds_for_Partition_Block = Number_of_Consequent_Seconds_for_Partition_Block;
                this.Flowtime_selection_by_max = Flowtime_selection_by_max;

                SM_State.Parameters_Defined = true;

                if (SM_Definitions.LOGS_TO_DEBUG)
                {
                    Logger.Log(Pair_Name_for_Logger + "Flowtime estimation parameters updated", SM_Definitions.SM_Log_Entry_Type.Info);
                }

                return new SM_Definitions.SM_OperationResult(true, "FlowTime Estimation Parameters defined");
            }
            catch (Exception e)
            {
                Logger.Log(Pair_Name_for_Logger + "Error in define_FlowTime_Estimation_Parameters: " + e.StackTrace + " " + e.Message, SM_Definitions.SM_Log_Entry_Type.Error);
                return new SM_Definitions.SM_OperationResult(false, "Error in define_FlowTime_Estimation_Parameters, see log");
            }
        }

        /// <summary>
        /// Basically runs an async worker for every lag. Each worker computes the lag's score.
        /// </summary>
        /// <param name="vec1"></param>
        /// <param name="vec2"></param>
        /// <param name="lag_in_bins"></param>
        /// <param name="window_size_in_bins"></param>
        /// <param name="window_step"></param>
        /// <param name="Nr_partitions"></param>
        /// <param name="corr_type"></param>
        /// <returns></returns>
        private async Task<FlowTime_Computation_Worker> Compute_lag_Async(
            double[] vec1,
            double[] vec2,
            bool[] data_available_1,
            bool[] data_available_2,
            Int32[] regime_1,
            Int32[] regime_2,
            Int32 lag_in_bins,
            Int32 window_size_in_bins,
            Int32 window_step,
            Int32 Nr_partitions,
            SM_Definitions.SM_Correlation_Type corr_type,
            bool regime_by_target
            )
        {
            // Contains no await, so the FlowTime_Computation_Worker constructor, which does all
            // the correlation work, runs synchronously inside this call and the returned task is
            // already finished. A failure is logged and yields a null worker, on which
            // collect_worker_results then throws, sending perform_Fit to the error state.
            try
            {
                return new FlowTime_Computation_Worker(vec1, vec2, data_available_1, data_available_2, regime_1, regime_2, lag_in_bins, window_size_in_bins, window_step, Nr_partitions, corr_type, regime_by_target, TS_Source.get_Binsize_in_Ticks(), Number_of_Consequent_Seconds_for_Partition_Block);
            }
            catch (Exception e)
            {
                Logger.Log(Pair_Name_for_Logger +"error in Compute_lag_Async: " + e.StackTrace + " " + e.Message, SM_Definitions.SM_Log_Entry_Type.Error);
                return null;
            }            
        }

        /// <summary>
        /// The main function for computing SM Pair. It will try to find the 'lag time' between the two sensors.
        /// During this time the states of SM_State are also updated with relevant messages.
        /// </summary>
        public async void perform_Fit()
        {
            // Declared async void, so callers cannot await it or catch its exceptions; completion
            // is known only from SM_State, which moves to State_1 at start and ends in State_2 on
            // success or State_E on failure. If any of the four readiness flags is false it only
            // logs and returns, leaving the state as it was. Every awaited task is already
            // complete, so in practice the method finishes before it returns.
            try
            {
                if (SM_State.Parameters_Defined == false || SM_State.Regimes_Defined == false || SM_State.Source_Data_Defined == false || SM_State.Target_Data_Defined == false)
                {
                    Logger.Log(Pair_Name_for_Logger + "Cannot perform_Fit: Parameters,state, source or target undefined. Check object state.", SM_Definitions.SM_Log_Entry_Type.Error);
                    return;
                }

                DateTime _dt_now = DateTime.Now;
                // The start time is formatted with the invariant culture so the description reads
                // the same on every machine.
                SM_State.update(SM_Definitions.SM_Pair_State_Code.State_1_Running_Flow_Time_Estimation, "Running flow time estimation, started " + _dt_now.ToString("yyyy/MM/dd HH:mm:ss", System.Globalization.DateTimeFormatInfo.InvariantInfo));

                // Both series are read over the same dates with the same bin width, so index i
                // refers to the same time bin in every array taken from them.
                SM_Pair_TimeSeries.SM_Pair_FlattenSeries_Object _series_1 = TS_Source.getSeries_from_Dates(this.Start_Date_For_FlowTime_Estimation, this.End_Date_For_FlowTime_Estimation);
                SM_Pair_TimeSeries.SM_Pair_FlattenSeries_Object _series_2 = TS_Target.getSeries_from_Dates(this.Start_Date_For_FlowTime_Estimation, this.End_Date_For_FlowTime_Estimation);
                // getSeries_from_Dates returns null after logging its own failure; throwing here
                // moves the pair to State_E through the catch below.
                if (_series_1 == null) throw new Exception("Source series retreived is null");
                if (_series_2 == null) throw new Exception("Target series retreived is null");

                double[] _vec1 = _series_1.values;
                double[] _vec2 = _series_2.values;
                // Availability flags go to the workers, but the flattened has_Event arrays are not
                // passed on, so events play no part in the lag search.
                bool[] _data_available_1 = _series_1.data_available;
                bool[] _data_available_2 = _series_2.data_available;
                Int32[] _regime_1 = _series_1.flow_regime;
                Int32[] _regime_2 = _series_2.flow_regime;
                Int64 _bin_size_in_ticks = this.TS_Source.get_Binsize_in_Ticks();
                // Window and step are rounded up to whole bins; with 10-minute bins a 15-minute
                // step becomes 2 bins.
                Int32 _window_size_in_bins = (int)Math.Ceiling((double)this.Window_Size_In_Minutes / (double)this.BinSize_In_Minutes);
                Int32 _window_step_in_bins = (int)Math.Ceiling((double)this.WindowStep_In_Minutes / (double)this.BinSize_In_Minutes);
                Int32 _lag_step_in_bins = (int)Math.Ceiling((double)this.Lag_Time_Resolution_In_Minutes / (double)this.BinSize_In_Minutes);

                List<double> _lag_list_Minutes = new List<double>();
                List<Int32> _lag_list_Bins = new List<Int32>();

                double _current_lag_in_minutes = double.MinValue;
                Int32 _current_lag_in_bins = int.MinValue;
                double _lag_candidate_in_minutes = Minimal_Lag_Time_In_Minutes;
                Int32 _lag_candidate_in_bins = (Int32)Math.Ceiling(_lag_candidate_in_minutes / this.BinSize_In_Minutes);

                // Candidates step by the resolution from the minimum up to and including the
                // maximum, and one is kept only if its rounded-up bin shift differs from the last
                // kept one, so each shift is tried once. Example with minimum 0, maximum 30, step
                // 5 and 10-minute bins: candidates 0, 5, 10, 15, 20, 25, 30 map to bins 0, 1, 1,
                // 2, 2, 3, 3, leaving minutes 0, 5, 15, 25 with bins 0, 1, 2, 3.
                while (_lag_candidate_in_minutes <= this.Maximal_Lag_Time_In_Minutes)
                {
                    if (_lag_candidate_in_bins != _current_lag_in_bins)
                    {
                        _lag_list_Minutes.Add(_lag_candidate_in_minutes);
                        _lag_list_Bins.Add(_lag_candidate_in_bins);
                        _current_lag_in_minutes = _lag_candidate_in_minutes;
                        _current_lag_in_bins = _lag_candidate_in_bins;
                    }
                    _lag_candidate_in_minutes = _lag_candidate_in_minutes + Lag_Time_Resolution_In_Minutes;
                    _lag_candidate_in_bins = (Int32)Math.Ceiling(_lag_candidate_in_minutes / this.BinSize_In_Minutes);
                }

                double[] Lags_in_Minutes = _lag_list_Minutes.ToArray();
                Int32[] Lags_in_Bins = _lag_list_Bins.ToArray();

                // Basically create an async worker for each lag, let them run
                Task<FlowTime_Computation_Worker>[] Task_Arr_By_Target = new Task<FlowTime_Computation_Worker>[Lags_in_Bins.Length];
                // Two workers per lag: one labels each window with the target's regime at the
                // target window start, the other with the source's regime at the source window
                // start. Both arrays are indexed like Lags_in_Bins, which collect_worker_results
                // relies on.
                Task<FlowTime_Computation_Worker>[] Task_Arr_By_Source = new Task<FlowTime_Computation_Worker>[Lags_in_Bins.Length];

                for (Int32 i_count_workers = 0; i_count_workers < Lags_in_Bins.Length; i_count_workers++)
                {
                    if (SM_Definitions.LOGS_TO_DEBUG)
                    {
                        Logger.Log(Pair_Name_for_Logger + "Started Async workers (" + (i_count_workers + 1).ToString() + "/" + Lags_in_Bins.Length.ToString() + " )" + "  for lag: " + Lags_in_Minutes[i_count_workers].ToString() + " Minutes, Bin shift: " + Lags_in_Bins[i_count_workers].ToString(), SM_Definitions.SM_Log_Entry_Type.Info);
                    }

                    Task_Arr_By_Target[i_count_workers] = Compute_lag_Async(_vec1, _vec2, _data_available_1, _data_available_2, _regime_1, _regime_2, Lags_in_Bins[i_count_workers], _window_size_in_bins, _window_step_in_bins, Number_Of_Partitions_For_Flow_Time_Estimation, Correlation_Type , true);
                    Task_Arr_By_Source[i_count_workers] = Compute_lag_Async(_vec1, _vec2, _data_available_1, _data_available_2, _regime_1, _regime_2, Lags_in_Bins[i_count_workers], _window_size_in_bins, _window_step_in_bins, Number_Of_Partitions_For_Flow_Time_Estimation, Correlation_Type, false);
                }

                // await task
                FlowTime_Computation_Worker[] _worker_results_by_Target = await Task.WhenAll(Task_Arr_By_Target);
                // Task.WhenAll returns results in the order of its input array, so result i
                // belongs to lag i in both result arrays.
                FlowTime_Computation_Worker[] _worker_results_by_Source = await Task.WhenAll(Task_Arr_By_Source);
                bool _collection_results_by_Target = false;
                bool _collection_results_by_Source = false;

                // collect calculations in regimes by Target
                Fit_Results_Obj = new SM_Fit_results();
                // Fit_Results_Obj is replaced before collection, so after a failed collection it
                // still holds a partly filled, non-null object; SM_State is the only signal of
                // whether the fit succeeded.
                _collection_results_by_Target = collect_worker_results(Lags_in_Minutes, Lags_in_Bins, _worker_results_by_Target, Fit_Results_Obj);

                // collect calculations in regimes by Source
                Fit_Results_Obj_Regimes_by_Source = new SM_Fit_results();
                _collection_results_by_Source = collect_worker_results(Lags_in_Minutes, Lags_in_Bins, _worker_results_by_Source, Fit_Results_Obj_Regimes_by_Source);

                // Both collections must succeed for State_2; LastTime_FlowTime_Estimation is
                // updated only in that case.
                if (_collection_results_by_Target & _collection_results_by_Source)
                {
                    if (SM_Definitions.LOGS_TO_DEBUG)
                    {
                        Logger.Log(Pair_Name_for_Logger + "All Async workers finished (" + Lags_in_Bins.Length.ToString() + " Workers)", SM_Definitions.SM_Log_Entry_Type.Info);
                    }
                    _dt_now = DateTime.Now;
                    this.LastTime_FlowTime_Estimation = DateTime.Now;
                    SM_State.update(SM_Definitions.SM_Pair_State_Code.State_2_FlowTimeEstimation_Complete, "Done flow time estimation, ended at " + _dt_now.ToString("yyyy/MM/dd HH:mm:ss", System.Globalization.DateTimeFormatInfo.InvariantInfo));
                }
                else
                {
                    SM_State.update(SM_Definitions.SM_Pair_State_Code.State_E_Error_See_Description, " Error collecting async worker results.");
                }
            }
            catch (Exception e)
            {
                // Any exception, including a null series, ends in State_E with the details only in
                // the log.
                DateTime _dt_now = DateTime.Now;
                SM_State.update(SM_Definitions.SM_Pair_State_Code.State_E_Error_See_Description, "Error at flow time estimation, see log. ");
                Logger.Log(Pair_Name_for_Logger + "Error in perform_Fit: " + e.StackTrace + " " + e.Message, SM_Definitions.SM_Log_Entry_Type.Error);
            }
        }

        /// <summary>
        /// Collects worker results and aggregates them into array of errors / scores etc.
        /// Computes for each lag and partition its score.
        /// </summary>
        /// <param name="Lags_in_Minutes"></param>
        /// <param name="Lags_in_Bins"></param>
        /// <param name="Worker_Results"></param>
        /// <param name="object_to_aggregate_to"></param>
        /// <returns></returns>
        public bool collect_worker_results(double[] Lags_in_Minutes, Int32[] Lags_in_Bins, FlowTime_Computation_Worker[] Worker_Results, SM_Fit_results object_to_aggregate_to)
        {
            // Works in three passes: sum valid window correlations and window counts per lag,
            // regime and partition; divide sums into averages; then, per regime, pick the best lag
            // overall and per partition. Worker_Results[i] must belong to Lags_in_Minutes[i], and
            // each window's regime must be below the regime count and its partition below P, or
            // indexing throws and the method returns false.
            try
            {
                // The lag arrays are stored by reference, so both result objects produced by one
                // perform_Fit share these two array instances.
                object_to_aggregate_to.DelayTime_in_Minutes_by_index = Lags_in_Minutes;
                object_to_aggregate_to.DelayTime_in_Bins_by_index = Lags_in_Bins;

                // d lags, r regimes and p partitions size every score and count array allocated
                // below.
                Int32 d = Lags_in_Minutes.Length;
                Int32 r = this.FlowRegime_Names.Length;
                Int32 p = this.Number_Of_Partitions_For_Flow_Time_Estimation;

                // initialize score arrays
                object_to_aggregate_to.Score_by_Delay_Time_Index_and_Regime = new double[d, r];
                object_to_aggregate_to.Partition_Scores_by_Index_and_Regime_and_Partition = new double[d, r, p];

                // initialize number of windows in array
                object_to_aggregate_to.Number_of_Windows_by_Delay_Time_Index_and_Regime = new int[d, r];
                object_to_aggregate_to.Partition_Number_of_Windows_by_Delay_Time_Index_and_Regime_and_Partition = new int[d, r, p];

                Int32 regime;
                Int32 partition_nr;
                double corr;
                Int32[] regime_opt_lag_by_target_index = new Int32[r];
                Int32[,] regime_and_part_opt_lag_by_target_index = new Int32[r, p];
                double mult;
                Int32 selected_bin;
                double dlt;
                double[] op3;

                // iterate over jobs
                for (int i = 0; i < Worker_Results.Length; i++)
                {
                    FlowTime_Computation_Worker worker_res = Worker_Results[i];

                    foreach (FlowTime_Computation_Result_Window_Result curr_result in worker_res.Corr_List)
                    {
                        regime = curr_result.regime;
                        partition_nr = curr_result.Partition_Number;
                        corr = curr_result.Window_Correlation;

                        // NaN correlations are skipped entirely and are not counted as windows.
                        if (!double.IsNaN(corr))
                        {
                            object_to_aggregate_to.Score_by_Delay_Time_Index_and_Regime[i, regime] += corr;
                            object_to_aggregate_to.Partition_Scores_by_Index_and_Regime_and_Partition[i, regime, partition_nr] += corr;

                            object_to_aggregate_to.Number_of_Windows_by_Delay_Time_Index_and_Regime[i, regime] += 1;
                            object_to_aggregate_to.Partition_Number_of_Windows_by_Delay_Time_Index_and_Regime_and_Partition[i, regime, partition_nr] += 1;
                        }
                    }
                }

                // Both the regime score and every partition score are divided by the window count
                // of the whole regime at that lag; per-partition counts are kept only in their own
                // array. Example: 10 windows at one lag in one regime, 4 of them in partition 0
                // summing to 2.0, give that partition a score of 0.2. A lag with no windows in a
                // regime divides 0 by 0 and its score becomes NaN.
                for (Int32 i_reg = 0; i_reg < r; i_reg++)
                {
                    for (Int32 i_index = 0; i_index < d; i_index++)
                    {
                        for (Int32 i_partition = 0; i_partition < p; i_partition++)
                        {
                            object_to_aggregate_to.Partition_Scores_by_Index_and_Regime_and_Partition[i_index, i_reg, i_partition] /= object_to_aggregate_to.Number_of_Windows_by_Delay_Time_Index_and_Regime[i_index, i_reg];
                        }
                        object_to_aggregate_to.Score_by_Delay_Time_Index_and_Regime[i_index, i_reg] /= object_to_aggregate_to.Number_of_Windows_by_Delay_Time_Index_and_Regime[i_index, i_reg];
                    }
                }

                // compute optimal index
                regime_opt_lag_by_target_index = new Int32[r];
                regime_and_part_opt_lag_by_target_index = new Int32[r, p];
                // mult is 1 when selecting by maximum and -1 otherwise, so the same >= tests find
                // the largest or smallest value. The running best starts at lag index 0, and >=
                // lets a later index replace an equal one, so ties go to the larger lag. Any
                // comparison with NaN is false, so a NaN score never replaces the current best and
                // a NaN at index 0 is never replaced.
                mult = 1.0;
                if (this.Flowtime_selection_by_max == false) mult = -1.0;

                for (Int32 k_reg = 0; k_reg < r; k_reg++)
                {
                    for (Int32 k_index = 0; k_index < d; k_index++)
                    {
                        for (Int32 k_partition = 0; k_partition < p; k_partition++)
                        {
                            // For each partition the chosen lag index is the one for which mult
                            // times (regime score minus that partition's score at the same lag) is
                            // largest.
                            if (mult * (object_to_aggregate_to.Score_by_Delay_Time_Index_and_Regime[k_index, k_reg] - object_to_aggregate_to.Partition_Scores_by_Index_and_Regime_and_Partition[k_index, k_reg, k_partition]) >= mult * (object_to_aggregate_to.Score_by_Delay_Time_Index_and_Regime[regime_and_part_opt_lag_by_target_index[k_reg, k_partition], k_reg] - object_to_aggregate_to.Partition_Scores_by_Index_and_Regime_and_Partition[regime_and_part_opt_lag_by_target_index[k_reg, k_partition], k_reg, k_partition]))
                                regime_and_part_opt_lag_by_target_index[k_reg, k_partition] = k_index;
                        }
                        if (mult * object_to_aggregate_to.Score_by_Delay_Time_Index_and_Regime[k_index, k_reg] >= mult * object_to_aggregate_to.Score_by_Delay_Time_Index_and_Regime[regime_opt_lag_by_target_index[k_reg], k_reg])
                            regime_opt_lag_by_target_index[k_reg] = k_index;
                    }
                }

                object_to_aggregate_to.Selected_Partition_Delay_time_in_minutes_by_Regime_and_Partition = new double[r, p];
                object_to_aggregate_to.Selected_Partition_Delay_time_in_Bins_by_Regime_and_Partition = new int[r, p];
                object_to_aggregate_to.Partition_Number_of_Windows_by_Regime_and_Partition = new int[r, p];

                object_to_aggregate_to.Selected_Delay_Time_in_Minutes_by_Regime = new double[r];
                object_to_aggregate_to.Number_of_Windows_by_Regime = new Int32[r];
                // Starts all false; only the manual setters set entries, and in the shown code it
                // is read only by the copy constructor and the CSV report.
                object_to_aggregate_to.Selected_Delay_Time_Set_Manually = new Boolean[r];
                object_to_aggregate_to.Error_Estimation_by_regime = new double[r];

                selected_bin = -1;
                Int32 index_of_selected_delay_bin_by_partition_by_regime = -1;
                dlt = 0.0;

                // compute
                for (Int32 l = 0; l < r; l++)
                {
                    // compute deviation
                    dlt = 0.0;

                    op3 = new double[p];
                    // The regime's lag and window count come from the index picked for the whole
                    // regime; the loop below records each partition's own chosen lag, bin shift
                    // and window count.
                    selected_bin = regime_opt_lag_by_target_index[l];
                    object_to_aggregate_to.Selected_Delay_Time_in_Minutes_by_Regime[l] = object_to_aggregate_to.DelayTime_in_Minutes_by_index[selected_bin];
                    object_to_aggregate_to.Number_of_Windows_by_Regime[l] = object_to_aggregate_to.Number_of_Windows_by_Delay_Time_Index_and_Regime[selected_bin, l];

                    for (Int32 in_p = 0; in_p < p; in_p++)
                    {
                        // get the optimal partition / bin
                        index_of_selected_delay_bin_by_partition_by_regime = regime_and_part_opt_lag_by_target_index[l, in_p];

                        // set values
                        object_to_aggregate_to.Selected_Partition_Delay_time_in_minutes_by_Regime_and_Partition[l, in_p] = object_to_aggregate_to.DelayTime_in_Minutes_by_index[index_of_selected_delay_bin_by_partition_by_regime];
                        // op3 gathers the p per-partition lags in minutes, the sample whose
                        // quartiles give Error_Estimation_by_regime after the loop.
                        op3[in_p] = object_to_aggregate_to.Selected_Partition_Delay_time_in_minutes_by_Regime_and_Partition[l, in_p];
                        object_to_aggregate_to.Selected_Partition_Delay_time_in_Bins_by_Regime_and_Partition[l, in_p] = object_to_aggregate_to.DelayTime_in_Bins_by_index[index_of_selected_delay_bin_by_partition_by_regime];
                        object_to_aggregate_to.Partition_Number_of_Windows_by_Regime_and_Partition[l, in_p] = object_to_aggregate_to.Partition_Number_of_Windows_by_Delay_Time_Index_and_Regime_and_Partition[index_of_selected_delay_bin_by_partition_by_regime, l, in_p];

                        dlt += Math.Pow(object_to_aggregate_to.Selected_Partition_Delay_time_in_minutes_by_Regime_and_Partition[l, in_p] - object_to_aggregate_to.Selected_Delay_Time_in_Minutes_by_Regime[l], 2);
                    }

                    // half of the interquartile range of the partition delay times
                    object_to_aggregate_to.Error_Estimation_by_regime[l] = (SM_Util.computeQuantile(op3, 0.75) - SM_Util.computeQuantile(op3, 0.25)) / 2;
                }

                return true;
            }
            catch (Exception e)
            {
                // Assigning null to the parameter does not reach the caller's reference; the
                // caller sees only the false result and keeps the partly filled object.
                object_to_aggregate_to = null;
                Logger.Log(Pair_Name_for_Logger +"Error in collect_worker_results:" + e.StackTrace + " " + e.Message, SM_Definitions.SM_Log_Entry_Type.Error);
                return false;
            }

        }

        /// <summary>
        /// Retreives the fit results. Returns the fit results object.
        /// </summary>
        /// <returns></returns>
        public SM_Fit_results Get_Fit_Results()
        {
            // Returns the live target-regime result object, not a copy, so caller changes alter
            // what training and prediction read; null before the first fit or copy.
            return Fit_Results_Obj;
        }

        /// <summary>
        /// Describes the saved flowtime estimation into files in the target dir.
        /// </summary>
        /// <param name="directory"></param>
        public SM_Definitions.SM_OperationResult describe_FlowTime_Estimation_to_Directory(String directory)
        {
            // Writes one CSV file per field of the target-regime result into directory, joining
            // paths with a forward slash; the source-regime result is not written. A write failure
            // stops at that file, keeps files already written, and returns a failure result.
            try
            {             
                if(Fit_Results_Obj==null)
                {
                    throw new Exception("Fit_Results_Obj is null, no fit results to describe");
                }

                SM_CSV_Operations.writeArrayToFile_1D<String>(FlowRegime_Names, new string[] { "Regime_Name" }, directory + "/FlowRegime_Names.csv");
                SM_CSV_Operations.writeArrayToFile_1D<Int32>(Fit_Results_Obj.DelayTime_in_Bins_by_index, new string[] { "Lag_ID" }, directory + "/DelayTime_in_Bins.csv");
                SM_CSV_Operations.writeArrayToFile_1D<double>(Fit_Results_Obj.DelayTime_in_Minutes_by_index, new string[] { "Lag_ID" }, directory + "/DelayTime_in_Minutes.csv");
                SM_CSV_Operations.writeArrayToFile_1D<double>(Fit_Results_Obj.Selected_Delay_Time_in_Minutes_by_Regime, new string[] { "Regime_ID" }, directory + "/Selected_Delay_Time_in_Minutes_by_Regime.csv");
                SM_CSV_Operations.writeArrayToFile_1D<Boolean>(Fit_Results_Obj.Selected_Delay_Time_Set_Manually, new string[] { "Regime_ID" }, directory + "/Selected_Delay_Time_Set_Manually.csv");
                SM_CSV_Operations.writeArrayToFile_2D<double>(Fit_Results_Obj.Score_by_Delay_Time_Index_and_Regime, new string[] { "Lag_ID", "Regime_ID" }, directory + "/Score_by_Delay_Time_Index_and_Regime.csv");
                SM_CSV_Operations.writeArrayToFile_3D<double>(Fit_Results_Obj.Partition_Scores_by_Index_and_Regime_and_Partition, new string[] { "Lag_ID", "Regime_ID", "Part_ID" }, directory + "/Partition_Scores_by_Index_and_Regime_and_Partition.csv");
                SM_CSV_Operations.writeArrayToFile_2D<double>(Fit_Results_Obj.Selected_Partition_Delay_time_in_minutes_by_Regime_and_Partition, new string[] { "Regime_ID", "Part_ID" }, directory + "/Selected_Partition_Delay_time_in_minutes_by_Regime_and_Partition.csv");
                SM_CSV_Operations.writeArrayToFile_2D<int>(Fit_Results_Obj.Selected_Partition_Delay_time_in_Bins_by_Regime_and_Partition, new string[] { "Regime_ID", "Part_ID" }, directory + "/Selected_Partition_Delay_time_in_Bins_by_Regime_and_Partition.csv");
                SM_CSV_Operations.writeArrayToFile_1D<double>(Fit_Results_Obj.Error_Estimation_by_regime, new string[] { "Regime_ID" }, directory + "/Error_Estimation_by_regime.csv");
                SM_CSV_Operations.writeArrayToFile_1D<int>(Fit_Results_Obj.Number_of_Windows_by_Regime, new string[] { "Regime_ID" }, directory + "/Number_of_Windows_by_Regime.csv");
                SM_CSV_Operations.writeArrayToFile_2D<int>(Fit_Results_Obj.Partition_Number_of_Windows_by_Regime_and_Partition, new string[] { "Regime_ID", "Part_ID" }, directory + "/Partition_Number_of_Windows_by_Regime_and_Partition.csv");
                SM_CSV_Operations.writeArrayToFile_2D<int>(Fit_Results_Obj.Number_of_Windows_by_Delay_Time_Index_and_Regime, new string[] { "Lag_ID", "Regime_ID" }, directory + "/Number_of_Windows_by_Delay_Time_Index_and_Regime.csv");
                SM_CSV_Operations.writeArrayToFile_3D<int>(Fit_Results_Obj.Partition_Number_of_Windows_by_Delay_Time_Index_and_Regime_and_Partition, new string[] { "Lag_ID", "Regime_ID", "Part_ID" }, directory + "/Partition_Number_of_Windows_by_Delay_Time_Index_and_Regime_and_Partition.csv");

                return new SM_Definitions.SM_OperationResult(true, "SM_Pair described to log.");
            }
            catch (Exception e)
            {
                Logger.Log(Pair_Name_for_Logger + "error in describe_FlowTime_Estimation_to_Directory: " + e.StackTrace + " " + e.Message, SM_Definitions.SM_Log_Entry_Type.Error);
                SM_Definitions.SM_OperationResult res = new SM_Definitions.SM_OperationResult(false, "Error while describing FlowTime_Estimation to dir, see log for details");
                return res;
            }
        }

        /// <summary>
        /// Requires the other pair to hold both result objects and the same regime names in the
        /// same order, compared by exact string equality. Both objects are deep-copied, so later
        /// changes on either pair do not affect the other. SM_State is not changed, yet
        /// train_Prediction_Model needs only a non-null Fit_Results_Obj, so training can follow
        /// directly. With no try block, a null argument throws to the caller.
        /// </summary>
        public SM_Definitions.SM_OperationResult copy_FlowTime_Estimation_From_Pair(SM_Pair pair_to_copy_flowtime_estimation_from)
        {
            if(pair_to_copy_flowtime_estimation_from.Fit_Results_Obj==null) return new SM_Definitions.SM_OperationResult(false, "Cannot copy flow time estimates, Fit_Results_Obj is null on source pair");
            else if (pair_to_copy_flowtime_estimation_from.Fit_Results_Obj_Regimes_by_Source == null) return new SM_Definitions.SM_OperationResult(false, "Cannot copy flow time estimates, Fit_Results_Obj_Regimes_by_Source is null on source pair");
            else if (pair_to_copy_flowtime_estimation_from.FlowRegime_Names.Length != this.FlowRegime_Names.Length)
            {
                return new SM_Definitions.SM_OperationResult(false, "Cannot copy, flow regimes do not match between SM_pairs");
            }else
            {
                for(int i=0;i< pair_to_copy_flowtime_estimation_from.FlowRegime_Names.Length;i++)
                {
                    if (!pair_to_copy_flowtime_estimation_from.FlowRegime_Names[i].Equals(this.FlowRegime_Names[i])) return new SM_Definitions.SM_OperationResult(false, "Cannot copy, flow regimes do not match between SM_pairs");
                }
            }
            this.Fit_Results_Obj = new SM_Fit_results(pair_to_copy_flowtime_estimation_from.Fit_Results_Obj);
            this.Fit_Results_Obj_Regimes_by_Source = new SM_Fit_results(pair_to_copy_flowtime_estimation_from.Fit_Results_Obj_Regimes_by_Source);
            this.LastTime_FlowTime_Estimation = DateTime.Now;

            SM_Definitions.SM_OperationResult res = new SM_Definitions.SM_OperationResult(true, "Flow time estimation copied from link, retrain prediction object if possible");
            return res;
        }

        /// <summary>
        /// Manually sets flow time on object, by the flow regimes index.
        /// These overwrites previous flowtime estimations, thus determine which regime is marked manually (which we do not override)
        /// </summary>
        /// <param name="flow_regime_id"></param>
        /// <param name="flowtime_in_minutes"></param>
        /// <returns></returns>
        public SM_Definitions.SM_OperationResult setFlowTimeManually_ByFlowRegime_Index(Int32 flow_regime_id, double flowtime_in_minutes)
        {
            // Overwrites the lag and sets the manual flag only in Fit_Results_Obj, the
            // target-regime result; the source-regime result read when Source_is_Primary is true
            // is unchanged. Prediction reads the new lag at once, while models already trained
            // keep pairs built with the old lag until train_Prediction_Model runs again. An
            // out-of-range index throws inside the try and returns the failure result.
            try
            {
                if(this.Fit_Results_Obj==null)
                {
                    throw new Exception("Flow time estimate unavailable, cannot set flow time manually for regime");
                }
                this.Fit_Results_Obj.Selected_Delay_Time_Set_Manually[flow_regime_id] = true;
                this.Fit_Results_Obj.Selected_Delay_Time_in_Minutes_by_Regime[flow_regime_id] = flowtime_in_minutes;
                return new SM_Definitions.SM_OperationResult(true, "Manual flow time set successfully");
            }
            catch (Exception e)
            {
                String suggested_action = "Could not set time manually, reset time, retrain flow estimates or copy flow times from other pair.";
                Logger.Log(this.Pair_Name_for_Logger + "Error in setFlowTimeManually_ByFlowRegime_Index:" + e.StackTrace + " " + e.Message+". "+ suggested_action, SM_Definitions.SM_Log_Entry_Type.Error);
                return new SM_Definitions.SM_OperationResult(false, suggested_action);
            }
        }

        /// <summary>
        /// Manually sets flow time on object, by the flow regimes name.
        /// These overwrites previous flowtime estimations, thus determine which regime is marked manually (which we do not override)
        /// </summary>
        /// <param name="flow_regime_name"></param>
        /// <param name="flowtime_in_minutes"></param>
        /// <returns></returns>
        public SM_Definitions.SM_OperationResult setFlowTimeManually_ByFlowRegime_Name(String flow_regime_name, double flowtime_in_minutes)
        {
            // Resolves the name to its index through find_Regime_by_name, so matching is exact and
            // case-sensitive; errors inside the index method are caught there and come back as its
            // failure result.
            try
            {
                Int32 index = this.find_Regime_by_name(flow_regime_name);
                if(index==-1)
                {
                    throw new Exception("Flow regime name " + flow_regime_name + " not found!");
                }
                return setFlowTimeManually_ByFlowRegime_Index(index, flowtime_in_minutes);
            }
            catch (Exception e)
            {
                String suggested_action = "Could not set time manually, reset time, retrain flow estimates or copy flow times from other pair.";
                Logger.Log(this.Pair_Name_for_Logger + "Error in setFlowTimeManually_ByFlowRegime_Name:" + e.StackTrace + " " + e.Message + ". " + suggested_action, SM_Definitions.SM_Log_Entry_Type.Error);
                return new SM_Definitions.SM_OperationResult(false, suggested_action);
            }
        }

        /// <summary>
        /// The primary is the series read at the requested time: the target unless
        /// Source_is_Primary is set.
        /// </summary>
        public SM_Pair_TimeSeries getPrimary_TimeSeries()
        {
            if (this.Source_is_Primary) return this.TS_Source;
            else return this.TS_Target;
        }

        /// <summary>
        /// The secondary is read at the primary time shifted by the regime's lag.
        /// </summary>
        public SM_Pair_TimeSeries getSecondary_TimeSeries()
        {
            if (this.Source_is_Primary) return this.TS_Target;
            else return this.TS_Source;
        }

        /// <summary>
        /// this trains the model itself
        /// </summary>
        /// <param name="model_type"></param>
        /// <param name="Start_Date_For_PredictionModel_Training"></param>
        /// <param name="End_Date_For_PredictionModel_Training"></param>
        /// <param name="NN_nr_segments"></param>
        /// <param name="NN_prediction_bandwidth"></param>
        /// <param name="Single_Prediction_Model"></param>
        /// <returns></returns>
        public SM_Definitions.SM_OperationResult train_Prediction_Model(SM_Definitions.SM_Pair_Prediction_Type model_type,
                         DateTime Start_Date_For_PredictionModel_Training,
                         DateTime End_Date_For_PredictionModel_Training,
                         Int32 NN_nr_segments,
                         double NN_prediction_bandwidth,
                         Boolean Single_Prediction_Model,
                         double NN_alpha_trim_for_range=0.01 // only for NN
            )
        {
            // Builds (X, Y) pairs over the training dates with the fitted lags, then trains one
            // predictor per regime, or one in single-model mode, plus a lagless twin when
            // MODEL_BUILT_MODEL_NO_FLOWTIME is set. X is a source value and Y a target value
            // whichever side is primary. The state moves to State_3 while working and to State_4
            // on success; a failure after that point leaves it at State_3 and returns a failure
            // result.
            try
            {
                if (SM_Definitions.LOGS_TO_DEBUG)
                {
                    Logger.Log(Pair_Name_for_Logger + "Training prediction models by regime", SM_Definitions.SM_Log_Entry_Type.Info);
                }

                // Fit_Results_Obj must be non-null, coming from perform_Fit or a copy; neither the
                // state code nor Parameters_Defined is checked.
                if (Fit_Results_Obj == null || SM_State.Regimes_Defined==false || SM_State.Source_Data_Defined==false || SM_State.Target_Data_Defined==false)
                {
                    throw new Exception("Cannot train prediction models, Source and Target time series must be defined, Regimes must be defined and Flow time estimation object must not be null");
                }

                SM_State.update(SM_Definitions.SM_Pair_State_Code.State_3_PredictionModel_Training_Running, "Training prediction Models");

                this.Start_Date_For_Prediction_Model_Train = Start_Date_For_PredictionModel_Training;
                this.End_Date_For_Prediction_Model_Train = End_Date_For_PredictionModel_Training;
                this.Prediction_Model_Type = model_type;
                this.Single_Prediction_Model = Single_Prediction_Model;

                // These bounds are checked for every model type, so shift and linear models also
                // need NN arguments inside them.
                if (NN_prediction_bandwidth < 0.01 || NN_prediction_bandwidth > 0.5)
                {
                    throw new Exception("NN_prediction_bandwidth must be between 0.01 and 0.5");
                }

                if (NN_nr_segments < 50 || NN_nr_segments > 1000)
                {
                    throw new Exception("NN_nr_segments must be between 50 and 1000");
                }

                // Multiple nearest-neighbour models are refused when ERRORS_FILTER_LATEST_PERCENT
                // is positive; single-model training is allowed.
                if(this.Single_Prediction_Model==false && model_type== SM_Definitions.SM_Pair_Prediction_Type.Neareast_Neighbours && SM_Pair_Predictor_Nearest_Neighbours.ERRORS_FILTER_LATEST_PERCENT > 0.0 )
                {
                    throw new Exception(" Training Nearest Neighbours, with more than a single prediction model, and the constant SM_Pair_Predictor_Nearest_Neighbours.ERRORS_FILTER_LATEST_PERCENT is set to a value larger than zero, however this combination is not handled!");
                }

                this.Prediction_NN_Bandwidth = NN_prediction_bandwidth;
                this.Prediction_NN_Number_of_Segments = NN_nr_segments;
                this.Prediction_NN_alpha_trim_percent = NN_alpha_trim_for_range;

                SM_Pair_TimeSeries primary = this.getPrimary_TimeSeries();
                SM_Pair_TimeSeries secondary = this.getSecondary_TimeSeries();

                DateTime current_prim = Start_Date_For_PredictionModel_Training;

                // nr_regimes sizes the sample buckets and model arrays; in single-model mode every
                // sample is later put into bucket 0.
                Int32 nr_regimes = this.FlowRegime_Names.Length;
                if (this.Single_Prediction_Model) nr_regimes = 1;

                this.Prediction_Models = new SM_Pair_Predictor[nr_regimes];
                this.Prediction_Models_No_Lag_Correction = new SM_Pair_Predictor[nr_regimes];                    

                Number_of_Observations_for_each_Prediction_Model = new Int32[nr_regimes];
                Number_of_Observations_for_each_Lagless_Prediction_Model = new Int32[nr_regimes];

                Int32 i = 0;
                Boolean active_iteration = true;

                Dictionary<Int32, List<Double>> X_by_regime;
                Dictionary<Int32, List<Double>> X_by_regime_Lagless;
                Dictionary<Int32, List<Double>> Y_by_regime;

                // initialize
                X_by_regime = new Dictionary<Int32, List<double>>();
                X_by_regime_Lagless = new Dictionary<Int32, List<Double>>();
                Y_by_regime = new Dictionary<Int32, List<double>>();
                i = 0;
                for (; i < nr_regimes; i++)
                {
                    X_by_regime[i] = new List<double>();
                    X_by_regime_Lagless[i] = new List<Double>();
                    Y_by_regime[i] = new List<double>();
                }

                Int64 nr_of_data_entry_try = 0;
                Int64 nr_of_data_entry_success = 0;

                // prepare data
                active_iteration = true;
                // current_prim is advanced one bin before each sample, and the exit flag is set
                // only after the check, so the body runs once more after the end is reached. With
                // start S, end S plus 3 bins and no skipped samples, the times used are S plus 1,
                // 2, 3 and 4 bins.
                while (active_iteration)
                {
                    // final cond
                    if (!(current_prim.Ticks < End_Date_For_PredictionModel_Training.Ticks))
                        active_iteration = false;

                    // Logs when the number of finished tries is 1, 10001, 20001 and so on, because
                    // the count is tested before it is incremented.
                    if (nr_of_data_entry_try % 10000 == 1 && SM_Definitions.LOGS_TO_DEBUG)
                    {
                        Logger.Log(Pair_Name_for_Logger + "Parsing Entry:" + nr_of_data_entry_try.ToString() + " , out of which are valid: " + nr_of_data_entry_success.ToString(), SM_Definitions.SM_Log_Entry_Type.Info);
                    }


                    // promote iterator
                    nr_of_data_entry_try += 1;
                    current_prim = current_prim.AddMinutes(this.BinSize_In_Minutes);

                    // check data in primary dor value to predict
                    if (primary.isData_Available_for_Date(current_prim) == false) continue;

                    // A sample is skipped when any reading in the primary bin carries an event;
                    // the secondary bin is checked the same way below.
                    if (primary.getEvent_at_Date(current_prim) == true) continue;

                    // get regime of primary
                    i = primary.getRegime_at_Date(current_prim);

                    Double flow_time;
                    DateTime current_secondary;

                    double valu_c = primary.getValue_at_Date(current_prim, true);

                    // When the target is primary the lag comes from the target-regime result and
                    // the source is read that many minutes earlier; when the source is primary the
                    // source-regime result is used and the target is read that many minutes later.
                    // Example: target primary at time T with a 30-minute lag reads the source at T
                    // minus 30 minutes.
                    if (this.Source_is_Primary == false)
                    {
                        flow_time = this.Fit_Results_Obj.Selected_Delay_Time_in_Minutes_by_Regime[i];
                    }
                    else
                    {
                        flow_time = this.Fit_Results_Obj_Regimes_by_Source.Selected_Delay_Time_in_Minutes_by_Regime[i];
                    }

                    if (Source_is_Primary == true)
                    {
                        current_secondary = current_prim.AddMinutes(flow_time);
                    }
                    else
                    {
                        current_secondary = current_prim.AddMinutes(-1.0 * flow_time);
                    }

                    // check data in secondary / predictor for
                    if (secondary.isData_Available_for_Date(current_secondary) == false)
                    {
                        continue;
                    }

                    if (secondary.getEvent_at_Date(current_secondary) == true)
                    {
                        continue;
                    }

                    // Reset after the lag lookup, so in single-model mode each sample keeps its
                    // own regime's lag but lands in bucket 0.
                    if (this.Single_Prediction_Model) i = 0;

                    DateTime Xtime;
                    DateTime Ytime;
                    // In both branches Xtime ends up as the target's time and Ytime as the
                    // source's time, which is why X is read from TS_Source at Ytime and Y from
                    // TS_Target at Xtime.
                    if (this.Source_is_Primary == true)
                    {
                        Xtime = current_secondary;
                        Ytime = current_prim;
                    }
                    else
                    {
                        Xtime = current_prim;
                        Ytime = current_secondary;
                    }



                    // add also entry without lag modification
                    if (SM_Definitions.MODEL_BUILT_MODEL_NO_FLOWTIME)
                    {
                        // With lagless models enabled a sample is also dropped when the source has
                        // no reading or an event at the target's time, so the lagged and lagless
                        // sets hold the same samples and share Y.
                        if (TS_Source.isData_Available_for_Date(Xtime) == false) continue;
                        if (TS_Source.getEvent_at_Date(Xtime) == true) continue;
                    }

                    // Values come from the default smoothed read: the median of all raw readings
                    // in the bin and the one before it when that earlier bin has a flattened
                    // value.
                    X_by_regime[i].Add(TS_Source.getValue_at_Date(Ytime));
                    if(SM_Definitions.MODEL_BUILT_MODEL_NO_FLOWTIME) X_by_regime_Lagless[i].Add(TS_Source.getValue_at_Date(Xtime));
                    Y_by_regime[i].Add(TS_Target.getValue_at_Date(Xtime));

                    nr_of_data_entry_success += 1;

                }

                // define arrays
                double[] X;
                double[] Y;
                double[] Xlagless = null;

                // iterate over each regime
                i = 0;
                // Model type is matched by separate if statements; an unmatched type leaves the
                // model null and the train call below throws, ending in a failure result.
                for (; i < nr_regimes; i++)
                {
                    // build arrays
                    X = X_by_regime[i].ToArray<double>();
                    Y = Y_by_regime[i].ToArray<double>();
                    if (SM_Definitions.MODEL_BUILT_MODEL_NO_FLOWTIME) Xlagless = X_by_regime_Lagless[i].ToArray<double>();

                    // switch case for model type
                    if (this.Prediction_Model_Type == SM_Definitions.SM_Pair_Prediction_Type.Shift_Model)
                    {
                        this.Prediction_Models[i] = new SM_Pair_Predictor_Shift(Logger);
                        if (SM_Definitions.MODEL_BUILT_MODEL_NO_FLOWTIME) this.Prediction_Models_No_Lag_Correction[i] = new SM_Pair_Predictor_Shift(Logger);
                    }
                    if (this.Prediction_Model_Type == SM_Definitions.SM_Pair_Prediction_Type.Linear_Model)
                    {
                        this.Prediction_Models[i] = new SM_Pair_Predictor_Linear(Logger);
                        if (SM_Definitions.MODEL_BUILT_MODEL_NO_FLOWTIME) this.Prediction_Models_No_Lag_Correction[i] = new SM_Pair_Predictor_Linear(Logger);
                    }

                    if (this.Prediction_Model_Type == SM_Definitions.SM_Pair_Prediction_Type.Neareast_Neighbours)
                    {
                        this.Prediction_Models[i] = new SM_Pair_Predictor_Nearest_Neighbours(Logger);
                        ((SM_Pair_Predictor_Nearest_Neighbours)this.Prediction_Models[i]).NN_segments = Prediction_NN_Number_of_Segments;
                        ((SM_Pair_Predictor_Nearest_Neighbours)this.Prediction_Models[i]).BandWidth_in_Percent = Prediction_NN_Bandwidth;
                        ((SM_Pair_Predictor_Nearest_Neighbours)this.Prediction_Models[i]).alpha_trim_for_range = this.Prediction_NN_alpha_trim_percent;
                        if (SM_Definitions.MODEL_BUILT_MODEL_NO_FLOWTIME)
                        {
                            this.Prediction_Models_No_Lag_Correction[i] = new SM_Pair_Predictor_Nearest_Neighbours(Logger);
                            ((SM_Pair_Predictor_Nearest_Neighbours)this.Prediction_Models_No_Lag_Correction[i]).NN_segments = Prediction_NN_Number_of_Segments;
                            ((SM_Pair_Predictor_Nearest_Neighbours)this.Prediction_Models_No_Lag_Correction[i]).BandWidth_in_Percent = Prediction_NN_Bandwidth;
                            ((SM_Pair_Predictor_Nearest_Neighbours)this.Prediction_Models_No_Lag_Correction[i]).alpha_trim_for_range = this.Prediction_NN_alpha_trim_percent;
                        }
                    }

                    // check minimal number of observations for model
                    if (X.Length < SM_Definitions.MODEL_MINIMAL_NUMBER_OF_OBSERVATIONS_FOR_MODEL_UNIFIED_REGIMES & this.Single_Prediction_Model)
                    {
                        // The minimum observation count is enforced only in single-model mode;
                        // per-regime models are passed to train with whatever samples they have,
                        // and a failed train ends the whole method.
                        throw new Exception("Error building model: trying to build a single prediction model with " + X.Length.ToString() + " observations, while at least " + SM_Definitions.MODEL_MINIMAL_NUMBER_OF_OBSERVATIONS_FOR_MODEL_UNIFIED_REGIMES.ToString() + " are required.");
                    }

                    // train
                    SM_Definitions.SM_OperationResult res = Prediction_Models[i].train(X, Y);
                    if (!res.is_Success)
                    {
                        throw new Exception("Could not train prediction model for regime " + i.ToString() + ": " + res.Description);
                    }
                    // Recorded only after a successful train, so a failure leaves later entries at
                    // 0.
                    Number_of_Observations_for_each_Prediction_Model[i] = X.Length;

                    // and once again only with the true values regardless of lag time
                    if (SM_Definitions.MODEL_BUILT_MODEL_NO_FLOWTIME)
                    {
                        // check minimal number of observations for model
                        if (Xlagless.Length < SM_Definitions.MODEL_MINIMAL_NUMBER_OF_OBSERVATIONS_FOR_MODEL_UNIFIED_REGIMES & this.Single_Prediction_Model)
                        {
                            throw new Exception("Error building LAGLESS model: trying to build a single lagless prediction model with " + Xlagless.Length.ToString() + " observations, while at least " + SM_Definitions.MODEL_MINIMAL_NUMBER_OF_OBSERVATIONS_FOR_MODEL_UNIFIED_REGIMES.ToString() + " are required.");
                        }

                        // The lagless model trains on source values read at the target's own time
                        // against the same Y values.
                        res = Prediction_Models_No_Lag_Correction[i].train(Xlagless, Y);
                        if (!res.is_Success)
                        {
                            throw new Exception("Could not train prediction model for regime " + i.ToString() + ": " + res.Description);
                        }

                        Number_of_Observations_for_each_Lagless_Prediction_Model[i] = Xlagless.Length;
                    }


                    if (SM_Definitions.LOGS_TO_DEBUG)
                    {
                        String name = this.FlowRegime_Names[i];
                        if (this.Single_Prediction_Model) name = "SINGLE_MODEL_USED";
                        Logger.Log(Pair_Name_for_Logger + "Model for regime " + i.ToString() + ": " + name + " trained with " + X.Length.ToString() + " observations.", SM_Definitions.SM_Log_Entry_Type.Info);
                    }
                }

                if (SM_Definitions.LOGS_TO_DEBUG)
                {
                    Logger.Log(Pair_Name_for_Logger + "Done training models for regimes", SM_Definitions.SM_Log_Entry_Type.Info);
                }

                this.LastTime_Prediction_Model_Training = DateTime.Now;
                SM_State.update(SM_Definitions.SM_Pair_State_Code.State_4_PredictionModel_Training_Complete, "Prediction models trained");
                return new SM_Definitions.SM_OperationResult(true, "Prediction models trained");
            }
            catch (Exception e)
            {
                Logger.Log(this.Pair_Name_for_Logger + "Error in train_Prediction_Model:" + e.StackTrace + " " + e.Message, SM_Definitions.SM_Log_Entry_Type.Error);
                return new SM_Definitions.SM_OperationResult(false, "Prediction models not trained, see log for details");
            }
        }

        /// <summary>
        /// Describes the prediction models by the error distributions.
        /// </summary>
        /// <param name="directory"></param>
        public SM_Definitions.SM_OperationResult describe_Prediction_Models_to_Directory(String directory)
        {
            // Writes the lagged models first and returns at once on failure; the lagless set is
            // written only when MODEL_BUILT_MODEL_NO_FLOWTIME is set, and its result is then the
            // one returned.
            SM_Definitions.SM_OperationResult regular_lag_model = describe_Prediction_Models_to_Directory_Specific_Lag(directory, false);
            if (regular_lag_model.is_Success == false) return regular_lag_model;
            else
            {
                if (SM_Definitions.MODEL_BUILT_MODEL_NO_FLOWTIME)
                {
                    regular_lag_model = describe_Prediction_Models_to_Directory_Specific_Lag(directory, true);
                    return regular_lag_model;
                }
                else return regular_lag_model;
            }
        }

        /// <summary>
        /// For each model writes its raw training X and Y and its residuals as three CSV files
        /// named by model index, with a Lagless_ prefix for lagless models. In single-model mode
        /// only index 0 exists. Requires training to have run; otherwise the null array throws and
        /// a failure result is returned.
        /// </summary>
        private SM_Definitions.SM_OperationResult describe_Prediction_Models_to_Directory_Specific_Lag(String directory, Boolean describe_lagless_model = false)
        {
            try
            {
                if (this.Prediction_Models == null)
                {
                    throw new Exception("Prediction_Models is null, no prediction models to describe");
                }

                if (describe_lagless_model == true && this.Prediction_Models_No_Lag_Correction == null)
                {
                    throw new Exception("Prediction_Models_No_Lag_Correction is null, no lagless prediction models to describe");
                }

                SM_Pair_Predictor[] predictors_to_describe = this.Prediction_Models;
                String lag_descriptor = "";

                if (describe_lagless_model == true)
                {
                    predictors_to_describe = this.Prediction_Models_No_Lag_Correction;
                    lag_descriptor = "Lagless_";
                }

                Double[] x;
                Double[] y;
                Double[] errors;

                for (Int32 i = 0; i < predictors_to_describe.Length; i++)
                {
                    (x, y) = predictors_to_describe[i].getRawData();
                    errors = predictors_to_describe[i].getErrorDistribution();

                    SM_CSV_Operations.writeArrayToFile_1D<double>(x, new string[] { "X" }, directory + "/Prediction_Model_" + lag_descriptor + "Regime_" + i.ToString() + "_X.csv");
                    SM_CSV_Operations.writeArrayToFile_1D<double>(y, new string[] { "X" }, directory + "/Prediction_Model_" + lag_descriptor + "Regime_" + i.ToString() + "_Y.csv");
                    SM_CSV_Operations.writeArrayToFile_1D<double>(errors, new string[] { "Error" }, directory + "/Prediction_Model_" + lag_descriptor + "Regime_" + i.ToString() + "_Residuals.csv");
                }

                return new SM_Definitions.SM_OperationResult(true, "SM_Pair described to log.");
            }
            catch (Exception e)
            {
                Logger.Log(Pair_Name_for_Logger + "error in describe_FlowTime_Estimation_to_Directory: " + e.StackTrace + " " + e.Message, SM_Definitions.SM_Log_Entry_Type.Error);
                SM_Definitions.SM_OperationResult res = new SM_Definitions.SM_OperationResult(false, "Error while describing FlowTime_Estimation to dir, see log for details");
                return res;
            }
        }

        /// <summary>
        /// Describes the pair itself into a file
        /// </summary>
        /// <param name="directory"></param>
        /// <returns></returns>
        public SM_Definitions.SM_OperationResult describe_Parameters_to_Directory(String directory)
        {
            // Writes a fixed table of 24 parameter name and value rows to Parameters_File.csv.
            // Numbers use the current culture's ToString, so decimal separators follow machine
            // settings. Adding a parameter means enlarging the first dimension of dta and filling
            // both columns of the new row.
            try
            {
                String[,] dta = new string[24, 2];

                dta[0, 0] = "SPADescription";
                dta[0, 1] = this.Pair_Name_for_Logger;
                dta[1, 0] = "SPAObjectType";
                dta[1, 1] = "1";
                dta[2, 0] = "StationAName";
                dta[2, 1] = this.StationName_Source;
                dta[3, 0] = "StationBName";
                dta[3, 1] = this.StationName_Target;
                dta[4, 0] = "MaximumTime_in_Minutes_Measurement_is_Constant";
                dta[4, 1] = this.MaximumTime_in_Minutes_Measurement_is_Constant.ToString();
                dta[5, 0] = "Valid_LowerLimit_Source";
                // Limits are read through the getters, so the report shows the pair's current
                // fields, not the limits the time series were created with.
                dta[5, 1] = this.get_Valid_Lower_Limit_Source().ToString();
                dta[6, 0] = "Valid_HighLimit_Source";
                dta[6, 1] = this.get_Valid_Upper_Limit_Source().ToString();
                dta[7, 0] = "Valid_LowerLimit_Target";
                dta[7, 1] = this.get_Valid_Lower_Limit_Target().ToString();
                dta[8, 0] = "Valid_HighLimit_Target";
                dta[8, 1] = this.get_Valid_Upper_Limit_Target().ToString();
                dta[9, 0] = "LearningStartDate";
                dta[9, 1] = SM_Util.print_DateTime_DM_format(Start_Date_For_FlowTime_Estimation);
                dta[10, 0] = "LearningEndDate";
                dta[10, 1] = SM_Util.print_DateTime_DM_format(End_Date_For_FlowTime_Estimation);
                dta[11, 0] = "WindowsSize";
                dta[11, 1] = Window_Size_In_Minutes.ToString();
                dta[12, 0] = "Start_Date_For_Prediction_Model_Train";
                dta[12, 1] = SM_Util.print_DateTime_DM_format(Start_Date_For_Prediction_Model_Train);
                dta[13, 0] = "End_Date_For_Prediction_Model_Train";
                dta[13, 1] = SM_Util.print_DateTime_DM_format(End_Date_For_Prediction_Model_Train);
                dta[14, 0] = "BinSize_In_Minutes";
                dta[14, 1] = BinSize_In_Minutes.ToString();
                dta[15, 0] = "Windows_Step";
                dta[15, 1] = WindowStep_In_Minutes.ToString();
                dta[16, 0] = "LagTime_Resolution";
                dta[16, 1] = Lag_Time_Resolution_In_Minutes.ToString();
                dta[17, 0] = "Minimum_Lag";
                dta[17, 1] = Minimal_Lag_Time_In_Minutes.ToString();
                dta[18, 0] = "Maximum_Lag";
                dta[18, 1] = Maximal_Lag_Time_In_Minutes.ToString();
                dta[19, 0] = "NR_Partitions_for_Flow_Time_Estimation";
                dta[19, 1] = Number_Of_Partitions_For_Flow_Time_Estimation.ToString();
                dta[20, 0] = "NN_NR_Segments";
                dta[20, 1] = Prediction_NN_Number_of_Segments.ToString();
                dta[21, 0] = "NN_Kernal_Size";
                dta[21, 1] = Prediction_NN_Bandwidth.ToString();
                dta[22, 0] = "Source_is_Primary";
                dta[22, 1] = Source_is_Primary.ToString();
                dta[23, 0] = "Flowtime_selection_by_max";
                dta[23, 1] = Flowtime_selection_by_max.ToString();


                SM_CSV_Operations.writeArrayToFile_2D<String>(dta, new String[] { "Parameter", "Value" }, directory + "/Parameters_File.csv");
                return new SM_Definitions.SM_OperationResult(true, "Success");
            }
            catch (Exception e)
            {
                Logger.Log(Pair_Name_for_Logger + "error in describe_Parameters_to_Directory: " + e.StackTrace + " " + e.Message, SM_Definitions.SM_Log_Entry_Type.Error);
                SM_Definitions.SM_OperationResult res = new SM_Definitions.SM_OperationResult(false, "Error while describing Pair parameters to dir, see log for details");
                return new SM_Definitions.SM_OperationResult(false, "Failure - See log for additional details.");
            }
        }

        /// <summary>
        /// Takes the time to predict and the required confidence intervals, as well if the prediction should be made using lagless correction for lag time
        /// </summary>
        /// <param name="PredictionTime"></param>
        /// <param name="alpha_lower"></param>
        /// <param name="alpha_upper"></param>
        /// <param name="predict_using_lagless"></param>
        /// <returns></returns>
        public SM_Pair_Prediction_Result predict_Value_at_Target(DateTime PredictionTime, Double alpha_lower, Double alpha_upper, Boolean predict_using_lagless = false, Double minimal_CI_half_size = 0.0)
        {
            // Reads the primary at PredictionTime, takes its regime and that regime's lag, reads
            // the secondary at the shifted time, and feeds the source value to the regime's model.
            // Failures return a result with prediction_computed false and a message instead of
            // throwing. In lagless mode the shift is skipped, both times equal PredictionTime and
            // the lagless model is used, while the regime's lag is still reported.
            try
            {
                if (this.Fit_Results_Obj == null) throw new Exception("Flow time estimation not available for SM_Pair, cannot predict");
                if (this.Prediction_Models == null && predict_using_lagless == false) throw new Exception("Prediction models not available for SM_Pair, cannot predict");
                if (this.Prediction_Models_No_Lag_Correction == null & predict_using_lagless == true) throw new Exception("Lagless Prediction models not available for SM_Pair, cannot predict");

                SM_Pair_TimeSeries primary = this.getPrimary_TimeSeries();
                SM_Pair_TimeSeries secondary = this.getSecondary_TimeSeries();

                // test for source and target
                String token_prim = "Target";
                String token_sec = "Source";

                if (this.Source_is_Primary)
                {
                    token_prim = "Source";
                    token_sec = "Target";
                }

                SM_Pair_Prediction_Result result = new SM_Pair_Prediction_Result();

                // The primary needs a raw reading in the PredictionTime bin; unlike training,
                // events in that bin are not checked here.
                if (primary.isData_Available_for_Date(PredictionTime) == false)
                {
                    throw new Exception(" Data not available for primary node at required date. The primary node is defined by the Source_is_Primary argument and is:" + token_prim);
                }

                Int32 regime = primary.getRegime_at_Date(PredictionTime);
                double flowtime;

                if (this.Source_is_Primary == false)
                {
                    // The regime is taken before single-model mode remaps it, so the lag stays
                    // specific to the regime.
                    flowtime = this.Fit_Results_Obj.Selected_Delay_Time_in_Minutes_by_Regime[regime];
                }
                else
                {
                    flowtime = this.Fit_Results_Obj_Regimes_by_Source.Selected_Delay_Time_in_Minutes_by_Regime[regime];
                }

                double val_prim = primary.getValue_at_Date(PredictionTime);

                DateTime current_secondary = PredictionTime;

                DateTime timeForPred_Source;
                DateTime timeForPred_Target;

                // Example with a 45-minute lag and PredictionTime T: target primary reads the
                // source at T minus 45 minutes; source primary reads the target at T plus 45
                // minutes.
                if (Source_is_Primary == false && predict_using_lagless == false)
                {
                    current_secondary = current_secondary.AddMinutes(-1.0 * flowtime);
                    timeForPred_Target = PredictionTime;
                    timeForPred_Source = current_secondary;
                }
                else if (Source_is_Primary == true && predict_using_lagless == false)
                {
                    current_secondary = current_secondary.AddMinutes(flowtime);
                    timeForPred_Source = PredictionTime;
                    timeForPred_Target = current_secondary;
                }
                else
                {
                    // we compute with lagless - so we have the same data now for both source and target, we only use it differently
                    timeForPred_Target = PredictionTime;
                    timeForPred_Source = current_secondary;
                }

                // Only a target-primary prediction requires secondary data; with the source
                // primary the target time may lie ahead, val_sec stays NaN and Target_Actual is
                // reported as NaN.
                if (Source_is_Primary == false && secondary.isData_Available_for_Date(current_secondary) == false)
                {
                    throw new Exception("Data not available for source at required date: for predicting data at " + SM_Util.print_DateTime_DM_format(PredictionTime) + " at the target station, need to adjust for lag = " + flowtime.ToString() + " minutes, however no source data at time " + SM_Util.print_DateTime_DM_format(current_secondary));
                }

                double val_sec = Double.NaN;
                if (secondary.isData_Available_for_Date(current_secondary)) val_sec = secondary.getValue_at_Date(current_secondary);

                double value_target = double.NaN;
                double value_source = double.NaN;
                double valtmp = double.NaN, PI_u, PI_l;

                if (Source_is_Primary == false)
                {
                    value_target = val_prim;
                    value_source = val_sec;
                }
                else
                {
                    value_target = val_sec;
                    value_source = val_prim;
                }

                // Remapped only after the lag lookup, so single-model mode keeps per-regime lags.
                if (Single_Prediction_Model) regime = 0;

                if (!predict_using_lagless)
                {
                    if (!this.Prediction_Models[regime].predict(value_source, alpha_lower, alpha_upper, out valtmp, out PI_l, out PI_u).is_Success) throw new Exception("Prediction model could not predict, see log");
                    // The training-set size reported is the length of the model's error
                    // distribution.
                    result.Number_of_Observations_in_Training_Set = this.Prediction_Models[regime].getErrorDistribution().Length;
                }
                else
                {
                    if (!SM_Definitions.MODEL_BUILT_MODEL_NO_FLOWTIME)
                    {
                        throw new Exception("Asking for lagless prediciton but SM_Definitions.MODEL_BUILT_MODEL_NO_FLOWTIME is set to FALSE!");
                    }

                    if (!this.Prediction_Models_No_Lag_Correction[regime].predict(value_source, alpha_lower, alpha_upper, out valtmp, out PI_l, out PI_u).is_Success) throw new Exception("Prediction model could not predict, see log");
                    result.Number_of_Observations_in_Training_Set = this.Prediction_Models_No_Lag_Correction[regime].getErrorDistribution().Length;
                }


                result.prediction_computed = true;
                result.Alpha_L = alpha_lower;
                result.Alpha_U = alpha_upper;
                result.Prediction_Value = valtmp;
                // The interval is widened to at least minimal_CI_half_size on each side of the
                // prediction and never narrowed. Example: prediction 10, model interval 9.5 to
                // 10.3 and minimum half size 1 give 9 to 11.
                result.PredictionInterval_Low = Math.Min(PI_l, valtmp - minimal_CI_half_size);
                result.PredictionInterval_High = Math.Max(PI_u, valtmp + minimal_CI_half_size);
                result.Target_Actual = value_target;
                result.Lag_Used_in_Prediction_in_Minutes = flowtime;
                result.Source_Actual = value_source;
                result.DateTime_in_Source = timeForPred_Source;
                result.DateTime_in_Target = timeForPred_Target;

                return result;
            }
            catch (Exception e)
            {
                String err = "Error computing prediction at predict_Value_at_Target:" + e.Message;
                SM_Pair_Prediction_Result pred_res = new SM_Pair_Prediction_Result();
                pred_res.prediction_computed = false;
                pred_res.error_description = err;
                Logger.Log(this.Pair_Name_for_Logger + "Error computing prediction at predict_Value_at_Target: " + e.StackTrace + " " + e.Message, SM_Definitions.SM_Log_Entry_Type.Error);
                return pred_res;
            }
        }

        /// <summary>
        /// Retrieves distributions of erros for desired flow regime
        /// </summary>
        /// <param name="Regime_ID"></param>
        /// <returns></returns>
        public double[] get_Distribution_of_Errors_by_Regime_Index(Int32 Regime_ID)// this is the index, not the FR_ID!
        {
            // Regime_ID is a model array index; in single-model mode only 0 is valid. Returns null
            // when models are missing, silently, or when the index fails, with a log entry.
            try
            {
                if (this.Prediction_Models == null) return null;

                return this.Prediction_Models[Regime_ID].getErrorDistribution();
            }
            catch (Exception e)
            {
                Logger.Log(this.Pair_Name_for_Logger +"Error in get_Distribution_of_Errors_by_Regime_Index:" + e.StackTrace + " " + e.Message, SM_Definitions.SM_Log_Entry_Type.Error);
                return null;
            }
        }

        /// <summary>
        /// Retrieves distributions of erros for desired flow regime
        /// </summary>
        /// <param name="Regime_Name"></param>
        /// <returns></returns>
        public double[] get_Distribution_of_Errors_by_Regime_Name(String Regime_Name)
        {
            // A name not found throws inside the try and returns null with a log entry; in
            // single-model mode any name other than the first fails the same way on indexing.
            try
            {
                if (this.Prediction_Models == null) return null;

                Int32 index = find_Regime_by_name(Regime_Name);
                if(index==-1)
                {
                    throw new Exception("Regime " + Regime_Name + " not found");
                }
                return this.Prediction_Models[index].getErrorDistribution();
            }
            catch (Exception e)
            {
                Logger.Log(this.Pair_Name_for_Logger +"Error in get_Distribution_of_Errors_by_Regime_Name:" + e.StackTrace + " " + e.Message, SM_Definitions.SM_Log_Entry_Type.Error);
                return null;
            }
        }

        /// <summary>
        /// Retrieves distributions of erros for all flow regimes
        /// </summary>
        /// <returns></returns>
        public double[] get_Distribution_of_Errors()
        {
            // Concatenates the error distributions of the lagged models in model order; lagless
            // models are not included.
            try
            {
                if (this.Prediction_Models == null) return null;
                List<double> Holder = new List<double>();
                for (Int32 i = 0; i < this.Prediction_Models.Length; i++)
                {
                    Holder.AddRange(this.Prediction_Models[i].getErrorDistribution());
                }

                return Holder.ToArray();
            }
            catch (Exception e)
            {
                Logger.Log(Pair_Name_for_Logger +"Error in get_Distribution_of_Errors:" + e.StackTrace + " " + e.Message, SM_Definitions.SM_Log_Entry_Type.Error);
                return null;
            }
        }

        /// <summary>
        /// Save to specific file, the object is written to a file with the default formatter.
        /// This is good for saving entire state of the Pair - sending between machines and disk storage.
        /// </summary>
        /// <param name="FileName"></param>
        /// <returns></returns>
        public SM_Definitions.SM_OperationResult save_to_File(String FileName)
        {
            // Serializes the whole object graph with BinaryFormatter: both time series with their
            // raw and flattened maps, both result objects and the predictors, which therefore must
            // be serializable too. The pair's Logger is skipped as NonSerialized. The file is
            // created or overwritten; on failure the stream is closed in the catch and the partly
            // written file remains.
            IFormatter formatter;
            Stream stream = null;
            Boolean opened = false;

            try
            {
                formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                stream = new FileStream(FileName, FileMode.Create, FileAccess.Write);
                opened = true;
                formatter.Serialize(stream, this);
                stream.Close();
                return new SM_Definitions.SM_OperationResult(true, "Pair object saved to file");

            }
            catch (Exception e)
            {
                if (opened) stream.Close();
                Logger.Log(Pair_Name_for_Logger +"Error in save_to_File: " + e.StackTrace + " " + e.Message, SM_Definitions.SM_Log_Entry_Type.Error);
                return new SM_Definitions.SM_OperationResult(false, "Error saving Pair Object to file, see log");
            }
        }

        /// <summary>
        /// Static function to load saved pair from file. 
        /// Loads object from file with default formatter, it is returned.
        /// This is good for loading entire state of the Pair - seding between machines and disk storage.
        /// </summary>
        /// <param name="FileName"></param>
        /// <param name="Logger_to_Set"></param>
        /// <returns></returns>
        public static SM_Pair load_from_File(String FileName, SM_Logger Logger_to_Set)
        {
            // Deserializes with the binder from SM_Pattern_Matcher, then attaches Logger_to_Set to
            // the pair and to the lagged and lagless predictors. The inner finally closes the file
            // even when deserialization throws. Any failure is logged through Logger_to_Set and
            // returns null.
            try
            {
                Stream openFileStream = null;
                IFormatter bin_formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bin_formatter.Binder = new SM_Pattern_Matcher.Pattern_Matcher_Binder();
                openFileStream = new FileStream(FileName, FileMode.Open, FileAccess.Read);
                SM_Pair recovered_object;
                try
                {
                    recovered_object = (SM_Pair)bin_formatter.Deserialize(openFileStream);
                }
                finally
                {
                    openFileStream.Close();
                }
                SM_Definitions.SM_OperationResult res = recovered_object.setLogger(Logger_to_Set);
                if (recovered_object.Prediction_Models != null)
                {
                    for (Int32 i = 0; i < recovered_object.Prediction_Models.Length; i++)
                    {
                        recovered_object.Prediction_Models[i].set_Logger(Logger_to_Set);
                    }

                    if (recovered_object.Prediction_Models_No_Lag_Correction != null)
                    {
                        for (Int32 i = 0; i < recovered_object.Prediction_Models_No_Lag_Correction.Length; i++)
                        {
                            recovered_object.Prediction_Models_No_Lag_Correction[i].set_Logger(Logger_to_Set);
                        }
                    }

                }
                if (res.is_Success == false)
                {
                    throw new Exception("Could not set logger to recovered object");
                }
                return recovered_object;
            }
            catch (Exception e)
            {
                Logger_to_Set.Log("Error in static method load_from_File: " + e.StackTrace + " " + e.Message, SM_Definitions.SM_Log_Entry_Type.Error);
                return null;
            }
        }

        /// <summary>
        /// Retreives the last time data has been added to the measurement stations / time series
        /// </summary>
        /// <returns></returns>
        public DateTime get_Last_Time_Updated_Source()
        {
            // The time comes from the series itself; it throws when no source data was ever added,
            // because TS_Source is still null.
            return this.TS_Source.LastUpdatedTime;
        }

        /// <summary>
        /// Retreives the last time data has been added to the measurement stations / time series
        /// </summary>
        /// <returns></returns>
        public DateTime get_Last_Time_Updated_Target()
        {
            // Same as the source getter but for TS_Target, which is null until target data is
            // added.
            return this.TS_Target.LastUpdatedTime;
        }

        /// <summary>
        /// Renews the current logger with the new logger.
        /// </summary>
        /// <param name="new_logger"></param>
        public SM_Definitions.SM_OperationResult setLogger(SM_Logger new_logger)
        {
            // Replaces only the pair's logger; predictors receive theirs separately in
            // load_from_File, and both time series keep the logger they were created with.
            try
            {
                if (new_logger == null)
                {
                    return new SM_Definitions.SM_OperationResult(false, "new logger is null, cannot set");
                }
                Logger = new_logger;
                return new SM_Definitions.SM_OperationResult(true, "New logger set");
            }
            catch (Exception e)
            {
                if(Logger!=null) Logger.Log(Pair_Name_for_Logger + "Error in setLogger:" + e.StackTrace + " " + e.Message, SM_Definitions.SM_Log_Entry_Type.Error);
                return new SM_Definitions.SM_OperationResult(false, "Error setting new logger.");
            }
        }

        /// <summary>
        /// To be used for visualization purposes maybe. Returns the x,y pairs used as prediction / training data for the Prediction Model. 
        /// If another index is given, retrieving the model for said index, - https://docs.microsoft.com/en-us/dotnet/csharp/language-reference/tokens/tuple
        /// </summary>
        /// <returns></returns>
        public (Double[] x, Double[] y) get_Values_for_SourceAdjustedForLagtime_and_Target_used_for_training(Int32 model_regime = 0)
        {
            // Returns the raw training pairs of one lagged model; any failure, including models
            // not yet trained, yields two empty arrays.
            try
            {
                return Prediction_Models[model_regime].getRawData();
            }
            catch(Exception e)
            {
                Logger.Log("Error in get_SourceAdjusted_for_Lagtime_and_Target_Values_used_for_training: "+ e.StackTrace + " " + e.Message, SM_Definitions.SM_Log_Entry_Type.Error);
                return (new Double[0],new Double[0]);
            }
        }

        /// <summary>
        /// Forgets data previous to given date for both time series. If the flag is on, the prediction models also forget
        /// training data not needed for prediction. If it is off the method will only remove data from TSs.
        /// </summary>
        /// <param name="to_forget_before"></param>
        public SM_Definitions.SM_OperationResult forget_Data_before_Date(DateTime to_forget_before, Boolean forget_model_training_data=false)
        {
            // Trims both series before the bin of the given date and, if asked, each predictor's
            // training data. Both series are trimmed even if one reports failure, and a false
            // result means the object may be inconsistent. Asking to forget model data before
            // training throws on the null model array and returns the failure result.
            try
            {
                Boolean opt1 = TS_Source.forget_Data_Before_DateTime(to_forget_before);
                Boolean opt2 = TS_Target.forget_Data_Before_DateTime(to_forget_before);
                Boolean opt3 = true;                
                
                if(forget_model_training_data)
                {
                    for(Int32 i=0;i<Prediction_Models.Length;i++)
                    {
                        opt3 = opt3 && this.Prediction_Models[i].forget_training_data_not_needed_for_prediction();
                        if (SM_Definitions.MODEL_BUILT_MODEL_NO_FLOWTIME) opt3 = opt3 && this.Prediction_Models_No_Lag_Correction[i].forget_training_data_not_needed_for_prediction();
                    }
                }

                if (opt1 && opt2 && opt3) return new SM_Definitions.SM_OperationResult(true, "Data deleted successfully");

                return new SM_Definitions.SM_OperationResult(false, "Error deleting data, object not consistent - rebuild object!");
            }
            catch (Exception e)
            {
                Logger.Log("Error in forget_Data_before_Date: "+e.StackTrace + " " + e.Message, SM_Definitions.SM_Log_Entry_Type.Error);
                return new SM_Definitions.SM_OperationResult(false, "Error deleting data, object not consistent - rebuild object!");
            }

        }

        /// <summary>
        /// Builds a bin_id (BigInt) from time
        /// It is required to bin data of time series by sizes of the set binsize.
        /// This is used to partition data into bins using binsize as resolution.
        /// </summary>
        /// <param name="time"></param>
        /// <param name="binsize_in_ticks"></param>
        /// <returns></returns>
        internal static Int64 bin_id_from_datetime_long(long time, Int64 binsize_in_ticks)
        {
            // Bins are right-closed: id k holds times t with (k-1)*B < t <= k*B. Example with
            // 10-minute bins, B = 6,000,000,000 ticks: t = 12,000,000,000 gives id 2, and t one
            // tick later gives id 3. Adjacent bins differ by one, which getValue_at_Date uses to
            // find the previous bin.
            return (Int64)Math.Ceiling(time / (double)binsize_in_ticks);
        }

        /// <summary>
        /// Finds the flowregime by its name, returns -1 if not found
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private Int32 find_Regime_by_name(String name)
        {
            // Linear search with exact, case-sensitive equality; the first match is returned, so
            // duplicate names resolve to the lowest index.
            for (int i = 0; i < this.FlowRegime_Names.Length; i++)
            {
                if (this.FlowRegime_Names[i].Equals(name)) return i;
            }
            return -1;
        }

        /// <summary>
        /// Returns the stored array itself, so a caller can change the pair's regime names through
        /// it.
        /// </summary>
        internal String[] get_Regime_Names()
        {
            return this.FlowRegime_Names;
        }

        internal String get_Pair_Name_for_Logger()
        {
            return this.Pair_Name_for_Logger;
        }

        /// <summary>
        /// These getters return the pair's own fields; the time series do not read them after
        /// creation.
        /// </summary>
        internal double get_Valid_Lower_Limit_Source()
        {
            return this.Valid_LowerLimit_Source;
        }

        internal double get_Valid_Upper_Limit_Source()
        {
            return this.Valid_UpperLimit_Source;
        }

        internal double get_Valid_Lower_Limit_Target()
        {
            return this.Valid_LowerLimit_Target;
        }

        internal double get_Valid_Upper_Limit_Target()
        {
            return this.Valid_UpperLimit_Target;
        }

        /// <summary>
        /// Retreives the last computation time of the estimation of flowtime, updated in the perform_fit() method.
        /// </summary>
        /// <returns></returns>
        public DateTime get_Last_Time_Flowtime_Estimated()
        {
            return this.LastTime_FlowTime_Estimation;
        }

        /// <summary>
        /// Retreives the last computation time of the prediction model itself, updted in the train_prediction_models method
        /// </summary>
        /// <returns></returns>
        public DateTime get_Last_Time_Prediction_Model_Trained()
        {
            return this.LastTime_Prediction_Model_Training;
        }

        /// <summary>
        /// Time series Class. Takes date-value-event pairs as input.
        /// Inserts data from this pair into computational data structures.
        /// The output is: A binned time series, which the bins are by preset resolution.
        /// These bins contain all measurements in their range, and can be sorted.
        /// Then, by operation of 'flatenning' for each bin you can extract a single measurement, in which is your computed statistic for the measurements inserted in its range.
        /// </summary>
        [Serializable()]
        public class SM_Pair_TimeSeries
        {
            /// <summary>
            /// Given in the constructor and, with no NonSerialized mark, saved with the series; the
            /// pair's setLogger does not replace it.
            /// </summary>
            private SM_Logger Logger;

            private double BinSize_In_Minutes;
            /// <summary>
            /// Derived once in the constructor; every bin id in the maps below is computed with
            /// this width.
            /// </summary>
            private Int64 BinSize_In_Ticks;
            private double Max_Time_Measurement_is_Constant_in_Minutes;
            private double Valid_LowerLimit;
            private double Valid_UpperLimit;

            /// <summary>
            /// Latest and earliest inserted timestamps; they start at the extreme DateTime values
            /// so the first insert replaces both.
            /// </summary>
            public DateTime LastUpdatedTime;
            public DateTime FirstUpdatedTime;
            
            /// <summary>
            /// Contains all inserted Values. Is segemented into bins for each. The dict entries are BID=>BIN
            /// </summary>
            private SortedDictionary<Int64, SortedList<Int64, double>> TimeSeries_Map_Value = new SortedDictionary<Int64, SortedList<Int64, double>>();

            /// <summary>
            /// Contains all inserted event flags. Is segemented into bins for each. The dict entries are BID=>BIN
            /// </summary>
            private SortedDictionary<Int64, SortedList<Int64, bool>> TimeSeries_Map_Event = new SortedDictionary<Int64, SortedList<Int64, bool>>();

            /// <summary>
            /// Contains all inserted flowRegime flags. Is segemented into bins for each. The dict entries are BID=>BIN
            /// </summary>
            private SortedDictionary<Int64, SortedList<Int64, int>> TimeSeries_Map_Regime = new SortedDictionary<Int64, SortedList<Int64, int>>();

            /// <summary>
            /// Contains the flattened values. Result for getValuesSortedInList
            /// </summary>
            private SortedDictionary<Int64, double> TimeSeries_Flattened_Value = new SortedDictionary<Int64, double>();

            /// <summary>
            /// Contains the flattened flow regimes. Result for getValuesSortedInList
            /// </summary>
            private SortedDictionary<Int64, Int32> TimeSeries_Flattened_Regime = new SortedDictionary<Int64, Int32>();

            /// <summary>
            /// Contains the flattened events. Result for getValuesSortedInList
            /// </summary>
            private SortedDictionary<Int64, bool> TimeSeries_Flattened_Event = new SortedDictionary<Int64, bool>();

            /// <summary>
            /// Contains the bins that were updated and need flattening.
            /// </summary>
            private SortedDictionary<Int64, Boolean> TimeSeries_Flattened_Bin_Updated = new SortedDictionary<Int64, Boolean>();

            /// <summary>
            /// Helper to know if the series have to be recreated or not.
            /// </summary>
            private Boolean Data_Needs_Flattening = true;

            /// <summary>
            /// Constructor. Requires bin size to be defined in the formatting of the dataset. 
            /// </summary>
            public SM_Pair_TimeSeries(SM_Logger logger, Double BinSize_In_Minutes, Double Max_Time_Measurement_is_Constant_in_Minutes, Double Valid_LowerLimit, Double Valid_UpperLimit)
            {
                this.LastUpdatedTime = DateTime.MinValue;
                this.FirstUpdatedTime = DateTime.MaxValue;
                this.Logger = logger;
                this.BinSize_In_Minutes = BinSize_In_Minutes;
                // 6.0e8 is the number of 100-nanosecond DateTime ticks in one minute, so 10-minute
                // bins are 6,000,000,000 ticks; a fractional tick count is truncated by the cast.
                this.BinSize_In_Ticks = (Int64)(6.0e8 * this.BinSize_In_Minutes);
                this.Max_Time_Measurement_is_Constant_in_Minutes = Max_Time_Measurement_is_Constant_in_Minutes;
                this.Valid_LowerLimit = Valid_LowerLimit;
                this.Valid_UpperLimit = Valid_UpperLimit;
            }

            /// <summary>
            /// Insert a set of ticks, values and event flags, these are segmented into bins representing the blocks by given BinSize.
            /// </summary>
            public SM_Definitions.SM_OperationResult insertMeasurements(DateTime[] dates, double[] values, Int32[] regime, bool[] hasEvent)
            {
                // Each reading goes into three parallel sorted maps keyed by bin id and then by
                // exact tick, keeping value, regime and event of one timestamp together. A
                // timestamp already present keeps its first value, regime and event; later
                // duplicates are dropped without notice, yet the bin is still marked for
                // re-flattening. Data_Needs_Flattening is raised at the end so the next read
                // rebuilds flattened bins.
                try
                {
                    if (dates.Length != values.Length || values.Length != regime.Length || regime.Length != hasEvent.Length)
                    {
                        String msg = "Data arrays to insert no same length";
                        Logger.Log(msg, SM_Definitions.SM_Log_Entry_Type.Error);
                        return new SM_Definitions.SM_OperationResult(false, msg);
                    }

                    Int64 datetime_long;
                    Int64 binId_of_datetime;

                    double value;
                    Int32 regme;
                    Boolean hasEv;

                    for (int i = 0; i < dates.Length; i++)
                    {
                        // decompose
                        datetime_long = dates[i].Ticks;
                        binId_of_datetime = bin_id_from_datetime_long(datetime_long, this.BinSize_In_Ticks);
                        value = values[i];
                        regme = regime[i];
                        hasEv = hasEvent[i];

                        // init bin
                        SortedList<Int64, double> valBin;
                        SortedList<Int64, Int32> regBin;
                        SortedList<Int64, bool> evnBin;
                        bool binIsNew = false;

                        // check if bin already exists, create if needed
                        if (!this.TimeSeries_Map_Value.ContainsKey(binId_of_datetime))
                        {
                            valBin = new SortedList<Int64, double>();
                            regBin = new SortedList<Int64, int>();
                            evnBin = new SortedList<Int64, bool>();
                            binIsNew = true;
                        }
                        else
                        {
                            Boolean opt1 = this.TimeSeries_Map_Value.TryGetValue(binId_of_datetime, out valBin);
                            if (opt1 == false)
                            {
                                throw new Exception("Could not retreive bin for values previously created");
                            }

                            Boolean opt2 = this.TimeSeries_Map_Regime.TryGetValue(binId_of_datetime, out regBin);
                            if (opt2 == false)
                            {
                                throw new Exception("Could not retreive bin for regimes previously created");
                            }

                            Boolean opt3 = this.TimeSeries_Map_Event.TryGetValue(binId_of_datetime, out evnBin);
                            if (opt3 == false)
                            {
                                throw new Exception("Could not retreive bin for events previously created");
                            }

                        }

                        // add if needed
                        if (!valBin.ContainsKey(datetime_long))
                        {
                            valBin.Add(datetime_long, value);
                            regBin.Add(datetime_long, regme);
                            evnBin.Add(datetime_long, hasEv);
                        }

                        // insert
                        if (binIsNew)
                        {
                            this.TimeSeries_Map_Value.Add(binId_of_datetime, valBin);
                            this.TimeSeries_Map_Regime.Add(binId_of_datetime, regBin);
                            this.TimeSeries_Map_Event.Add(binId_of_datetime, evnBin);
                        }

                        // mark bin as updated
                        if (this.TimeSeries_Flattened_Bin_Updated.ContainsKey(binId_of_datetime))
                        {
                            this.TimeSeries_Flattened_Bin_Updated.Remove(binId_of_datetime);
                        }
                        this.TimeSeries_Flattened_Bin_Updated.Add(binId_of_datetime, true);

                        // update last time
                        if (this.LastUpdatedTime.Ticks <= dates[i].Ticks) this.LastUpdatedTime = dates[i];
                        if (this.FirstUpdatedTime.Ticks >= dates[i].Ticks) this.FirstUpdatedTime = dates[i];
                    }

                    this.Data_Needs_Flattening = true;

                    if (SM_Definitions.LOGS_TO_DEBUG)
                    {
                        Logger.Log(dates.Length.ToString() + " measurements inserted (pending filtration)", SM_Definitions.SM_Log_Entry_Type.Info);
                    }

                    return new SM_Definitions.SM_OperationResult(true, "");
                }
                catch (Exception e)
                {
                    String err = "Error in insertMeasurements:" + e.StackTrace + " " + e.Message;
                    Logger.Log(err, SM_Definitions.SM_Log_Entry_Type.Error);
                    return new SM_Definitions.SM_OperationResult(false, err);
                }
            }

            /// <summary>
            /// Main working method of the SM_Pair_TimeSeries method. 
            /// This is run by getValue() and getEvent(), getFlowRegime() if a new measurement was inserted and the BID=>BIN time series
            /// need be flattened to be used in anything.
            /// The data ticks or time of the measurement are compressed into bins by a given function.
            /// This bins are all the Event values, Regime values, and Measurement values - inserted into their respective TimesSeries_Map.
            /// For each updated bin the median value, the median regime and whether any event occurred are stored in the flattened series.
            /// </summary>
            private Boolean flatten_TimesSeries()
            {
                // Recomputes every bin listed in TimeSeries_Flattened_Bin_Updated. Entries there
                // are added on insert, removed only by forget_Data_Before_DateTime and never set
                // to false, so each flatten revisits every bin ever updated, not just recent ones.
                // Per bin, the value is SM_Util.computeMedian of the readings, the regime is taken
                // at SM_Util.index_of_median of the time-ordered regime list, and the event flag
                // is true if any reading had one.
                try
                {
                    if (SM_Definitions.LOGS_TO_DEBUG)
                    {
                        Logger.Log("Flattenning TS, Nr Bins: " + this.TimeSeries_Flattened_Bin_Updated.Keys.Count.ToString(), SM_Definitions.SM_Log_Entry_Type.Info);
                    }

                    Int64 bin_id;
                    double[] values;
                    bool[] events;
                    int[] regimes;
                    double median_of_bin_values;
                    Int32 regime_selected;
                    Boolean event_selected;
                    Int64 counterX = 0;
                    Int64 counterY = 0;

                    foreach (KeyValuePair<Int64, Boolean> kvp in this.TimeSeries_Flattened_Bin_Updated)
                    {
                        if (SM_Definitions.LOGS_TO_DEBUG)
                        {
                            if (counterX % Math.Max(1, this.TimeSeries_Flattened_Bin_Updated.Keys.Count / 5) == 0)
                                Logger.Log("Flattening Bin nr: (" + counterX.ToString() + "/" + this.TimeSeries_Flattened_Bin_Updated.Keys.Count.ToString() + ")", SM_Definitions.SM_Log_Entry_Type.Info);
                        }

                        if (kvp.Value == true)
                        {
                            bin_id = kvp.Key;

                            // remove if exists
                            if (this.TimeSeries_Flattened_Value.ContainsKey(bin_id))
                            {
                                this.TimeSeries_Flattened_Value.Remove(bin_id);
                                this.TimeSeries_Flattened_Regime.Remove(bin_id);
                                this.TimeSeries_Flattened_Event.Remove(bin_id);
                            }

                            values = new double[this.TimeSeries_Map_Value[bin_id].Values.Count];
                            events = new bool[this.TimeSeries_Map_Event[bin_id].Values.Count];
                            regimes = new Int32[this.TimeSeries_Map_Regime[bin_id].Values.Count];

                            this.TimeSeries_Map_Value[bin_id].Values.CopyTo(values, 0);
                            this.TimeSeries_Map_Event[bin_id].Values.CopyTo(events, 0);
                            this.TimeSeries_Map_Regime[bin_id].Values.CopyTo(regimes, 0);

                            median_of_bin_values = SM_Util.computeMedian(values);

                            // The regime comes from the reading at the middle position in time
                            // order, not from sorting regime numbers.
                            int medind = SM_Util.index_of_median(regimes.Length);

                            regime_selected = regimes[medind];

                            event_selected = false;
                            for (int i = 0; i < events.Length; i++)
                            {
                                event_selected = event_selected || events[i];
                            }

                            this.TimeSeries_Flattened_Value.Add(bin_id, median_of_bin_values);
                            this.TimeSeries_Flattened_Regime.Add(bin_id, regime_selected);
                            this.TimeSeries_Flattened_Event.Add(bin_id, event_selected);
                            counterY++;
                        }


                        counterX += 1;

                    }

                    if (SM_Definitions.LOGS_TO_DEBUG)
                    {
                        Logger.Log("Nr bins in flattenned series: " + counterX.ToString() + " , " + counterY.ToString() + " of have been updated", SM_Definitions.SM_Log_Entry_Type.Info);
                    }

                    // Cleared only after every bin succeeds; on an exception it stays true and the
                    // next read tries again.
                    this.Data_Needs_Flattening = false;

                    return true;
                }
                catch (Exception e)
                {
                    Logger.Log("Error in flatten_TimesSeries:" + e.StackTrace + " " + e.Message, SM_Definitions.SM_Log_Entry_Type.Error);
                    return false;
                }
            }


            /// <summary>
            /// Retrieves a seried of datetimes and return a similar length flattened series 
            /// </summary>
            /// <param name="Start"></param>
            /// <param name="End"></param>
            /// <returns></returns>
            internal SM_Pair_FlattenSeries_Object getSeries_from_Dates(DateTime Start, DateTime End)
            {
                // Returns one entry per bin from Start up to but not including End, stepping by
                // the bin width, so one day with 10-minute bins gives 144 entries. Bins without
                // readings keep value 0 and data_available false. Two filters then mark further
                // bins unavailable, each only when its SM_Definitions switch is on. Returns null
                // after logging if flattening or anything else fails.
                try
                {
                    Int64 counterOfInValid = 0;
                    Int64 counterOfInValid2 = 0;

                    // retrieve flattend series
                    if (Data_Needs_Flattening == true)
                    {
                        Boolean opt = flatten_TimesSeries();
                        if (opt == false) throw new Exception("Error in getValue_at_Date, could not flatten time series");
                    }

                    // get asking times
                    DateTime current = Start;
                    List<Int64> timelist = new List<Int64>();
                    // Ids come from each stepped time, so if Start is not on a bin boundary each
                    // entry still maps to the bin containing that time.
                    while (current.Ticks < End.Ticks)
                    {
                        timelist.Add(bin_id_from_datetime_long(current.Ticks, this.BinSize_In_Ticks));
                        current = current.AddMinutes(this.BinSize_In_Minutes);
                    }
                    Int64[] times = timelist.ToArray();

                    // init container
                    SM_Pair_FlattenSeries_Object res = new SM_Pair_FlattenSeries_Object();

                    res.sorted_time_id = times;
                    res.values = new double[times.Length];
                    res.has_Event = new bool[times.Length];
                    res.data_available = new bool[times.Length];
                    res.flow_regime = new Int32[times.Length];

                    Int64 counter = 0;
                    // retrieve results
                    for (int i = 0; i < times.Length; i++)
                    {
                        if (this.TimeSeries_Flattened_Value.ContainsKey(times[i]))
                        {
                            res.values[i] = this.TimeSeries_Flattened_Value[times[i]];
                            res.flow_regime[i] = this.TimeSeries_Flattened_Regime[times[i]];
                            res.has_Event[i] = this.TimeSeries_Flattened_Event[times[i]];
                            res.data_available[i] = true;
                            counter++;
                        }
                        else
                        {
                            res.data_available[i] = false;
                        }
                    }

                    for (int i = 0; i < times.Length; i++)
                    {
                        // Limits are exclusive: a value equal to either limit counts as invalid.
                        // The test also runs on empty bins with value 0, so they are counted
                        // whenever 0 lies outside the limits.
                        if (res.values[i] >= Valid_UpperLimit || res.values[i] <= Valid_LowerLimit)
                        {
                            if (SM_Definitions.MODEL_DO_FILTRATION_VALUES_OUT_OF_VALID_LIMITS) res.data_available[i] = false;
                            counterOfInValid++;
                        }
                    }

                    // A bin is marked once the run of equal values before it, measured in bin
                    // widths, reaches the limit. Example with 10-minute bins, a 30-minute limit
                    // and values 5, 5, 5, 5, 5: the second to fifth bins accumulate 10, 20, 30 and
                    // 40 minutes, so the fourth and fifth are marked while the first three stay.
                    // Empty bins take part with value 0.
                    Int64 ticks_by_maximalConstant = (Int64)(6.0e8 * Max_Time_Measurement_is_Constant_in_Minutes);

                    double lastVal = -1d;
                    Int64 accumulated_ticks = 0;
                    for (int i = 0; i < times.Length; i++)
                    {
                        if (i == 0)
                        {
                            lastVal = res.values[i];
                        }
                        else
                        {
                            if (lastVal == res.values[i])
                            {
                                accumulated_ticks += this.BinSize_In_Ticks;
                                if (accumulated_ticks >= ticks_by_maximalConstant)
                                {
                                    if (SM_Definitions.MODEL_DO_FILTRATION_FIXED_FOR_LONG_TIME) res.data_available[i] = false;
                                    counterOfInValid2++;
                                }
                            }
                            else
                            {
                                accumulated_ticks = 0;
                                lastVal = res.values[i];
                            }
                        }
                    }

                    if (SM_Definitions.LOGS_TO_DEBUG)
                    {
                        Logger.Log("# Nr bins removed due to limits: " + counterOfInValid.ToString() + " , # Nr bins removed due to constant values: " + counterOfInValid2.ToString() + ", substantial overlap may occur", SM_Definitions.SM_Log_Entry_Type.Info);
                    }

                    return res;
                }
                catch (Exception e)
                {
                    Logger.Log("Error in SM_Pair_FlattenSeries_Object: " + e.StackTrace + " " + e.Message, SM_Definitions.SM_Log_Entry_Type.Error);
                    return null;
                }

            }

            /// <summary>
            /// true if data available for date, false if not.
            /// </summary>
            internal Boolean isData_Available_for_Date(DateTime date)
            {
                return this.isData_Available_for_Ticks(date.Ticks);
            }

            /// <summary>
            /// true if data available for tick, false if not.
            /// </summary>
            internal Boolean isData_Available_for_Ticks(long ticks)
            {
                // Checks the raw map, so a bin counts as available once it holds any reading,
                // before flattening and whatever the validity filters say.
                Int64 bin = bin_id_from_datetime_long(ticks, this.BinSize_In_Ticks);
                return TimeSeries_Map_Value.ContainsKey(bin);
            }

            /// <summary>
            /// gets the desired value - for the given time point. If smoothed and the previous bin exists, the median of both bins' measurements is returned.
            /// IF the user asks after inserting values the flatten time series is called.
            /// </summary>
            internal double getValue_at_Date(DateTime date, Boolean smoothed = true)
            {
                // Requires a reading in the bin and flattens first if needed. Unsmoothed, or when
                // the previous bin has no flattened value, it returns the bin's flattened median.
                // Otherwise it passes all raw readings of both bins together to
                // SM_Util.computeMedian, for example readings 3 and 5 from the bin and 1 from the
                // previous bin.
                if (isData_Available_for_Date(date) == false)
                {
                    throw new Exception("Error in getValue_at_Date, data not available for date");
                }

                if (Data_Needs_Flattening == true)
                {
                    Boolean opt = flatten_TimesSeries();
                    if (opt == false) throw new Exception("Error in getValue_at_Date, could not flatten time series");
                }

                Int64 bin = bin_id_from_datetime_long(date.Ticks, this.BinSize_In_Ticks);

                if (smoothed == false || this.TimeSeries_Flattened_Value.ContainsKey(bin - 1) == false)
                    return this.TimeSeries_Flattened_Value[bin];

                List<Double> val_list = new List<Double>();
                val_list.AddRange(this.TimeSeries_Map_Value[bin].Values.ToArray().ToList());
                val_list.AddRange(this.TimeSeries_Map_Value[bin - 1].Values.ToArray().ToList());
                Double[] vals = val_list.ToArray();
                return SM_Util.computeMedian(vals);
            }

            /// <summary>
            /// gets the flow regime for the given time point.
            /// IF the user asks after inserting values the flatten time series is called.
            /// </summary>
            internal Int32 getRegime_at_Date(DateTime date)
            {
                // Throws when the bin has no reading; otherwise returns the flattened regime of
                // that bin.
                if (isData_Available_for_Date(date) == false)
                {
                    throw new Exception("Error in getRegime_at_Date, data not available for date");
                }

                if (Data_Needs_Flattening == true)
                {
                    Boolean opt = flatten_TimesSeries();
                    if (opt == false) throw new Exception("Error in getRegime_at_Date, could not flatten time series");
                }

                Int64 bin = bin_id_from_datetime_long(date.Ticks, this.BinSize_In_Ticks);
                return this.TimeSeries_Flattened_Regime[bin];
            }

            /// <summary>
            /// gets the event flag for the given time point.
            /// IF the user asks after inserting values the flatten time series is called.
            /// </summary>
            internal bool getEvent_at_Date(DateTime date)
            {
                // Returns whether any reading in the bin carried an event, as stored by
                // flattening.
                if (isData_Available_for_Date(date) == false)
                {
                    throw new Exception("Error in getEvent_at_Date, data not available for date");
                }

                if (Data_Needs_Flattening == true)
                {
                    Boolean opt = flatten_TimesSeries();
                    if (opt == false) throw new Exception("Error in getEvent_at_Date, could not flatten time series");
                }

                Int64 bin = bin_id_from_datetime_long(date.Ticks, this.BinSize_In_Ticks);
                return this.TimeSeries_Flattened_Event[bin];
            }

            public Int64 get_Binsize_in_Ticks()
            {
                return this.BinSize_In_Ticks;
            }

            /// <summary>
            /// Removes all bins before the given date and recomputes the first and last updated times.
            /// </summary>
            /// <param name="forget_before"></param>
            /// <returns></returns>
            internal bool forget_Data_Before_DateTime(DateTime forget_before)
            {
                // Removes every bin whose id is below the id of forget_before, so readings sharing
                // a bin with forget_before, including ones just before it, are kept. Raw and
                // flattened maps are trimmed separately. First and last updated times are then
                // rebuilt from the earliest and latest remaining bins, or left at the reset values
                // when no bin remains.
                try
                {
                    Int64 time = bin_id_from_datetime_long(forget_before.Ticks, this.BinSize_In_Ticks);

                    SortedDictionary<Int64, SortedList<Int64, double>>.KeyCollection ks1;
                    ks1 = this.TimeSeries_Map_Value.Keys;
                    List<Int64> to_rem = new List<Int64>();
                    // Keys are gathered first and removed afterwards, because a SortedDictionary
                    // cannot be changed while it is being enumerated.
                    foreach (Int64 k in ks1)
                    {
                        if (k < time)
                        {
                            to_rem.Add(k);
                        }
                    }
                    foreach (Int64 k in to_rem)
                    {
                        this.TimeSeries_Map_Value.Remove(k);
                        this.TimeSeries_Map_Event.Remove(k);
                        this.TimeSeries_Map_Regime.Remove(k);
                    }

                    SortedDictionary<Int64, double>.KeyCollection ks2;
                    ks2 = this.TimeSeries_Flattened_Value.Keys;
                    to_rem = new List<Int64>();
                    foreach (Int64 k in ks2)
                    {
                        if (k < time)
                        {
                            to_rem.Add(k);
                        }
                    }
                    foreach (Int64 k in to_rem)
                    {
                        this.TimeSeries_Flattened_Value.Remove(k);
                        this.TimeSeries_Flattened_Regime.Remove(k);
                        this.TimeSeries_Flattened_Event.Remove(k);
                        this.TimeSeries_Flattened_Bin_Updated.Remove(k);
                    }

                    this.FirstUpdatedTime = new DateTime(2100, 1, 1);
                    this.LastUpdatedTime = new DateTime(1900, 1, 1);

                    if (this.TimeSeries_Map_Value.Count > 0)
                    {
                        ks1 = this.TimeSeries_Map_Value.Keys;
                        Int64[] longs = new Int64[ks1.Count];
                        ks1.CopyTo(longs, 0);
                        // SortedDictionary keys are already ascending; after the sort the first
                        // and last elements are the smallest and largest bin ids.
                        Array.Sort<Int64>(longs);
                        Int32 index_1 = 0;
                        Int32 index_2 = longs.Length - 1;
                        Int64 key_1 = longs[index_1];
                        Int64 key_2 = longs[index_2];

                        // Only the readings of the first and last bins need scanning, since bins
                        // cover disjoint ascending time ranges.
                        IList<Int64> v1 = this.TimeSeries_Map_Value[key_1].Keys;
                        IList<Int64> v2 = this.TimeSeries_Map_Value[key_2].Keys;

                        foreach (Int64 time_local in v1)
                        {
                            if (time_local < this.FirstUpdatedTime.Ticks)
                                this.FirstUpdatedTime = new DateTime(time_local);
                        }

                        foreach (Int64 time_local in v2)
                        {
                            if (time_local > this.LastUpdatedTime.Ticks)
                                this.LastUpdatedTime = new DateTime(time_local);
                        }

                    }

                    return true;
                }
                catch (Exception e)
                {
                    this.Logger.Log("Error in forget_Data_Before_DateTime: Object data storage may not be consistent, rebuild object. " + e.StackTrace + " " + e.Message, SM_Definitions.SM_Log_Entry_Type.Error);
                    return false;
                }
            }



            /// <summary>
            /// Parallel arrays of equal length, one entry per requested bin; values, regimes and
            /// events carry meaning only where data_available is true.
            /// </summary>
            [Serializable()]
            internal class SM_Pair_FlattenSeries_Object
            {
                internal Int64[] sorted_time_id;
                internal double[] values;
                internal Boolean[] has_Event;
                internal Int32[] flow_regime;
                internal Boolean[] data_available;
            }
        }

        /// <summary>
        /// For internal data management, results of a worker compute
        /// </summary>
        internal class FlowTime_Computation_Result_Window_Result
        {
            /// <summary>
            /// One record per scored window. A NaN Window_Correlation makes collect_worker_results
            /// ignore the record, and regime and Partition_Number are used there directly as array
            /// indexes.
            /// </summary>
            internal Int32 lag_in_bins;
            internal Int32 regime;
            internal double Window_Correlation;
            internal Int32 N_bins_in_window;
            internal Int32 Partition_Number;
        }

        /// <summary>
        /// Each runs computes the score for a different lag in range given.
        /// We actually promote time into bins (as expected), thus reducing the sampling resolution, meaning to search this lag we need to run for several lag-times,
        /// this is obviously not accurate but serves almost as accurate results.
        /// </summary>
        public class FlowTime_Computation_Worker
        {
            /// <summary>
            /// Filled completely by the constructor; the worker has no other methods.
            /// </summary>
            internal List<FlowTime_Computation_Result_Window_Result> Corr_List = new List<FlowTime_Computation_Result_Window_Result>();

            /// <summary>
            /// Slides two windows over the series: the source window starts at v1_index and the
            /// target window lag_in_bins later at v2_index, both moving by window_step. A pair is
            /// scored only when both start indices are above 0 and both windows end before their
            /// array ends. Example with lag 3 and step 2: start pairs go (-3,0), (-1,2), (1,4), so
            /// scoring begins at (1,4) if the arrays are long enough. The scan stops once either
            /// index passes vec1.Length, which equals vec2.Length for series built by perform_Fit.
            /// </summary>
            public FlowTime_Computation_Worker(
                double[] vec1,
                double[] vec2,
                bool[] data_available_1,
                bool[] data_available_2,
                Int32[] regime_1,
                Int32[] regime_2,
                Int32 lag_in_bins,
                Int32 window_size_in_bins,
                Int32 window_step,
                Int32 Nr_partitions,
                SM_Definitions.SM_Correlation_Type corr_type,
                Boolean regime_by_target,
                Int64 binsize_in_ticks,
                Int64 consequent_secs_for_partition_block
                )
            {

                Boolean flag = true;

                Int32 v1_index = -1 * lag_in_bins;
                Int32 v2_index = 0;

                Double[] win1 = new Double[window_size_in_bins];
                Double[] win2 = new Double[window_size_in_bins];
                Boolean[] win1_da = new Boolean[window_size_in_bins];
                Boolean[] win2_da = new Boolean[window_size_in_bins];

                while (flag)
                {

                    if (v1_index > 0 &&
                        v1_index + window_size_in_bins < vec1.Length &&
                        v2_index > 0 &&
                        v2_index + window_size_in_bins < vec2.Length)
                    {
                        Array.Copy(vec1, v1_index, win1, 0, window_size_in_bins);
                        Array.Copy(vec2, v2_index, win2, 0, window_size_in_bins);
                        Array.Copy(data_available_1, v1_index, win1_da, 0, window_size_in_bins);
                        Array.Copy(data_available_2, v2_index, win2_da, 0, window_size_in_bins);

                        Double correlation = 0.0;
                        Int32 n_obs = 0;
                        Int32 mindex = SM_Util.index_of_median(window_size_in_bins);

                        // Each branch passes both windows with their availability flags to the
                        // SM_Util routine; any other correlation type leaves correlation at 0.0
                        // and n_obs at 0.
                        if (corr_type == SM_Definitions.SM_Correlation_Type.Pearson)
                        {
                            (correlation, n_obs) = SM_Util.compute_Pearson(win1, win1_da, win2, win2_da, false);
                        }

                        if (corr_type == SM_Definitions.SM_Correlation_Type.Spearman)
                        {
                            (correlation, n_obs) = SM_Util.compute_Spearman(win1, win1_da, win2, win2_da);
                        }

                        if (corr_type == SM_Definitions.SM_Correlation_Type.Kendalls)
                        {
                            (correlation, n_obs) = SM_Util.compute_Kendall(win1, win1_da, win2, win2_da);
                        }

                        Int32 regime;
                        // The window's regime is the one at its first bin in the chosen series.
                        if (regime_by_target == true)
                        {
                            regime = regime_2[v2_index];
                        }
                        else
                        {
                            regime = regime_1[v1_index];
                        }

                        // Block size in bins is the ceiling of block seconds over bin seconds.
                        // With 604800 seconds and 10-minute bins this is 1008; windows starting at
                        // bins 0 to 1007 go to partition 0, 1008 to 2015 to partition 1, and with
                        // two partitions the third block returns to 0. A zero block size or zero
                        // partitions makes the division throw, which Compute_lag_Async turns into
                        // a null worker.
                        Int64 block_size = (Int64)Math.Ceiling((double)consequent_secs_for_partition_block / new TimeSpan(binsize_in_ticks).TotalSeconds);
                        Int64 partition_nr;
                        if (regime_by_target == true)
                        {
                            partition_nr = (v2_index / block_size) % Nr_partitions;
                        }
                        else
                        {
                            partition_nr = (v1_index / block_size) % Nr_partitions;
                        }
                            

                        FlowTime_Computation_Result_Window_Result res = new FlowTime_Computation_Result_Window_Result();
                        res.N_bins_in_window = n_obs;
                        res.Window_Correlation = correlation;
                        res.lag_in_bins = lag_in_bins;
                        res.regime = regime;
                        res.Partition_Number = (Int32)partition_nr;

                        Corr_List.Add(res);
                    }

                    v1_index = v1_index + window_step;
                    v2_index = v2_index + window_step;

                    if (v1_index > vec1.Length || v2_index > vec1.Length)
                        flag = false;
                }
            }
        }


        /// <summary>
        /// Once computations are complete this class holds the results and provides the main methods to construct time and retreive the cleaned data
        /// </summary>
        [Serializable()]
        public class SM_Fit_results
        {
            /// <summary>
            /// Leaves every array null; collect_worker_results allocates and fills them.
            /// </summary>
            public SM_Fit_results()
            {

            }

            /// <summary>
            /// Copies each array into a new one of the same shape, so the copy shares no arrays
            /// with create_from. Multi-dimensional arrays are copied with Array.Copy over their
            /// total element count, which keeps row-major element order. Every array in create_from
            /// must be non-null or construction throws.
            /// </summary>
            public SM_Fit_results(SM_Fit_results create_from)
            {
                this.DelayTime_in_Bins_by_index = new Int32[create_from.DelayTime_in_Bins_by_index.GetLength(0)];
                create_from.DelayTime_in_Bins_by_index.CopyTo(this.DelayTime_in_Bins_by_index, 0);

                this.DelayTime_in_Minutes_by_index = new double[create_from.DelayTime_in_Minutes_by_index.GetLength(0)];
                create_from.DelayTime_in_Minutes_by_index.CopyTo(this.DelayTime_in_Minutes_by_index, 0);

                this.Selected_Delay_Time_in_Minutes_by_Regime = new double[create_from.Selected_Delay_Time_in_Minutes_by_Regime.GetLength(0)];
                create_from.Selected_Delay_Time_in_Minutes_by_Regime.CopyTo(this.Selected_Delay_Time_in_Minutes_by_Regime, 0);

                this.Selected_Delay_Time_Set_Manually = new Boolean[create_from.Selected_Delay_Time_Set_Manually.GetLength(0)];
                create_from.Selected_Delay_Time_Set_Manually.CopyTo(this.Selected_Delay_Time_Set_Manually, 0);

                this.Score_by_Delay_Time_Index_and_Regime = new double[create_from.Score_by_Delay_Time_Index_and_Regime.GetLength(0), create_from.Score_by_Delay_Time_Index_and_Regime.GetLength(1)];
                Array.Copy((Array)create_from.Score_by_Delay_Time_Index_and_Regime, (Array)this.Score_by_Delay_Time_Index_and_Regime, create_from.Score_by_Delay_Time_Index_and_Regime.Length);

                this.Partition_Scores_by_Index_and_Regime_and_Partition = new double[create_from.Partition_Scores_by_Index_and_Regime_and_Partition.GetLength(0), create_from.Partition_Scores_by_Index_and_Regime_and_Partition.GetLength(1), create_from.Partition_Scores_by_Index_and_Regime_and_Partition.GetLength(2)];
                Array.Copy((Array)create_from.Partition_Scores_by_Index_and_Regime_and_Partition, (Array)this.Partition_Scores_by_Index_and_Regime_and_Partition, this.Partition_Scores_by_Index_and_Regime_and_Partition.Length);

                this.Selected_Partition_Delay_time_in_minutes_by_Regime_and_Partition = new double[create_from.Selected_Partition_Delay_time_in_minutes_by_Regime_and_Partition.GetLength(0), create_from.Selected_Partition_Delay_time_in_minutes_by_Regime_and_Partition.GetLength(1)];
                Array.Copy((Array)create_from.Selected_Partition_Delay_time_in_minutes_by_Regime_and_Partition, (Array)this.Selected_Partition_Delay_time_in_minutes_by_Regime_and_Partition, this.Selected_Partition_Delay_time_in_minutes_by_Regime_and_Partition.Length);

                this.Selected_Partition_Delay_time_in_Bins_by_Regime_and_Partition = new int[create_from.Selected_Partition_Delay_time_in_Bins_by_Regime_and_Partition.GetLength(0), create_from.Selected_Partition_Delay_time_in_Bins_by_Regime_and_Partition.GetLength(1)];
                Array.Copy((Array)create_from.Selected_Partition_Delay_time_in_Bins_by_Regime_and_Partition, (Array)this.Selected_Partition_Delay_time_in_Bins_by_Regime_and_Partition, this.Selected_Partition_Delay_time_in_Bins_by_Regime_and_Partition.Length);

                this.Error_Estimation_by_regime = new double[create_from.Error_Estimation_by_regime.Length];
                create_from.Error_Estimation_by_regime.CopyTo(this.Error_Estimation_by_regime, 0);

                this.Number_of_Windows_by_Regime = new Int32[create_from.Number_of_Windows_by_Regime.Length];
                create_from.Number_of_Windows_by_Regime.CopyTo(this.Number_of_Windows_by_Regime, 0);

                this.Partition_Number_of_Windows_by_Regime_and_Partition = new int[create_from.Partition_Number_of_Windows_by_Regime_and_Partition.GetLength(0), create_from.Partition_Number_of_Windows_by_Regime_and_Partition.GetLength(1)];
                Array.Copy((Array)create_from.Partition_Number_of_Windows_by_Regime_and_Partition, (Array)this.Partition_Number_of_Windows_by_Regime_and_Partition, this.Partition_Number_of_Windows_by_Regime_and_Partition.Length);

                this.Number_of_Windows_by_Delay_Time_Index_and_Regime = new int[create_from.Number_of_Windows_by_Delay_Time_Index_and_Regime.GetLength(0), create_from.Number_of_Windows_by_Delay_Time_Index_and_Regime.GetLength(1)];
                Array.Copy((Array)create_from.Number_of_Windows_by_Delay_Time_Index_and_Regime, (Array)this.Number_of_Windows_by_Delay_Time_Index_and_Regime, this.Number_of_Windows_by_Delay_Time_Index_and_Regime.Length);

                this.Partition_Number_of_Windows_by_Delay_Time_Index_and_Regime_and_Partition = new int[create_from.Partition_Number_of_Windows_by_Delay_Time_Index_and_Regime_and_Partition.GetLength(0), create_from.Partition_Number_of_Windows_by_Delay_Time_Index_and_Regime_and_Partition.GetLength(1), create_from.Partition_Number_of_Windows_by_Delay_Time_Index_and_Regime_and_Partition.GetLength(2)];
                Array.Copy((Array)create_from.Partition_Number_of_Windows_by_Delay_Time_Index_and_Regime_and_Partition, (Array)this.Partition_Number_of_Windows_by_Delay_Time_Index_and_Regime_and_Partition, this.Partition_Number_of_Windows_by_Delay_Time_Index_and_Regime_and_Partition.Length);
            }
            /// <summary>
            /// Length L , time in minutes of each delay tested during fit procedure
            /// </summary>
            public double[] DelayTime_in_Minutes_by_index;

            /// <summary>
            /// Length L , time in bins of each delay tested during fit procedure
            /// </summary>
            public Int32[] DelayTime_in_Bins_by_index;

            /// <summary>
            /// Length R. Selected lag - flow time time for each regime by minutes.
            /// </summary>
            public double[] Selected_Delay_Time_in_Minutes_by_Regime;

            /// <summary>
            /// Length R.  True/False if the time was selected manually for this regime.
            /// </summary>
            public Boolean[] Selected_Delay_Time_Set_Manually;

            /// <summary>
            /// LxR. score / correlation for delay time in given index (true index length is the resolution, with which you serch for the optimal lag) in given regimes.
            /// </summary>
            public double[,] Score_by_Delay_Time_Index_and_Regime;

            /// <summary>
            /// LxRxP. score / correlation for delay time in given index - for each partition separately, in given regimes.
            /// </summary>
            public double[,,] Partition_Scores_by_Index_and_Regime_and_Partition;

            /// <summary>
            /// RxP. optimal Delay time in minutes for given regime(r) and partition(p). 
            /// </summary>
            public double[,] Selected_Partition_Delay_time_in_minutes_by_Regime_and_Partition;

            /// <summary>
            /// RxP. optimal Delay time in bins for given regime(r) and partition(p). 
            /// </summary>
            public Int32[,] Selected_Partition_Delay_time_in_Bins_by_Regime_and_Partition;

            /// <summary>
            /// Length R. estimated error of the flow time for given regime
            /// </summary>
            public double[] Error_Estimation_by_regime;

            /// <summary>
            /// Length R. numbr of windows computed for given regime r.
            /// </summary>
            public Int32[] Number_of_Windows_by_Regime;

            /// <summary>
            /// RxP, numbr of windows computed for given regime r and partition p.
            /// </summary>
            public Int32[,] Partition_Number_of_Windows_by_Regime_and_Partition;

            /// <summary>
            /// LxR, numbr of windows computed for given lag (delay time) index l and regime r.
            /// </summary>
            public Int32[,] Number_of_Windows_by_Delay_Time_Index_and_Regime;
            /// <summary>
            /// LxRxP, numbr of windows computed for given lag (delay time) index l and regime r, and partition p.
            /// </summary>
            public Int32[,,] Partition_Number_of_Windows_by_Delay_Time_Index_and_Regime_and_Partition;
        }

        /// <summary>
        /// Returned after predicting a value by the prediction model.
        /// </summary>
        public class SM_Pair_Prediction_Result
        {
            /// <summary>
            /// Separates success from failure; on failure only error_description is set and the
            /// numeric fields keep their default of 0.
            /// </summary>
            public bool prediction_computed;
            public double Prediction_Value;
            public double PredictionInterval_Low;
            public double PredictionInterval_High;
            public double Alpha_L;
            public double Alpha_U;
            public String error_description;
            /// <summary>
            /// NaN when the target is the secondary and has no reading at the shifted time.
            /// </summary>
            public double Target_Actual;
            public Int32 Number_of_Observations_in_Training_Set;
            public double Source_Actual;
            /// <summary>
            /// The regime's lag is recorded even for lagless predictions, where no shift was
            /// applied.
            /// </summary>
            public double Lag_Used_in_Prediction_in_Minutes;
            /// <summary>
            /// In lagless mode both times equal the requested prediction time.
            /// </summary>
            public DateTime DateTime_in_Source;
            public DateTime DateTime_in_Target;
        }


        /// <summary>
        /// Progress record shared with callers. The four flags are only ever set to true by the
        /// setup methods, and the state code moves through the numbered stages via update.
        /// </summary>
        [Serializable()]
        public class SM_Pair_State
        {
            public SM_Pair_State()
            {
                Current_State_Code = SM_Definitions.SM_Pair_State_Code.State_0_NotInitialized;
                Current_State_Description = "Not initialized";
            }

            public SM_Definitions.SM_Pair_State_Code Current_State_Code { get; set; }

            public String Current_State_Description { get; set; }

            /// <summary>
            /// perform_Fit requires all four flags; train_Prediction_Model checks all but
            /// Parameters_Defined.
            /// </summary>
            public Boolean Regimes_Defined = false;
            public Boolean Source_Data_Defined = false;
            public Boolean Target_Data_Defined = false;
            public Boolean Parameters_Defined = false;

            /// <summary>
            /// Sets code and description together; the description stays until the next update
            /// replaces it.
            /// </summary>
            internal void update(SM_Definitions.SM_Pair_State_Code new_state, String new_description)
            {
                this.Current_State_Code = new_state;
                this.Current_State_Description = new_description;
            }

        }
    }
}
