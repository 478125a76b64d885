/*
 * Searches a measured time series for stretches that resemble a stored, named waveform, and scores
 * each stretch by dynamic time warping distance. Patterns are registered by name with add_Pattern.
 * compute_DTW_fit_for_TimeSeries_and_Pattern_async then bins the pattern and the data through
 * SM_Pair_TimeSeries and slides a fixed-length window across the data. Each window start goes to a
 * DTW_Computation_Worker, which calls back into the parent's normalize_vec and compute_DTW. Scores
 * land in computed_results, which is reset to null at the start of each run. The matcher, minus
 * its logger, can be written with save_to_File and read back with load_from_File, whose binder
 * limits the types deserialization may create.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.IO;

namespace DetectorThinClient
{
    /// <summary>
    /// Holds the pattern library and the latest result set; both are serializable fields, so
    /// save_to_File writes them together.
    /// </summary>
    [System.Serializable]
    public class SM_Pattern_Matcher
    {
        /// <summary>
        /// Implementation of DTW search for finding waveform of interest in SM_Pair_TimeSeries object
        /// Perform computation using compute_DTW_fit_for_TimeSeries_and_Pattern_async
        /// </summary>

        #region> helper classes
        [System.Serializable]
        public class SM_Stored_Pattern
        {
            /// <summary>
            /// holds pattern to be searched for in DTW framework
            /// </summary>

            internal DateTime[] DateTimes;
            /// <summary>
            /// Values[k] is the measurement taken at DateTimes[k]; the constructor enforces equal
            /// lengths.
            /// </summary>
            internal double[] Values;
            internal string Name;

            /// <summary>
            /// Keeps the caller's arrays by reference, so later changes to them show up in the
            /// stored pattern. A length mismatch throws before anything is assigned.
            /// </summary>
            public SM_Stored_Pattern(string Name, DateTime[] DateTimes, double[] Values)
            {
                if (DateTimes.Length != Values.Length)
                {
                    throw new System.Exception("DateTimes and Values in constructor SM_Stored_Pattern are not of same length");
                }

                this.DateTimes = DateTimes;
                this.Values = Values;
                this.Name = Name;

            }

        }
        #endregion

        /// <summary>
        /// Excluded from serialization, so a deserialized matcher has no logger until
        /// load_from_File sets one.
        /// </summary>
        [System.NonSerialized]
        private SM_Logger logger;
        /// <summary>
        /// Keyed by pattern name; names must be unique because add_Pattern uses Dictionary.Add.
        /// </summary>
        private Dictionary<string, SM_Stored_Pattern> Pattern_Library = new Dictionary<string, SM_Stored_Pattern>();
        /// <summary>
        /// Null while no run has finished, after a failed run, or before a running one completes; a
        /// successful run replaces it as a whole.
        /// </summary>
        public DTW_returned_results computed_results = null;

        public SM_Pattern_Matcher(SM_Logger logger)
        {
            this.logger = logger;
        }
        /// <summary>
        /// Returns false instead of throwing: a duplicate or null name, or arrays of different
        /// lengths, are caught and logged, and the library is left unchanged.
        /// </summary>
        public bool add_Pattern(string Name, DateTime[] DateTimes, double[] Values)
        {
            try
            {
                SM_Stored_Pattern pattern = new SM_Stored_Pattern(Name, DateTimes, Values);
                Pattern_Library.Add(Name, pattern);
                return true;
            }
            catch (System.Exception ex)
            {
                logger.Log("Error in add_Pattern: " + ex.StackTrace + ex.Message, SM_Definitions.SM_Log_Entry_Type.Error);
                return false;
            }

        }

        /// <summary>
        /// Maps data index i onto the pattern axis and widens it by a fraction of the pattern
        /// length, giving the band compute_DTW visits for row i. The cast truncates toward zero
        /// before clamping to 0..m-1. With n = m = 12 and shift 0.1: i = 0 gives -1.2, cast to -1,
        /// clamped to 0, with upper 1.2 cast to 1; i = 11 gives lower 9.8 cast to 9 and upper 12.2
        /// clamped to 11.
        /// </summary>
        private int get_search_point(int i, int n, int m, double percent_match_shift, bool is_lower)
        {
            int return_value = 1;
            double i_d = (double)i, n_d = (double)n, m_d = (double)m;

            if (is_lower)
            {
                double temp = (i_d / n_d - percent_match_shift) * m_d;
                return_value = System.Math.Max(0, (int)temp);
            }
            else
            {
                double temp = (i_d / n_d + percent_match_shift) * m_d;
                return_value = System.Math.Min(m - 1, (int)temp);
            }

            return return_value;

        }

        /// <summary>
        /// D_buffer[i+1, j+1] holds the cheapest warping path aligning x[0..i] with y[0..j]. Row
        /// and column 0 are padding, so the i-1 and j-1 neighbours never go out of range. The score
        /// is the sum of absolute differences along the best path; lower means closer.
        /// </summary>
        private double compute_DTW(double[] x, double[] y, double percent_match_shift = 0.1)
        {
            // dynamic time warping of series x and y, used to search in x for the waveform y
            // computation speed benefits from aligning size of x and y
            
            int n = x.Length; // data vector
            int m = y.Length; // pattern vector
            int i, j;


            double[,] D_buffer = new double[n + 1, m + 1]; // buffer storing partial DTWs
            double distance = 0.0;
            double opt_00, opt_10, opt_01;

            for (i = 0; i <= n; i++)
            {
                for (j = 0; j <= m; j++)
                {
                    // Infinity marks cells outside the band as unreachable, so Math.Min never
                    // picks them.
                    D_buffer[i, j] = System.Double.PositiveInfinity;
                }
            }



            // The only finite starting cell, so every path begins by pairing x[0] with y[0].
            D_buffer[0, 0] = 0.0;
            int j_start, j_end;


            distance = 0.0;
            for (i = 0; i < n; i++)
            {
                j_start = get_search_point(i, n, m, percent_match_shift, true);
                j_end = get_search_point(i, n, m, percent_match_shift, false);

                for (j = j_start; j <= j_end; j++)
                {
                    distance = System.Math.Abs(x[i] - y[j]);
                    // opt_00 is the previous data sample against the same pattern sample, opt_10
                    // the same data sample against the previous pattern sample, and opt_01 the
                    // diagonal; the +1 offsets move zero-based indices into the padded table.
                    opt_00 = D_buffer[(i - 1) + 1, j + 1];
                    opt_10 = D_buffer[i + 1, (j - 1) + 1];
                    opt_01 = D_buffer[(i - 1) + 1, (j - 1) + 1];
                    D_buffer[i + 1, j + 1] = distance + System.Math.Min(opt_00, System.Math.Min(opt_10, opt_01));
                }

            }

            // Infinity here means no in-band path joins the two ends.
            return D_buffer[n, m];
        }

        private double[] normalize_vec(double[] data, bool do_median_scale, bool do_IQR_scale)
        {
            /// <summary>
            /// shifts and scales vector by median and Inter Quartile Range
            /// </summary>


            double[] return_value = new double[data.Length];
            double shift_value = 0;
            // Defaults of 0 and 1 make the loop below a plain copy when both flags are off.
            double rescale_value = 1;
            if (do_median_scale)
            {
                shift_value = SM_Util.computeMedian(data);
            }
            if (do_IQR_scale )
            {
                // IQR is floored at 1, so data spread narrower than 1 is only shifted, never
                // stretched. Quartiles 2.1 and 2.5 give IQR 0.4, so the divisor is 1; quartiles 10
                // and 30 give a divisor of 20.
                rescale_value = System.Math.Max(SM_Util.computeQuantile(data, 3.0 / 4.0) - SM_Util.computeQuantile(data, 1.0 / 4.0), 1);
            }

            for (int i = 0; i < data.Length; i++)
            {
                return_value[i] = (data[i] - shift_value) / rescale_value;
            }
            return return_value;
        }

        /// <summary>
        /// Contains no await, so the worker constructor, and with it the full DTW for one window,
        /// runs on the caller before an already completed task is returned.
        /// </summary>
        private async Task<DTW_Computation_Worker> Compute_DTW_Async(SM_Pattern_Matcher parent, SM_Pair.SM_Pair_TimeSeries data, double[] pattern_vec, DateTime time_to_compute_match_for, double window_length_in_minutes = 120, bool do_median_scale=true , bool do_IQR_scale=true , double percent_match_shift = 0.1)
        {
            return new DTW_Computation_Worker(parent, data, pattern_vec, time_to_compute_match_for, window_length_in_minutes, do_median_scale, do_IQR_scale , percent_match_shift);
        }

        /// <summary>
        /// Declared async void, so callers cannot await it and no exception reaches them; failures
        /// are logged and the outcome is read from computed_results. Pattern and data are binned
        /// with the same bin size and constant-value horizon, but each with its own validity
        /// limits.
        /// </summary>
        public async void compute_DTW_fit_for_TimeSeries_and_Pattern_async(DateTime[] Data_times, double[] Data_values, string pattern_name, double window_length_in_minutes = 120,double search_step_size_in_minutes = 10,    bool do_median_scale = true,  bool do_IQR_scale=true , double bin_size_in_minutes = 10, double percent_match_shift = 0.1, double Max_Time_Measurement_is_constant_in_minutes = 60, double Valid_LowerLimit_Pattern = System.Double.NegativeInfinity, double Valid_UpperLimit_Patter = System.Double.PositiveInfinity,
                                                                             double Valid_LowerLimit_Data = System.Double.NegativeInfinity, double Valid_UpperLimit_Data = System.Double.PositiveInfinity)
        {
            /// <summary>
            /// Opens threads to compute partial DTW vaues, which are then collected to produced main output value.
            /// WARNING, complexity of this is O(N^2), locks UI to much
            /// </summary>
            try
            {
                // Cleared first so a failure anywhere below leaves null rather than the previous
                // run's scores.
                computed_results = null;                

                if (!Pattern_Library.ContainsKey(pattern_name))
                {
                    throw new System.Exception("Pattern " + pattern_name + " not stored in object");
                }
                // retriave pattern
                SM_Stored_Pattern _current_pattern = Pattern_Library[pattern_name];
                SM_Pair.SM_Pair_TimeSeries _current_pattern_TS = new SM_Pair.SM_Pair_TimeSeries(this.logger, bin_size_in_minutes, Max_Time_Measurement_is_constant_in_minutes, Valid_LowerLimit_Pattern, Valid_UpperLimit_Patter);
                SM_Definitions.SM_OperationResult _ack = _current_pattern_TS.insertMeasurements(_current_pattern.DateTimes, _current_pattern.Values, new int[_current_pattern.DateTimes.Length], new bool[_current_pattern.DateTimes.Length]);

                if (!_ack.is_Success) throw new System.Exception("Could not insert pattern data into TimeSeries object");

                // Reads the pattern back as bins from its first update to one bin width past its
                // last. Any bin without data rejects the whole pattern.
                SM_Pair.SM_Pair_TimeSeries.SM_Pair_FlattenSeries_Object _current_pattern_flattened_TS = _current_pattern_TS.getSeries_from_Dates(_current_pattern_TS.FirstUpdatedTime, _current_pattern_TS.LastUpdatedTime.AddMinutes(bin_size_in_minutes));
                for (int i = 0; i < _current_pattern_flattened_TS.data_available.Length; i++)
                {
                    if (!_current_pattern_flattened_TS.data_available[i])
                    {
                        throw new System.Exception("data unavailable in Flattened TimeSeries object for pattern");
                    }
                }
                // normalize to vector to 0-median, 1-IQR
                double[] _pattern_vec = normalize_vec(_current_pattern_flattened_TS.values, do_median_scale, do_IQR_scale);


                // insert flattened data
                SM_Pair.SM_Pair_TimeSeries _data_TS = new SM_Pair.SM_Pair_TimeSeries(this.logger, bin_size_in_minutes, Max_Time_Measurement_is_constant_in_minutes, Valid_LowerLimit_Data, Valid_UpperLimit_Data);
                _ack = _data_TS.insertMeasurements(Data_times, Data_values, new int[Data_times.Length], new bool[Data_times.Length]);
                if (!_ack.is_Success)
                {
                    throw new System.Exception("Error inserting data to _data_TS");
                }
                
                List<System.DateTime> List_of_Datetimes_for_DTW_computation = new List<System.DateTime>();
                bool _flag = true;
                System.DateTime _pointer = _data_TS.FirstUpdatedTime;
                while (_flag)
                {
                    // A window is kept only if it ends by the last data update. Data from 00:00 to
                    // 04:00 with a 120-minute window and 10-minute step yields starts 00:00
                    // through 02:00, thirteen in all. Data shorter than one window yields none,
                    // and the run ends with empty result arrays. The step must be positive for the
                    // loop to end.
                    if (_pointer.AddMinutes(window_length_in_minutes).Ticks <= _data_TS.LastUpdatedTime.Ticks) // dont step past what we have data for
                    {
                        List_of_Datetimes_for_DTW_computation.Add(_pointer);
                        _pointer = _pointer.AddMinutes(search_step_size_in_minutes);
                    }
                    else
                    {
                        _flag = false;
                    }

                }

                DateTime[] Datetimes_for_DTW_computation = List_of_Datetimes_for_DTW_computation.ToArray();
                Task<DTW_Computation_Worker>[] Task_Arr = new Task<DTW_Computation_Worker>[Datetimes_for_DTW_computation.Length];

                for (int i = 0; i < Task_Arr.Length; i++)
                {
                    Task_Arr[i] = this.Compute_DTW_Async(this , _data_TS, _pattern_vec, Datetimes_for_DTW_computation[i],window_length_in_minutes, do_median_scale, do_IQR_scale , percent_match_shift);
                }

                // WhenAll keeps the order of Task_Arr, so score i lines up with start time i.
                DTW_Computation_Worker[] _worker_results_arr = await Task.WhenAll(Task_Arr);

                double[] _DTW_values = new double[Datetimes_for_DTW_computation.Length];
                for (int i = 0; i < Datetimes_for_DTW_computation.Length; i++)
                {
                    // Windows with a missing bin contribute positive infinity here.
                    _DTW_values[i] = _worker_results_arr[i].Value;
                }
                computed_results = new DTW_returned_results(Datetimes_for_DTW_computation, _DTW_values, pattern_name);


            }
            catch (System.Exception ex)
            {
                this.logger.Log("Error in compute_DTW_fit_for_TimeSeries_and_Pattern:" + ex.StackTrace + ":" + ex.Message, SM_Definitions.SM_Log_Entry_Type.Error);
            }
        }

        
        /// <summary>
        /// Scores one window. The constructor does all the work and leaves the start time and score
        /// in its fields.
        /// </summary>
        internal class DTW_Computation_Worker
        {
            internal DateTime Computation_time;
            internal double Value;
            internal DTW_Computation_Worker(SM_Pattern_Matcher parent, SM_Pair.SM_Pair_TimeSeries data, double[] pattern_vec, DateTime time_to_compute_match_for, double window_length_in_minutes = 120, bool do_median_scale = true, bool do_IQR_scale = true , double percent_match_shift = 0.1)
            {
                Computation_time = time_to_compute_match_for;
                DateTime time_to_compute_match_for_last = time_to_compute_match_for.AddMinutes(window_length_in_minutes);
                SM_Pair.SM_Pair_TimeSeries.SM_Pair_FlattenSeries_Object _candidate_data_TS = data.getSeries_from_Dates(time_to_compute_match_for, time_to_compute_match_for_last);


                // Any empty bin gives the window positive infinity, the worst score, without
                // running DTW.
                foreach(bool _data_available in _candidate_data_TS.data_available)
                {
                    if(!_data_available)
                    {
                        Value = System.Double.PositiveInfinity;
                        return;
                    }
                }
                
                // Each window is normalized with its own median and IQR, so matching compares
                // shape regardless of the stretch's level.
                double[] _candidate_vec = parent.normalize_vec(_candidate_data_TS.values, do_median_scale: do_median_scale, do_IQR_scale: do_IQR_scale);
                // The candidate window is x and the pattern is y, so the band in compute_DTW runs
                // along the window's samples.
                Value = parent.compute_DTW(_candidate_vec, pattern_vec , percent_match_shift);

            }

        }

        /// <summary>
        /// DTW_values[i] belongs to Data_times[i]; only the scores are public.
        /// </summary>
        [System.Serializable]
        public class DTW_returned_results
        {
            DateTime[] Data_times;
            public double[] DTW_values;

            string pattern_name;
            
            public DTW_returned_results(DateTime[] Data_times, double[] DTW_values , string pattern_name)
            {
                this.Data_times = Data_times;
                this.DTW_values = DTW_values;
                this.pattern_name = pattern_name;
                
            }



        }

        /// <summary>
        /// Limits the types BinaryFormatter may instantiate in load_from_File. It accepts any type
        /// from this assembly; from the core assembly or the one holding SortedDictionary, it
        /// accepts only System.Collections.Generic types and the listed primitives, strings, dates
        /// and their arrays. Anything else throws SerializationException, which load_from_File
        /// turns into a null result.
        /// </summary>
        internal sealed class Pattern_Matcher_Binder : System.Runtime.Serialization.SerializationBinder
        {
            private static readonly HashSet<string> Allowed_Core_Types = new HashSet<string>
            {
                "System.Object", "System.String", "System.Double", "System.Int32", "System.Int64", "System.Boolean", "System.DateTime",
                "System.String[]", "System.Double[]", "System.Int32[]", "System.Boolean[]", "System.DateTime[]"
            };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // Compares simple assembly names only, so version, culture and key in the stream
                // do not affect the check.
                string simple_name = new System.Reflection.AssemblyName(assemblyName).Name;
                System.Reflection.Assembly own_assembly = typeof(SM_Pattern_Matcher).Assembly;
                System.Reflection.Assembly core_assembly = typeof(object).Assembly;

                if (simple_name == own_assembly.GetName().Name)
                {
                    // throwOnError is true, so a type name this assembly lacks raises an exception
                    // instead of returning null.
                    return own_assembly.GetType(typeName, true);
                }
                // The name test is a first filter; the resolved type is checked again so its
                // generic arguments are inspected too.
                if ((simple_name == core_assembly.GetName().Name || simple_name == typeof(SortedDictionary<,>).Assembly.GetName().Name) &&
                    (typeName.StartsWith("System.Collections.Generic.", StringComparison.Ordinal) || Allowed_Core_Types.Contains(typeName)))
                {
                    Type core_type = Type.GetType(typeName + ", " + assemblyName, true);
                    // A Dictionary of String to SM_Stored_Pattern passes: its definition is in
                    // System.Collections.Generic, String is listed, and SM_Stored_Pattern is
                    // local. A List of System.Uri fails because Uri is neither listed nor local.
                    if (Is_Allowed_Type(core_type)) return core_type;
                }
                throw new System.Runtime.Serialization.SerializationException("Type " + typeName + " is not allowed in a pattern matcher or pair file");
            }

            /// <summary>
            /// Recurses through array element types and generic arguments, so a nested type is
            /// accepted only if every leaf type is.
            /// </summary>
            private static bool Is_Allowed_Type(Type t)
            {
                if (t.Assembly == typeof(SM_Pattern_Matcher).Assembly) return true;
                if (t.IsArray) return Is_Allowed_Type(t.GetElementType());
                if (t.IsGenericType)
                {
                    Type definition = t.GetGenericTypeDefinition();
                    if ((definition.Assembly != typeof(object).Assembly && definition.Assembly != typeof(SortedDictionary<,>).Assembly) || definition.Namespace != "System.Collections.Generic") return false;
                    return t.GetGenericArguments().All(Is_Allowed_Type);
                }
                return Allowed_Core_Types.Contains(t.FullName);
            }
        }




        /// <summary>
        /// Writes the pattern library and the last results with BinaryFormatter, skipping the
        /// NonSerialized logger. FileMode.Create overwrites an existing file.
        /// </summary>
        public SM_Definitions.SM_OperationResult save_to_File(string FileName)
        {
            System.Runtime.Serialization.IFormatter formatter;
            System.IO.Stream stream = null;
            bool _file_opened = false;
            try
            {
                formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                stream = new FileStream(FileName, FileMode.Create, FileAccess.Write);
                // Set only after the FileStream exists, so the catch block closes the stream only
                // when one was opened.
                _file_opened = true;
                formatter.Serialize(stream, this);
                stream.Close();
                return new SM_Definitions.SM_OperationResult(true, "Pair object saved to file");
            }
            catch (System.Exception ex)
            {
                if (_file_opened) stream.Close();
                this.logger.Log("Error in save_to_File: " + ex.StackTrace + " " + ex.Message, SM_Definitions.SM_Log_Entry_Type.Error);
                return new SM_Definitions.SM_OperationResult(false, "Error saving PAttern matcher object to file, see log");
            }
        }

        /// <summary>
        /// Returns null on any failure, including a missing file or a type refused by the binder,
        /// after logging through Logger_to_Set.
        /// </summary>
        public static SM_Pattern_Matcher load_from_File(string FileName, SM_Logger Logger_to_Set)
        {
            try
            {

                System.IO.Stream stream = null;
                System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // The binder must be set before Deserialize for its type checks to apply.
                formatter.Binder = new Pattern_Matcher_Binder();
                stream = new FileStream(FileName, FileMode.Open, FileAccess.Read);

                SM_Pattern_Matcher return_value;
                try
                {
                    return_value = (SM_Pattern_Matcher)formatter.Deserialize(stream);
                }
                finally
                {
                    // Closes the file whether or not deserialization succeeds; any exception still
                    // reaches the outer catch.
                    stream.Close();
                }

                // Needed because the logger is not stored in the file and would otherwise be null.
                return_value.logger = Logger_to_Set;
                return return_value;
            }
            catch (System.Exception ex)
            {
                Logger_to_Set.Log("Error in static method load_from_File: " + ex.StackTrace + " " + ex.Message, SM_Definitions.SM_Log_Entry_Type.Error);
                return null;
            }
        }

    }
}
