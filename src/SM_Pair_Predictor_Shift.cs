using System;

namespace DetectorThinClient
{
    [System.Serializable]
    public class SM_Pair_Predictor_Shift : SM_Pair_Predictor
    {

        /// <summary>
        /// Implements SM_Pair_Predictor to predict with a shift model Y = X + shift
        /// CI are computed using empirical quantiles of error distribution Err = X-Y
        /// </summary>
        public SM_Pair_Predictor_Shift(SM_Logger Logger)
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
            return (X, Y);
        }
        #endregion

        /// <summary>
        /// The logger is not serialized, so after deserialization set_Logger must be called, or the
        /// catch blocks would throw on logging.
        /// </summary>
        [System.NonSerialized]
        private SM_Logger logger;


        double[] Errors, X, Y;
        /// <summary>
        /// MaxValue marks an untrained model and stays until train succeeds.
        /// </summary>
        double shift = System.Double.MaxValue;
        double Pearson_Training_Data = -999.0;
        

        SM_Definitions.SM_OperationResult SM_Pair_Predictor.predict(double X, double alpha_L, double alpha_U, out double Y, out double CI_L, out double CI_U)
        {
            try
            {
                Y = X + shift;
                // Interval bounds add the empirical error quantiles to the prediction. With
                // alpha_L = alpha_U = 0.05, the 5% and 95% quantiles are used.
                CI_L = X + shift + SM_Util.computeQuantile(Errors, alpha_L);
                CI_U = X + shift + SM_Util.computeQuantile(Errors, 1.0 - alpha_U);
                return new SM_Definitions.SM_OperationResult(true, "Prediction performed");
            }
            catch (System.Exception ex)
            {
                Y = System.Double.MaxValue;
                CI_L = System.Double.MaxValue;
                CI_U = System.Double.MaxValue;
                logger.Log("Error in predict:" + ex.StackTrace + " " + ex.Message, SM_Definitions.SM_Log_Entry_Type.Error);
                return new SM_Definitions.SM_OperationResult(false, "Error in predict for shift model, see log for details");
            }
            
        }
        SM_Definitions.SM_OperationResult SM_Pair_Predictor.train(double[] X, double[] Y)
        {
            try
            {
                this.X = X;
                this.Y = Y;
                // training of Shift model here

                double[] residuals = new double[X.Length];
                double[] predicted_Y = new double[X.Length];
                bool[] filter_2 = new bool[X.Length];
                int i;
                for (i = 0; i < residuals.Length; i++)
                {
                    // Y must be at least as long as X. Otherwise the exception is caught, but the
                    // X and Y fields are already replaced.
                    residuals[i] = Y[i] - X[i];
                }
                // The shift is the median of Y - X rather than the mean, so a few outlying pairs
                // cannot drag it. For example, residuals {1, 2, 10} give a shift of 2.
                shift = SM_Util.computeMedian(residuals);

                Errors = new double[residuals.Length];
                for (int j = 0; j < Errors.Length; j++)
                {
                    predicted_Y[j] = X[j] + shift;
                    // Errors equal the residuals minus the shift, so they are measured as Y minus
                    // prediction and have a median of zero.
                    Errors[j] = Y[j] - predicted_Y[j];
                    // Every point is included in the correlation.
                    filter_2[j] = true;
                }


                (double Pearson, int n_points) Temp = SM_Util.compute_Pearson(predicted_Y, filter_2,
                                                                    Y, filter_2,
                                                                    false);
                Pearson_Training_Data = Temp.Pearson;
                int n_points_2 = Temp.n_points;

                return new SM_Definitions.SM_OperationResult(true, "Shift model trained");
                
            }
            catch (System.Exception ex)
            {
                logger.Log("Error in train: " + ex.StackTrace + " " + ex.Message, SM_Definitions.SM_Log_Entry_Type.Error);
                return new SM_Definitions.SM_OperationResult(false, "Error training shift model, see log for details");
            }
        }

        public bool forget_training_data_not_needed_for_prediction()
        {
            // Prediction needs only shift and Errors, so this is safe for predict. Afterwards,
            // getRawData returns nulls.
            X = null;
            Y = null;
            return true;
        }
        public bool set_Logger(SM_Logger logger)
        {
            this.logger = logger;
            return true;
        }

        public double get_Training_Data_Correlation()
        {
            return Pearson_Training_Data;
        }
    }
}
