/*
 * Turns the window statistics already computed for the current position into a positive-spike
 * verdict. The constructor stores the statistics object and runs doSolve at once, so the result
 * and the detection flag are ready as soon as the object exists. Callers then only read them
 * through GetResult, GetDetect and GetError.
 */
using System;
using ThinClientDataProcessing;

namespace DetectorThinClient
{
    public class Pattern_A_Solver
    {
        double result;
        string lastError;
        double trigger;
        bool PatternDetected = false;
        string remarks = "";
        CalcPatternWindowStatistics myCalcPatternWindowStatistics;
      

        public Pattern_A_Solver(CalcPatternWindowStatistics obj)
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
        /// Uses only the first entry of myPatternWindowStatistics. A W_HighPointNormal above 5
        /// marks a spike, and the value itself becomes the result. If reading it throws, result
        /// stays 0 and the flag stays false.
        /// </summary>
        private void doSolve()
        {
            try
            { 
                if (myCalcPatternWindowStatistics.myPatternWindowStatistics[0].W_HighPointNormal > 5)
                {
                    PatternDetected = true;
                }
                result = myCalcPatternWindowStatistics.myPatternWindowStatistics[0].W_HighPointNormal;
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
