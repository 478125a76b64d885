/*
 * Fits a least-squares line Y = b1·X + b0 to paired samples and predicts from it, adding an
 * interval taken from empirical quantiles of the training residuals. train sets b0, b1 and Errors,
 * which are all that predict reads. X and Y are kept only for getRawData and can be dropped with
 * forget_training_data_not_needed_for_prediction. The logger is not serialized, so after
 * deserialization set_Logger must be called before any failure path tries to log.
 */
namespace DetectorThinClient
{
    [System.Serializable]
    public class SM_Pair_Predictor_Linear : SM_Pair_Predictor
    {
        /// <summary>
        /// Implements SM_Pair_Predictor to predict with a linear model Y = b1 * X + b0
        /// CI are computed using empirical quantiles of linear model
        /// </summary>
        public SM_Pair_Predictor_Linear(SM_Logger Logger)
        {
            this.logger = Logger;
        }

        #region>  interface related methods
        public bool set_Logger(SM_Logger logger)
        {
            this.logger = logger;
            return true;
        }

        double[] SM_Pair_Predictor.getErrorDistribution()
        {
            return Errors;
        }
        (double[], double[]) SM_Pair_Predictor.getRawData()
        {
            return (X, Y);
        }
        #endregion

        [System.NonSerialized]
        private SM_Logger logger;

        double[] X, Y, Errors;
        double b0 = 0.0, b1 = 0.0;
        /// <summary>
        /// Stays at -999.0 until a train call reaches the Pearson step;
        /// get_Training_Data_Correlation returns it unchanged.
        /// </summary>
        double Pearson_Training_Data = -999.0;

        SM_Definitions.SM_OperationResult SM_Pair_Predictor.predict(double X, double alpha_L, double alpha_U, out double Y, out double CI_L, out double CI_U)
        {
            try
            {
                Y = X * b1 + b0;
                // Errors hold observed minus fitted values, so adding their alpha_L quantile and
                // their (1 - alpha_U) quantile to the fitted value gives the lower and upper
                // bounds; with alpha_L = alpha_U = 0.05 these are the 5th and 95th residual
                // percentiles.
                CI_L = Y + SM_Util.computeQuantile(Errors, alpha_L);
                CI_U = Y + SM_Util.computeQuantile(Errors, 1.0 - alpha_U);
                return new SM_Definitions.SM_OperationResult(true, "Prediction performed");
            }
            catch (System.Exception ex)
            {
                // On failure all three outputs are Double.MaxValue, which callers can test for
                // alongside the false result.
                Y = System.Double.MaxValue;
                CI_L = System.Double.MaxValue;
                CI_U = System.Double.MaxValue;
                logger.Log("Error in predict:" + ex.StackTrace + " " + ex.Message, SM_Definitions.SM_Log_Entry_Type.Error);
                return new SM_Definitions.SM_OperationResult(false, "Error in predict for linear model, see log for details");
            }

        }
        SM_Definitions.SM_OperationResult SM_Pair_Predictor.train(double[] X, double[] Y)
        {
            try
            {

                // The arrays are stored by reference before fitting, so they are kept even when
                // the constant-X check below throws; b0, b1 and Errors then keep their previous
                // values.
                this.X = X;
                this.Y = Y;
                // training of Linear model here


                int n = X.Length;
                double tol = 0.0001;
                double sumX = 0;
                double sumX2 = 0;
                double sumY = 0;
                double sumY2 = 0;
                double sumXY = 0;

                for (int i = 0; i < X.Length; i++)
                {
                    sumX += X[i];
                    sumX2 += (X[i] * X[i]);
                    sumY += Y[i];
                    sumY2 += (Y[i] * Y[i]);
                    sumXY = sumXY + (X[i] * Y[i]);
                }
                // SX² and SX·SY are n times the sums of squared and cross deviations, so the n
                // factors cancel in b1 and r.
                double SX = System.Math.Sqrt(n * sumX2 - sumX * sumX);
                double SY = System.Math.Sqrt(n * sumY2 - sumY * sumY);
                double SXY = n * sumXY - sumX * sumY;
                // Exactly equal X values make SX zero; the exception lands in the catch below,
                // which returns a failed result.
                if (SX == 0) throw new System.Exception("Variance in X is constant");
                double r = SXY / (SX * SY);

                // b1 = (nΣxy − ΣxΣy)/(nΣx² − (Σx)²). Example: X = {0,1,2}, Y = {1,3,5} gives Σx =
                // 3, Σx² = 5, Σy = 9, Σxy = 13, so b1 = (39 − 27)/(15 − 9) = 2 and b0 = 9/3 −
                // 2·3/3 = 1.
                b1 = SXY / (SX * SX);

                b0 = sumY / n - b1 * sumX / n;


                // Residuals over the whole training set; predict uses their quantiles as interval
                // offsets.
                Errors = new double[n];
                double[] predicted_Y = new double[n];
                bool[] filter_1 = new bool[n];
                for (int i = 0; i < Errors.Length; i++)
                {
                    filter_1[i] = true;
                    predicted_Y[i] = b0 + b1 * X[i];
                    Errors[i] = Y[i] - predicted_Y[i];
                }

                (double Pearson, int n_points) Temp = SM_Util.compute_Pearson(predicted_Y, filter_1,
                                                                                    Y, filter_1,
                                                                                    false);
                // Both filters are all true, so every training point enters the correlation of
                // fitted against observed Y.
                Pearson_Training_Data = Temp.Pearson;
                int n_points_1 = Temp.n_points;


                return new SM_Definitions.SM_OperationResult(true, "Linear model trained");
            }
            catch (System.Exception ex)
            {
                logger.Log("Error in train: " + ex.StackTrace + " " + ex.Message, SM_Definitions.SM_Log_Entry_Type.Error);
                return new SM_Definitions.SM_OperationResult(false, "Error training linear model, see log for details");
            }
        }

        public bool forget_training_data_not_needed_for_prediction()
        {
            // predict needs only b0, b1 and Errors, so prediction keeps working after this;
            // getRawData then returns nulls.
            X = null;
            Y = null;
            return true;
        }

        public double get_Training_Data_Correlation()
        {
            return Pearson_Training_Data;
        }
    }



}
