/*
 * Tests one series of values for a positive spike. Callers set the values with setData, may change
 * the threshold with setTrigger, then call fitPattern and read GetResult, GetDetect, GetRemarks
 * and GetError. fitPattern runs validationCheck first, which rejects a constant series or one
 * holding a zero and notes why in remarks. Otherwise it stores the population standard deviation
 * as the result, and flags a spike when that exceeds the trigger and the mean lies above the
 * median.
 */
using System;

namespace DetectorThinClient
{

    public class Pattern_A
    {
        double[] data;
        double[] sorteddata;
        double[] pattern;
        double result;
        string lastError;
        double trigger;
        bool PatternDetected = false;
        string remarks = "";
        double areaAboveBelow = 0;

        public Pattern_A(double[] _pattern, double _trigger)
        {
            try
            {
                pattern = _pattern;
                trigger = _trigger;
            }
            catch (Exception ex)
            {
                lastError = ex.Message;
            }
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
        public string GetError()
        {
            return lastError;
        }
        public string GetRemarks()
        {
            return remarks;
        }
        public bool GetDetect()
        {
            return PatternDetected;
        }
        public double GetAreaAboveBelow()
        {
            return areaAboveBelow;
        }
        public void setData(double[] _data)
        {
            try
            {
                data = _data;
            }
            catch (Exception ex)
            {
                lastError = ex.Message;
            }
        }
        public void setTrigger(double _trigger)
        {
            try
            {
                trigger = _trigger;
            }
            catch (Exception ex)
            {
                lastError = ex.Message;
            }
        }
        /// <summary>
        /// The first loop measures the longest run of equal neighbours. For {3,3,3}, countrep
        /// reaches 2, which equals Length-1, so the series is constant and is rejected. Series of
        /// length 0 or 1 fail the same test, and a null series throws and also returns false.
        /// </summary>
        private bool validationCheck()
        {
            bool flag = true;
            int countrep = 0;
            int maxrep = 0;
            try
            {
                for (int i = 1; i < data.Length; i++)
                {
                    if (data[i - 1] == data[i])
                    {
                        countrep++;
                        if (countrep > maxrep)
                        {
                            maxrep = countrep;
                        }
                    }
                    else
                    {
                        countrep = 0;
                    }
                }
                if (maxrep >= data.Length-1)
                {
                    remarks = "Too much fixed record.";
                    return false;
                }
                // A single exact zero anywhere rejects the whole series.
                for (int i = 0; i < data.Length; i++)
                {
                    if (data[i]==0)
                    {
                        remarks = "Zero values no valid in positive spike";
                        return false;
                    }
                }


                return flag;
            }
            catch (Exception ex)
            {
                lastError = ex.Message;
                return false;
            }
        }
        /// <summary>
        /// Sums each value's distance below the maximum and above the minimum, then divides the two
        /// sums. For {1,2,5}, max 5 and min 1 give 4+3+0=7 above and 0+1+4=5 below, so the ratio is
        /// 1.4. A ratio above 1 means most points sit near the bottom. A constant series returns 0.
        /// </summary>
        private double checkArea()
        {
            double maxval = double.MinValue;
            double minval = double.MaxValue;
            double arabove = 0;
            double arbelow = 0;
            try
            {

                for (int ll = 0; ll < data.Length; ll++)
                {
                    if (data[ll] > maxval)
                        maxval = data[ll];
                    if (data[ll] < minval)
                        minval = data[ll];
                }
                for (int ll = 0; ll < data.Length; ll++)
                {
                    arabove += (maxval - data[ll]);
                    arbelow += (data[ll] - minval);
                }

                if (arbelow>0)
                {
                    return arabove / arbelow;
                }
                return 0;
            }
            catch (Exception ex)
            {
                lastError = ex.Message;
                return 0;
            }
        }

        public void fitPattern()
        {
            double sum = 0;
            double mean = 0;
            double thesum = 0;
            double stdaverage = 0;
            int middledataIndex = 0;
            try
            {
                // Cleared first so that a failed validation or an exception reports no spike.
                // result is not reset and keeps its previous value.
                PatternDetected = false;
                if (!validationCheck())
                {
                    return;
                }
                for (int i = 0; i < data.Length; i++)
                {
                    sum += data[i];
                }
                mean = sum / data.Length;
                sum = 0;
                for (int i = 0; i < data.Length; i++)
                {
                    sum += (data[i] - mean) * (data[i] - mean);
                }
                // Divides by Length, which gives the population standard deviation. A NaN fails
                // the > 0 test below and is stored as 0.
                thesum = Math.Sqrt(sum / data.Length);
                if (thesum > 0)
                {
                    result = thesum;
                }
                else
                {
                    result = 0;

                }
                // Sorting a clone keeps data in time order. Length/2 takes the middle element for
                // odd lengths and the upper of the two middle values for even lengths.
                sorteddata  = (double[])data.Clone();
                Array.Sort(sorteddata);
                middledataIndex = sorteddata.Length/2;
                stdaverage = sorteddata[middledataIndex];

                // Example: {1,1,1,9} has mean 3 and a result of about 3.46. The sorted element at
                // index 2 is 1, so any trigger below 3.46 flags it. A mean above the median shows
                // that a few high values pull the average up.
                if (result > trigger)
                    if (mean > stdaverage)
                    {
                        PatternDetected = true;
                    }
                
            }
            catch (Exception ex)
            {
                lastError = ex.Message;
            }
        }
    }
 }
