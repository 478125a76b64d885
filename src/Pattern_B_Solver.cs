/*
 * Turns the window statistics for the current position into a negative-spike verdict. The
 * constructor keeps the statistics object and runs doSolve immediately, so callers can read the
 * finished result and flag right after construction. The class has no access modifier, so it is
 * visible only inside its assembly.
 */
using System;
using ThinClientDataProcessing;

namespace DetectorThinClient
{
    class Pattern_B_Solver
    {
        double result;
        string lastError;
        double trigger;
        bool PatternDetected = false;
        string remarks = "";
        CalcPatternWindowStatistics myCalcPatternWindowStatistics;


        public Pattern_B_Solver(CalcPatternWindowStatistics obj)
        {
            try
            {
                this.myCalcPatternWindowStatistics = obj;
                doSolve();
            }
            catch (Exception ex)
            {
                lastError = ex.Message;
            }
        }
        /// <summary>
        /// The result is W_Std divided by W_Sample of the first statistics entry, and any ratio
        /// above 5 counts as a detection. For example, W_Std 12 over W_Sample 2 gives 6, which is
        /// flagged. A zero W_Sample is replaced by 0.0001, so even a W_Std of 0.001 then yields 10.
        /// If reading the statistics throws, result stays 0 and the flag stays false.
        /// </summary>
        private void doSolve()
        {
            try
            {
                if (myCalcPatternWindowStatistics.myPatternWindowStatistics[0].W_Sample != 0)
                {
                    result = myCalcPatternWindowStatistics.myPatternWindowStatistics[0].W_Std / myCalcPatternWindowStatistics.myPatternWindowStatistics[0].W_Sample;
                }
                else
                {
                    result = myCalcPatternWindowStatistics.myPatternWindowStatistics[0].W_Std / 0.0001;
                }
                PatternDetected = result > 5;
            }
            catch (Exception ex)
            {
                lastError = ex.Message;
            }
        }
        public string GetError()
        {
            return lastError;
        }
        public string GetRemarks()
        {
            return remarks;
        }
        public double GetResult()
        {
            try
            {
                return result;
            }
            catch (Exception ex)
            {
                lastError = ex.Message;
                return double.NaN;
            }
        }
        public bool GetDetect()
        {
            try
            {
                return PatternDetected;
            }
            catch (Exception ex)
            {
                lastError = ex.Message;
                return false;
            }
        }
    }
}
