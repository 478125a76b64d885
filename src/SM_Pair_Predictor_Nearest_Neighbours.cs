/*
 * Predicts Y from X with a binned kernel average. Training sorts the pairs by X, lays NN_segments
 * equally spaced bin centres over a trimmed and widened X range, and stores each bin's median Y
 * and point count. A prediction is the count-weighted mean of the medians of every bin whose
 * centre lies within BandWidth_in_Percent of the widened range from the query X, retried once with
 * a wider fallback bandwidth when no bin qualifies. Intervals add quantiles of training residuals,
 * which leave out roughly the latest 5 percent of the input order. predict temporarily changes
 * BandWidth_in_Percent and Second_call_in_progress, so concurrent calls on one instance share that
 * state.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace DetectorThinClient
{
    [System.Serializable]
    public class SM_Pair_Predictor_Nearest_Neighbours : SM_Pair_Predictor
    {

        /// <summary>
        /// Default for Errors_filter_latest_percent; each instance copies it when constructed, so a
        /// change affects only instances created afterwards.
        /// </summary>
        public static double ERRORS_FILTER_LATEST_PERCENT = 0.05;
        public SM_Pair_Predictor_Nearest_Neighbours(SM_Logger Logger)
        {
            this.logger = Logger;
        }

        #region>  interface related methods

        double[] SM_Pair_Predictor.getErrorDistribution()
        {
            return Errors;
        }
        (double[], double[]) SM_Pair_Predictor.getRawData()
        {
            return (X_sorted, Y_sorted_by_X);
        }

        /// <summary>
        /// The relative distance is |x − bin centre| divided by the widened range width. Example:
        /// widened range [−2, 12] (width 14) with bandwidth 0.05 accepts centres within 0.7 of x.
        /// force_bandwith overrides the instance bandwidth; the calls in this class leave it false.
        /// </summary>
        private bool is_bin_valid_predictor(double x, double bin_value, bool force_bandwith = false, double force_bandwidth_value = 0)
        {


            double BandWidth_in_Percent_Used = this.BandWidth_in_Percent;
            if (force_bandwith) BandWidth_in_Percent_Used = force_bandwidth_value;
            double Distance_from_Current_Point_and_Mid_Bin_relative = System.Math.Abs(x - bin_value) / (Max_Range_for_bandwidth - Min_Range_for_bandwidth);
            if (Distance_from_Current_Point_and_Mid_Bin_relative <= BandWidth_in_Percent_Used) return true;
            else return false;
        }
        SM_Definitions.SM_OperationResult SM_Pair_Predictor.predict(double X, double alpha_L, double alpha_U, out double Y, out double CI_L, out double CI_U)
        {
            double Kernel_sum = 0, weight_sum = 0;
            double BandWidth_in_Percent_Copy = BandWidth_in_Percent;
            try
            {
                // Queries at or beyond the widened bandwidth range are only logged; prediction
                // still proceeds.
                if (X <= Min_Range_for_bandwidth || X >= Max_Range_for_bandwidth)
                {
                    logger.Log("Watch out! giving prediction for X=" + X.ToString() + " , but model was traing on X values in [" + Min_Range_for_bandwidth.ToString() + " , " + Max_Range_for_bandwidth.ToString() + " ]", SM_Definitions.SM_Log_Entry_Type.Error);
                }

                // Empty bins carry a zero count, so they add nothing to either sum even when they
                // pass the window test.
                for (int i = 0; i < NN_segments; i++)
                {
                    if (is_bin_valid_predictor(X, X_bins[i]) && !Double.IsNaN(Y_bins[i]))
                    {
                        Kernel_sum = Kernel_sum + Y_bins[i] * n_bins[i];
                        weight_sum = weight_sum + n_bins[i];
                    }
                }
                if (weight_sum > 0)
                {
                    // Example: query 5 with bins at 4.63 (median 3, 4 points) and 5.37 (median 5,
                    // 6 points) gives (3·4 + 5·6)/10 = 4.2.
                    Y = Kernel_sum / weight_sum;

                    if (SM_Definitions.LOGS_TO_DEBUG)
                    {
                        logger.Log("Kernel prediction performed using " + weight_sum.ToString() + " binned observations", SM_Definitions.SM_Log_Entry_Type.Info);
                    }
                }
                else
                {
                    // The retry runs only while the current bandwidth is below the fallback; in
                    // the nested call the bandwidth equals the fallback, so that call takes the
                    // throwing branch instead of recursing again.
                    if (BandWidth_in_Percent < SM_Definitions.MODEL_NN_FALLBACK_BINWIDTH_VALUE)
                    {
                        try
                        {
                            if (SM_Definitions.LOGS_TO_DEBUG)
                            {
                                logger.Log("Kernel window is empty, rescaling kernel window from " + BandWidth_in_Percent.ToString() + " to " + SM_Definitions.MODEL_NN_FALLBACK_BINWIDTH_VALUE.ToString(), SM_Definitions.SM_Log_Entry_Type.Info);
                            }
                            BandWidth_in_Percent = SM_Definitions.MODEL_NN_FALLBACK_BINWIDTH_VALUE;
                            // The flag keeps the nested call from restoring BandWidth_in_Percent;
                            // the outer call restores its own saved copy at its end.
                            Second_call_in_progress = true;
                            SM_Definitions.SM_OperationResult ack = ((SM_Pair_Predictor)this).predict(X, alpha_L, alpha_U, out Y, out CI_L, out  CI_U);
                            Second_call_in_progress = false;
                            // A failing nested call catches its own exception and returns
                            // Double.MaxValue outputs rather than throwing, so its failure is
                            // detected through Y here.
                            if (Y == System.Double.MaxValue) throw new Exception("In Kernel regression - No data available for kernel computation, even with BandWidth_in_Percent set to " + SM_Definitions.MODEL_NN_FALLBACK_BINWIDTH_VALUE.ToString());
                        }
                        catch(System.Exception ex)
                        {
                            // Cleared before rethrowing so the outer catch below restores the
                            // original bandwidth.
                            Second_call_in_progress = false;
                            throw ex;
                        }                        
                    }
                    else
                    {
                        throw new Exception("In Kernel regression - No data available for kernel computation, even with BandWidth_in_Percent set to " + SM_Definitions.MODEL_NN_FALLBACK_BINWIDTH_VALUE.ToString());
                    }                    
                }

                // Computed after any nested call, so these bounds replace the nested call's;
                // Errors are observed minus predicted, as in the linear model.
                CI_L = Y + SM_Util.computeQuantile(Errors, alpha_L);
                CI_U = Y + SM_Util.computeQuantile(Errors, 1.0 - alpha_U);

                // Only the outermost call restores the bandwidth saved on entry.
                if (!Second_call_in_progress) BandWidth_in_Percent = BandWidth_in_Percent_Copy;

                return new SM_Definitions.SM_OperationResult(true, "Prediction performed");
            }
            catch (System.Exception ex)
            {
                Y = System.Double.MaxValue;
                CI_L = System.Double.MaxValue;
                CI_U = System.Double.MaxValue;
                if (!Second_call_in_progress) BandWidth_in_Percent = BandWidth_in_Percent_Copy;
                logger.Log("Error in predict:" + ex.StackTrace + " " + ex.Message, SM_Definitions.SM_Log_Entry_Type.Error);
                return new SM_Definitions.SM_OperationResult(false, "Error in predict for NN model, see log for details");
            }

        }
        SM_Definitions.SM_OperationResult SM_Pair_Predictor.train(double[] X, double[] Y)
        {




            int i;
            int n = X.Length;
            double[] predicted_Y = new double[Y.Length];
            double Kernel_sum = 0, weight_sum = 0;
            // A fresh list on each call; it is filled with residuals near the end of training.
            Errors_list = new LinkedList<double>();
            try
            {

                // The fixed seed makes the jitter repeatable. Each X gets less than 0.00001 added,
                // written back into the passed array, which then becomes this.X; this makes equal
                // X values differ before ranking.
                Random rng = new Random(1);
                for (i = 0; i < n; i++)
                {
                    X[i] = X[i] + 0.00001 * rng.NextDouble();
                }

                this.X = X;
                this.Y = Y;


                List<double> my_list = new List<double>(X);
                // Each rank is used below as a 0-based position in X_sorted and Y_sorted_by_X.
                double[] ranked_array = SM_Util.rankList(my_list).ToArray();

                X_sorted = new double[X.Length];
                Y_sorted_by_X = new double[Y.Length];

                Min_Range = System.Double.MaxValue;
                Max_Range = System.Double.MinValue;


                X_bins = new double[NN_segments];
                Y_bins = new double[NN_segments];
                n_bins = new int[NN_segments];



                bool[] filter_flags_temp = new bool[n];

                for (i = 0; i < n; i++)
                {
                    X_sorted[(int)ranked_array[i]] = X[i];
                    Y_sorted_by_X[(int)ranked_array[i]] = Y[i];
                    if (X[i] <= Min_Range) Min_Range = X[i];
                    if (X[i] >= Max_Range) Max_Range = X[i];

                    // Compared on the original index i, so the flagged points are roughly the last
                    // Errors_filter_latest_percent of the input order, stored at their sorted
                    // positions.
                    if (i > (1.0 - Errors_filter_latest_percent) * n)
                    {
                        filter_flags_temp[(int)ranked_array[i]] = true;
                    }
                    else
                    {
                        filter_flags_temp[(int)ranked_array[i]] = false;
                    }
                }

                // The alpha_trim_for_range quantiles (1 and 99 percent by default) set the range,
                // so points in the outer tails do not stretch it.
                Min_Range = SM_Util.computeQuantile(X, alpha_trim_for_range);
                Max_Range = SM_Util.computeQuantile(X, 1.0 - alpha_trim_for_range);
                double extra_margin = 0.2;
                // Example: a trimmed range [0, 10] widens by 20 percent on each side to [−2, 12].
                Min_Range_for_bandwidth = Min_Range - extra_margin * (Max_Range - Min_Range);
                Max_Range_for_bandwidth = Max_Range + extra_margin * (Max_Range - Min_Range);

                for (i = 0; i < NN_segments; i++)
                {
                    // Centres run from the lower to the upper widened bound in NN_segments − 1
                    // equal steps; with [−2, 12] and 20 segments the step is 14/19 ≈ 0.737.
                    X_bins[i] = Min_Range_for_bandwidth + (double)i / (double)(NN_segments - 1) * (Max_Range_for_bandwidth - Min_Range_for_bandwidth);
                }

                List<double>[] temp_X_groups = new List<double>[NN_segments];

                for (i = 0; i < NN_segments; i++) temp_X_groups[i] = new List<double>();

                for (i = 0; i < n; i++)
                {
                    // Truncation puts an in-range point into the bin whose centre is at or just
                    // below it, and the clamps send points outside the widened range to the end
                    // bins. Example: x = 5 in [−2, 12] gives 7/14·19 = 9.5, so bin 9 (centre ≈
                    // 4.63).
                    int which_bin = (int)(((X_sorted[i] - Min_Range_for_bandwidth) / (Max_Range_for_bandwidth - Min_Range_for_bandwidth) * (NN_segments - 1)));
                    if (which_bin < 0) which_bin = 0;
                    if (which_bin > NN_segments - 1) which_bin = NN_segments - 1;
                    temp_X_groups[which_bin].Add(Y_sorted_by_X[i]);
                }

                for (i = 0; i < NN_segments; i++)
                {
                    if (temp_X_groups[i].Count > 0)
                    {
                        // Each bin keeps the median of its Y values; empty bins get value 0 and
                        // count 0.
                        Y_bins[i] = SM_Util.computeMedian(temp_X_groups[i].ToArray());
                        n_bins[i] = temp_X_groups[i].Count;
                    }
                    else
                    {
                        Y_bins[i] = 0;
                        n_bins[i] = 0;
                    }
                }

                // Used for training points whose window contains no bin with points.
                double overall_median_of_Y_values = SM_Util.computeMedian(Y);

                // Training predictions use the same windowed weighting as predict, but without the
                // fallback-bandwidth retry.
                for (i = 0; i < X_sorted.Length; i++)
                {
                    if (SM_Definitions.LOGS_TO_DEBUG)
                    {
                        if (i % 1000 == 1)
                        {
                            logger.Log("NN computing errors, measurement ( " + i.ToString() + " / " + X_sorted.Length.ToString() + " ) ", SM_Definitions.SM_Log_Entry_Type.Info);
                        }
                    }
                    Kernel_sum = 0;
                    weight_sum = 0;
                    for (int j = 0; j < NN_segments; j++)
                    {

                        if (is_bin_valid_predictor(X_sorted[i], X_bins[j]) && !Double.IsNaN(Y_bins[j]))
                        {
                            Kernel_sum += Y_bins[j] * n_bins[j];
                            weight_sum += n_bins[j];
                        }
                    }

                    if (weight_sum > 0)
                    {
                        predicted_Y[i] = (double)Kernel_sum / (double)weight_sum;
                    }
                    else
                    {
                        predicted_Y[i] = overall_median_of_Y_values;
                    }
                }

                bool[] flaggs = new bool[n];
                for (i = 0; i < n; i++)
                {
                    // Residuals are kept only for points not flagged above, so the interval
                    // quantiles ignore roughly the latest 5 percent of inputs.
                    flaggs[i] = !filter_flags_temp[i];
                    if (flaggs[i])
                    {
                        Errors_list.AddLast(Y_sorted_by_X[i] - predicted_Y[i]);
                    }
                }


                Errors = new double[Errors_list.Count];

                Errors_list.CopyTo(Errors, 0);

                (double Pearson, int n_points) Temp = SM_Util.compute_Pearson(Y_sorted_by_X, flaggs,
                                                                                    predicted_Y, flaggs,
                                                                                    false);
                // Correlation of observed against predicted Y over the same unflagged points.
                Pearson_Training_Data = Temp.Pearson;
                int n_points_1 = Temp.n_points;



                return new SM_Definitions.SM_OperationResult(true, "NN model trained");
            }
            catch (System.Exception ex)
            {
                logger.Log("Error in train: " + ex.StackTrace + " " + ex.Message, SM_Definitions.SM_Log_Entry_Type.Error);
                return new SM_Definitions.SM_OperationResult(false, "Error training NN model, see log for details");
            }
        }
        public bool set_Logger(SM_Logger logger)
        {
            this.logger = logger;
            return true;
        }
        #endregion

        /// <summary>
        /// predict needs only the bins, the widened range and Errors, so it keeps working after
        /// this; getRawData then returns nulls.
        /// </summary>
        public bool forget_training_data_not_needed_for_prediction()
        {
            X = null;
            Y = null;
            X_sorted = null;
            Y_sorted_by_X = null;
            return true;
        }

        public double get_Training_Data_Correlation()
        {
            return Pearson_Training_Data;
        }


        double[] X, Y;
        double[] X_sorted, Y_sorted_by_X;
        double[] X_bins, Y_bins;
        int[] n_bins;
        LinkedList<double> Errors_list;
        double[] Errors;
        [System.NonSerialized]
        private SM_Logger logger;

        double Min_Range, Max_Range;
        double Min_Range_for_bandwidth, Max_Range_for_bandwidth;

        double Errors_filter_latest_percent = ERRORS_FILTER_LATEST_PERCENT;
        double Pearson_Training_Data = -999.0;

        /// <summary>
        /// Number of bin centres; it must be at least 2, since the centre spacing divides by
        /// NN_segments − 1.
        /// </summary>
        public int NN_segments = 20;
        /// <summary>
        /// Half-width of the acceptance window as a fraction of the widened range width; with 20
        /// segments the centre spacing is 1/19 ≈ 0.053 of that width, so 0.05 admits one or two
        /// centres for a query inside the range.
        /// </summary>
        public double BandWidth_in_Percent = 0.05;
        public double alpha_trim_for_range = 0.01;
        /// <summary>
        /// True only during the nested fallback call in predict.
        /// </summary>
        public bool Second_call_in_progress = false;
    }
}
