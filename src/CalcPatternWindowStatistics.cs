/*
 * Computes summary statistics of a numeric series over four windows (the whole series and three
 * consecutive thirds) and outputs them as CSV rows, either to a file or as lines in the owner's
 * collection. A caller passes the series to setData, which resets the per-window results and sets
 * the bounds L0 to L3. calcWindowStatistics then fills the four result elements, and each step
 * reads values that earlier steps stored. RecordResultsToFile or RecordResultsToMemory formats the
 * results; the file route needs OpenResultsFile before the first row and CloseResultsFile at the
 * end. Each method catches its own exceptions and keeps the message in lastError instead of
 * throwing.
 */
using System;
using Definitions;
using System.IO;

namespace DetectorThinClient
{
    public class CalcPatternWindowStatistics
    {
            private  PatternsManager owner;
            /// <summary>
            /// Every method stores the message of any exception it catches here instead of
            /// rethrowing. Nothing in the class clears it, so it holds the latest failure even
            /// after later calls succeed.
            /// </summary>
            public string lastError;
            /// <summary>
            /// Window bounds, all inclusive: index 0 covers L0..L3, index 1 covers L0..L1, index 2
            /// covers L1..L2 and index 3 covers L2..L3. Neighbouring windows share their boundary
            /// sample.
            /// </summary>
            public int L0;
        public int L1;
        public int L2;
        public int L3;
        /// <summary>
        /// Open only between OpenResultsFile and CloseResultsFile. If RecordResultsToFile runs
        /// outside that span, the exception is caught into lastError.
        /// </summary>
        private StreamWriter ResultsSW;
        private string PatternDescription;
        private string Database;
        /// <summary>
        /// Until setData runs, this single zero sample and the all-zero bounds make every window
        /// that one sample.
        /// </summary>
        private double[] data = new double[1];


        /// <summary>
        /// Index 0 holds the whole-series results and indexes 1 to 3 hold the thirds, matching the
        /// suffixes _0 to _3 in the CSV header.
        /// </summary>
        public  Definitions.PatternWindowStatistics[] myPatternWindowStatistics = new Definitions.PatternWindowStatistics[4];

        public CalcPatternWindowStatistics(PatternsManager obj, string _PatternDescription, string _Database)
            {
                try
                {
                    owner = obj;
                PatternDescription = _PatternDescription;
                Database = _Database;

                myPatternWindowStatistics = new Definitions.PatternWindowStatistics[4];
                }
                catch (Exception ex)
                {
                    lastError = ex.Message;
                }
            }

        /// <summary>
        /// Keeps a reference to the caller's array rather than a copy, so the caller's later
        /// changes to it show up in the next calcWindowStatistics. A fresh result array is
        /// allocated so that no value from the previous series carries over.
        /// </summary>
        public void setData(double[] theData)
        {
            try
            {
                data = theData;
                myPatternWindowStatistics = new Definitions.PatternWindowStatistics[4];
                setIntervals();
            }
            catch (Exception ex)
            {
                lastError = ex.Message;
            }
        }
    
        /// <summary>
        /// The parameter is the current sample and only feeds calcCV1; the other steps read the
        /// series held in the data field. Order matters: calcAVG stores Avg, Max and Min, calcSTD
        /// needs Avg, the z-score steps need Avg and Std, and the above/below ratio needs Max and
        /// Min. The helpers swallow their own exceptions, so this method still returns true when
        /// one of them has failed and only lastError shows the failure.
        /// </summary>
        public bool calcWindowStatistics(double data)
        {
            try
            {
                calcAVG(L0,L3,0);
                calcAVG(L0, L1, 1);
                calcAVG(L1, L2, 2);
                calcAVG(L2, L3, 3);

                calcSTD(L0, L3, 0);
                calcSTD(L0, L1, 1);
                calcSTD(L1, L2, 2);
                calcSTD(L2, L3, 3);

                calcMedian(L0, L3, 0);
                calcMedian(L0, L1, 1);
                calcMedian(L1, L2, 2);
                calcMedian(L2, L3, 3);

                calcMaxNormal(L0, L3, 0);
                calcMaxNormal(L0, L1, 1);
                calcMaxNormal(L1, L2, 2);
                calcMaxNormal(L2, L3, 3);

                calcMinNormal(L0, L3, 0);
                calcMinNormal(L0, L1, 1);
                calcMinNormal(L1, L2, 2);
                calcMinNormal(L2, L3, 3);

                calRatioAboveBelow(L0, L3, 0);
                calRatioAboveBelow(L0, L1, 1);
                calRatioAboveBelow(L1, L2, 2);
                calRatioAboveBelow(L2, L3, 3);

                calcCV1(0, data);
                calcCV1(1, data);
                calcCV1(2, data);
                calcCV1(3, data);




                return true;
            }
            catch (Exception ex)
            {
                lastError = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// The file name has minute resolution and the writer is opened with append false, so a
        /// second call within the same minute overwrites the earlier file.
        /// </summary>
        public void OpenResultsFile()
        {
            try
            {
                if (Directory.Exists(@"c:\PatternResults\") == false)
                { Directory.CreateDirectory(@"c:\PatternResults\"); }

                string fileName = @"c:\PatternResults\Pattern_" + DateTime.Now.ToString("yyyyMMdd_HHmm") + ".csv";
                ResultsSW = new StreamWriter(fileName, false);
                ResultsSW.WriteLine("//------------------------//");
                ResultsSW.WriteLine("// Site.....:" + Database);
                ResultsSW.WriteLine("// Pattern..:" + PatternDescription);
                ResultsSW.WriteLine("// Site.....:" + Database);
                ResultsSW.WriteLine("//------------------------//");

                // The header has 2 leading columns, then 15 per window for 4 windows, then
                // "Class", for 63 columns in total. RecordResultsToFile writes its values in
                // exactly this order, so the two must change together.
                ResultsSW.Write("TimeStamp,Sample,");

                for (int I = 0; I < 4; I++)
                {    
                    ResultsSW.Write("Avg_" + I.ToString() + ",");
                    ResultsSW.Write("Std_" + I.ToString() + ",");
                    ResultsSW.Write("Median_" + I.ToString() + ",");
                    ResultsSW.Write("Max_" + I.ToString() + ",");
                    ResultsSW.Write("Min_" + I.ToString() + ",");
                    ResultsSW.Write("HighPointNormal_" + I.ToString() + ",");
                    ResultsSW.Write("LowPointNormal_" + I.ToString() + ",");
                    ResultsSW.Write("RatioAreaAboveBelow_" + I.ToString() + ",");
                    ResultsSW.Write("FirstDerivative_" + I.ToString() + ",");
                    ResultsSW.Write("SecondDerivative_" + I.ToString() + ",");
                    ResultsSW.Write("P2N_" + I.ToString() + ",");
                    ResultsSW.Write("N2P_" + I.ToString() + ",");
                    ResultsSW.Write("Pos_" + I.ToString() + ",");
                    ResultsSW.Write("Neg_" + I.ToString() + ",");
                    ResultsSW.Write("CV1_" + I.ToString() + ",");





                }
                ResultsSW.WriteLine("Class");
            }
            catch (Exception ex)
            {
                lastError = ex.Message;
            }
        }

        /// <summary>
        /// CV1 is recomputed from the sample passed here, which overrides the value
        /// calcWindowStatistics stored. Boolean flags become 1 or 0, and each row ends with "*"
        /// under the Class column.
        /// </summary>
        public void RecordResultsToFile(DateTime currentTime, double data)
        {
            try
            {
                ResultsSW.Write(currentTime.ToString("yyyy/MM/dd HH:mm:ss") + ",");
                // The sample is written with three decimals, while the in-memory line uses four.
                ResultsSW.Write(data.ToString("0.000") + ",");
                for (int I = 0; I < 4; I++)
                {
                    if (data != 0)
                    {
                        myPatternWindowStatistics[I].W_CV1 = myPatternWindowStatistics[I].W_Std / data;
                    }
                    else  {
                        myPatternWindowStatistics[I].W_CV1 = myPatternWindowStatistics[I].W_Std / 0.0001;
                    }
                    



                    ResultsSW.Write(myPatternWindowStatistics[I].W_Avg.ToString("0.0000") + ",");
                    ResultsSW.Write(myPatternWindowStatistics[I].W_Std.ToString("0.0000") + ",");
                    ResultsSW.Write(myPatternWindowStatistics[I].W_Median.ToString("0.0000") + ",");
                    ResultsSW.Write(myPatternWindowStatistics[I].W_Max.ToString("0.0000") + ",");
                    ResultsSW.Write(myPatternWindowStatistics[I].W_Min.ToString("0.0000") + ",");
                    ResultsSW.Write(myPatternWindowStatistics[I].W_HighPointNormal.ToString("0.0000") + ",");
                    ResultsSW.Write(myPatternWindowStatistics[I].W_LowPointNormal.ToString("0.0000") + ",");
                    ResultsSW.Write(myPatternWindowStatistics[I].W_RatioAreaAboveBelow.ToString("0.0000") + ",");
                    ResultsSW.Write(myPatternWindowStatistics[I].W_FirstDerivative.ToString("0.0000") + ",");
                    ResultsSW.Write(myPatternWindowStatistics[I].W_SecondDerivative.ToString("0.0000") + ",");
                    if (myPatternWindowStatistics[I].PositiveToNegativeDerivative)
                    { ResultsSW.Write("1,"); }
                    else { ResultsSW.Write("0,"); }
                    if (myPatternWindowStatistics[I].NegativeToPositiveDerivative)
                    { ResultsSW.Write("1,"); }
                    else { ResultsSW.Write("0,"); }
                    if (myPatternWindowStatistics[I].PositiveDerivative)
                    { ResultsSW.Write("1,"); }
                    else { ResultsSW.Write("0,"); }
                    if (myPatternWindowStatistics[I].NegativeDerivative)
                    { ResultsSW.Write("1,"); }
                    else { ResultsSW.Write("0,"); }
                    ResultsSW.Write(myPatternWindowStatistics[I].W_CV1.ToString("0.0000") + ",");







                }
                ResultsSW.WriteLine("*");
               
                // Flushing after each row makes it reach the file even if CloseResultsFile is
                // never called.
                ResultsSW.Flush();
            }
            catch (Exception ex)
            {
                lastError = ex.Message;
            }
        }

        /// <summary>
        /// Builds the same columns as a file row, without the trailing class marker. The line is
        /// stored in the owner's PatternWindowsProperties under the timestamp formatted to whole
        /// seconds, so two records within one second produce the same key.
        /// </summary>
        public void RecordResultsToMemory(DateTime currentTime, double data)
        {
            try
            {
                string tempLine = currentTime.ToString("yyyy/MM/dd HH:mm:ss") + "," + data.ToString("0.0000") + ",";
                for (int I = 0; I < 4; I++)
                {
                    if (data != 0)
                    {
                        myPatternWindowStatistics[I].W_CV1 = myPatternWindowStatistics[I].W_Std / data;
                    }
                    else
                    {
                        myPatternWindowStatistics[I].W_CV1 = myPatternWindowStatistics[I].W_Std / 0.0001;
                    }




                    tempLine = tempLine + myPatternWindowStatistics[I].W_Avg.ToString("0.0000") + ",";
                    tempLine = tempLine + myPatternWindowStatistics[I].W_Std.ToString("0.0000") + ",";
                    tempLine = tempLine + myPatternWindowStatistics[I].W_Median.ToString("0.0000") + ",";
                    tempLine = tempLine + myPatternWindowStatistics[I].W_Max.ToString("0.0000") + ",";
                    tempLine = tempLine + myPatternWindowStatistics[I].W_Min.ToString("0.0000") + ",";
                    tempLine = tempLine + myPatternWindowStatistics[I].W_HighPointNormal.ToString("0.0000") + ",";
                    tempLine = tempLine + myPatternWindowStatistics[I].W_LowPointNormal.ToString("0.0000") + ",";
                    tempLine = tempLine + myPatternWindowStatistics[I].W_RatioAreaAboveBelow.ToString("0.0000") + ",";
                    tempLine = tempLine + myPatternWindowStatistics[I].W_FirstDerivative.ToString("0.0000") + ",";
                    tempLine = tempLine + myPatternWindowStatistics[I].W_SecondDerivative.ToString("0.0000") + ",";
                    if (myPatternWindowStatistics[I].PositiveToNegativeDerivative)
                    {
                        tempLine += "1,";
                    }
                    else { tempLine += "0,"; }
                    if (myPatternWindowStatistics[I].NegativeToPositiveDerivative)
                    {
                        tempLine += "1,";
                    }
                    else { tempLine += "0,"; }
                    if (myPatternWindowStatistics[I].PositiveDerivative)
                    {
                        tempLine += "1,";
                    }
                    else { tempLine += "0,"; }
                    if (myPatternWindowStatistics[I].NegativeDerivative)
                    {
                        tempLine += "1,";
                    }
                    else { tempLine += "0,"; }
                    tempLine = tempLine + myPatternWindowStatistics[I].W_CV1.ToString("0.0000") + ",";

                }
                owner.PatternWindowsProperties.Add(currentTime.ToString("yyyy/MM/dd HH:mm:ss"), tempLine);
                
            }
            catch (Exception ex)
            {
                lastError = ex.Message;
            }
        }

        /// <summary>
        /// If no file was opened, the null writer throws here and only lastError records it.
        /// </summary>
        public void CloseResultsFile()
        {
            try
            {
                ResultsSW.Flush();
                ResultsSW.Close();
            }
            catch (Exception ex)
            {
                lastError = ex.Message;
            }
        }
        /// <summary>
        /// Splits the series into thirds by index. For example, with 10 samples L3 = 9, L1 = 3 and
        /// L2 = 6, giving windows 0..3, 3..6 and 6..9. With 12 samples L1 = 3 and L2 = 6 but L3 =
        /// 11, so the last window 6..11 absorbs the remainder.
        /// </summary>
        private void setIntervals()
            {
             try{
                 L0 = 0;
                 L3 = data.Length-1;
                 L1 = L3/3;
                 L2 = L1*2;
             }
              catch (Exception ex)
            {
                 lastError = ex.Message;
            }
            }

         /// <summary>
         /// Besides the mean, this pass records the window's maximum and minimum, which
         /// calRatioAboveBelow and the CSV output read later. An empty window (H &lt; L) gives N =
         /// 0, and 0/0 yields NaN.
         /// </summary>
         private void calcAVG(int L, int H, int indexOut)
            {
                double avg = 0;
                int N;
                double  max = double.MinValue;
                double  min = double.MaxValue;
        try{

                for (int I = L; I <= H; I++)
                {
                    avg = avg + data[I];
                    if (data[I] > max) max = data[I];
                    if (data[I] < min) min = data[I];

                }


             N = H - L + 1;
             myPatternWindowStatistics[indexOut].W_Avg = avg / N;
             myPatternWindowStatistics[indexOut].W_Max = max;
             myPatternWindowStatistics[indexOut].W_Min = min;
        }
        catch (Exception ex)
        {
            lastError = ex.Message;
        }

            }



         /// <summary>
         /// Population standard deviation: squared deviations from the stored mean are divided by
         /// N, not N - 1. For example, for values 2 and 4 the mean is 3, cumm = 1 + 1 = 2, the
         /// variance is 1 and Std = 1.
         /// </summary>
         private void calcSTD(int L, int H, int indexOut)
            {
                double cumm = 0;
        try{

                for (int I = L; I <= H; I++)
                {
                    cumm = cumm + (data[I] - myPatternWindowStatistics[indexOut].W_Avg)* (data[I] - myPatternWindowStatistics[indexOut].W_Avg);
                }


                int N;
                double v;
                N = H - L + 1;
                if (N > 0)
                { v = cumm / N; }
                else  { v = 0; }

                myPatternWindowStatistics[indexOut].W_Std = Math.Sqrt(v);

        }
        catch (Exception ex)
        {
            lastError = ex.Message;
        }
   


            }


         /// <summary>
         /// Copies the window, sorts the copy and takes index Length/2. An odd count gives the true
         /// middle, for example index 2 of 5 values. An even count gives the upper of the two
         /// middle values, for example sorted 1,2,3,4 gives 3. An empty window throws on the index
         /// and leaves W_Median unchanged.
         /// </summary>
         private void calcMedian(int L, int H, int indexOut)
        {
            double[] sortedData = new double[1];
            try{
        sortedData = new double[ H - L + 1];

                for(int I = L; I <= H; I++)
                {
                    sortedData[I - L] = data[I];
                }

                Array.Sort(sortedData);
                int N;

            N = sortedData.Length /2;



            myPatternWindowStatistics[indexOut].W_Median = sortedData[N];

        }
        catch (Exception ex)
        {
            lastError = ex.Message;
        }

        }

         /// <summary>
         /// Largest z-score in the window, where the z-score is (value - mean) / Std. When Std is
         /// 0, as in a flat window, no score is taken, maxNormal stays at its sentinel and is then
         /// reset to 0.
         /// </summary>
         private void calcMaxNormal(int L, int H, int indexOut)
            {
                double maxNormal = double.MinValue;
        try{
                double zScore;
                double stdY = myPatternWindowStatistics[indexOut].W_Std;
                double avgY = myPatternWindowStatistics[indexOut].W_Avg;

                for (int I = L; I <= H; I++)
                {
                    if (stdY > 0)
                    {
                        zScore = (data[I] - avgY) / stdY;

                        if (zScore > maxNormal)
                        { maxNormal = zScore; }
                    }
                    else
                    { zScore = 0; }
                }



                // Prints "Stop" to the console when the maximum z-score lies outside -100 to 100;
                // it does not change the stored result.
                if (maxNormal > 100 || maxNormal < -100)
                    Console.WriteLine("Stop");



                if (maxNormal == double.MinValue) maxNormal = 0;
                myPatternWindowStatistics[indexOut].W_HighPointNormal = maxNormal;

        }
        catch (Exception ex)
        {
            lastError = ex.Message;
        }


                return;


            }


         /// <summary>
         /// Mirror of calcMaxNormal for the smallest z-score. A zero Std leaves the sentinel in
         /// place, which is then reset to 0.
         /// </summary>
         private void calcMinNormal(int L, int H, int indexOut)
            {
                double minNormal = double.MaxValue;
        try{
                double zScore;
                double stdY = myPatternWindowStatistics[indexOut].W_Std;
                double avgY = myPatternWindowStatistics[indexOut].W_Avg;

                for (int I = L; I <= H; I++)
                {
                    if (stdY != 0)
                    {
                        zScore = (data[I] - avgY) / stdY;

                        if (zScore < minNormal)
                        { minNormal = zScore; }
                    }
                    else
                    { zScore = 0; }
                }



                if (minNormal == double.MaxValue) minNormal = 0;
                myPatternWindowStatistics[indexOut].W_LowPointNormal = minNormal;
        }
        catch (Exception ex)
        {
            lastError = ex.Message;
        }

                return;


            }

         /// <summary>
         /// sumAbove adds each sample's distance below the window maximum, and sumBelow adds its
         /// distance above the minimum. For example, for 1, 2, 4: sumAbove = 3 + 2 + 0 = 5,
         /// sumBelow = 0 + 1 + 3 = 4, and the ratio is 1.25.
         /// </summary>
         private void calRatioAboveBelow(int L, int H, int indexOut)
            {
                double max;
                double min;
                double sumBelow = 0;
                double sumAbove = 0;

        try{

                max = myPatternWindowStatistics[indexOut].W_Max;
                min = myPatternWindowStatistics[indexOut].W_Min;

                for (int I = L; I <= H; I++)
                {
                    sumAbove += Math.Abs(max - data[I] );
                    sumBelow += Math.Abs(min - data[I]);
                }

                // In a flat window sumBelow is 0, so nothing is assigned and the element keeps
                // whatever ratio it already held.
                if (sumBelow > 0)
                {
                    myPatternWindowStatistics[indexOut].W_RatioAreaAboveBelow = sumAbove / sumBelow;
                }
        }
        catch (Exception ex)
        {
            lastError = ex.Message;
        }
            return;
            }

        /// <summary>
        /// Stores the sample and Std divided by the sample. A zero sample is replaced by the
        /// divisor 0.0001, so Std 0.5 gives 5000, while sample 2 gives 0.25.
        /// </summary>
        private void calcCV1(int indexOut, double data)
        {
            try
            {
                myPatternWindowStatistics[indexOut].W_Sample = data;
                if (data != 0)
                {
                    myPatternWindowStatistics[indexOut].W_CV1 = myPatternWindowStatistics[indexOut].W_Std / data;
                }
                else
                {
                    myPatternWindowStatistics[indexOut].W_CV1 = myPatternWindowStatistics[indexOut].W_Std / 0.0001;
                }
            }
            catch (Exception ex)
            {
                lastError = ex.Message;
            }
        }

    } // End Of Class

}// End of namespace
