namespace DetectorThinClient
{
    /// <summary>
    /// A prediction model of a pair: learns the target from the (lag-corrected) source and predicts it with an interval.
    /// Implemented by SM_Pair_Predictor_Linear, SM_Pair_Predictor_Shift and SM_Pair_Predictor_Nearest_Neighbours.
    /// </summary>
    public interface SM_Pair_Predictor
    {
        SM_Definitions.SM_OperationResult train(double[] X, double[] Y);
        /// <summary>
        /// In the implementations shown, the interval is Y plus the alpha_L and 1 - alpha_U
        /// quantiles of the training residuals. On failure, all three outputs are Double.MaxValue.
        /// </summary>
        SM_Definitions.SM_OperationResult predict(double X, double alpha_L, double alpha_U, out double Y, out double CI_L, out double CI_U);
        double[] getErrorDistribution();
        (double[], double[]) getRawData();
        double get_Training_Data_Correlation();
        bool set_Logger(SM_Logger logger);
        bool forget_training_data_not_needed_for_prediction();
    }
}
