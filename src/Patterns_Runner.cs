/*
 * Slides a window over a data series and classifies each window as a spike or not. The constructor
 * stores the series, dates, pattern, trigger and target database. calcFit walks the series in
 * steps of owner.Minutes_Per_Step and skips dates the filter manager rejects. For each remaining
 * window it feeds the owner's shared statistics object, and the solver chosen by the tag stores a
 * result and flag per index. GetPatternRusult and GetPatternClass read those arrays afterwards.
 */
using System;
using ThinClientDataProcessing;
using System.Threading;
using System.Windows.Forms;

namespace DetectorThinClient
{
    public class Patterns_Runner
    {
        PatternsManager owner;
        double[] Pattern;
        double[] Data;
        double[] MovingWindow;
        double Trigger;
        int size;
        string TargetDatabase;
        public double[] PatternResults;
        public bool[] PatternDetect;
        public DateTime[] Dates;
        PatternsDataFilterManager myPatternsDataFilterManager;
        Pattern_A_Solver pattern_A_Solver;
        Pattern_B_Solver pattern_B_Solver;


        public Patterns_Runner(PatternsManager obj, double[] pattern, double[] data, DateTime[] dates, double trigger, string targetDatabase)
        {
            try
            {
                this.owner = obj;
                this.Pattern = pattern;
                this.Data = data;
                this.Dates = dates;
                this.Trigger = trigger;
                // This is the number of window start positions: 100 values and a 10-long pattern
                // give 89. That keeps every window, and the j loop in copyMovingWindow, inside
                // Data.
                this.size = Data.Length - Pattern.Length - 1;
                this.TargetDatabase = targetDatabase;
            }
            catch(Exception ex)
            {
                                
            }
        }
        /// <summary>
        /// Returns 0 for an index out of range, or when calcFit has not yet allocated the arrays;
        /// GetPatternClass returns false in the same cases.
        /// </summary>
        public double GetPatternRusult(int index)
        {
            try
            {
                return this.PatternResults[index];
            }
            catch (Exception ex)
            {
                return 0;
            }
        }
        public bool GetPatternClass(int index)
        {
            try
            {
                return this.PatternDetect[index];
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        public bool calcFit(string patternTag)
        {
            int i = 0;
           
            try
            {
                PatternResults = new double[size];
                PatternDetect = new bool[size]; 
                MovingWindow = new double[Pattern.Length];

                this.myPatternsDataFilterManager = new PatternsDataFilterManager(owner);
              
                // Stops early once owner.StopAll is true and still returns true. Slots that are
                // never visited, or are skipped by the step or by the date filter, keep 0 and
                // false. DoEvents processes pending window messages on each pass so the interface
                // stays responsive.
                while (i < size && !owner.StopAll)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);

                    bool isProcessable = this.myPatternsDataFilterManager.IsDateProcessable(Dates[i], TargetDatabase, owner.DataFilteringOption);

                    if (isProcessable)
                    {
                        this.copyMovingWindow(i);

                        // Order matters here: the statistics must be computed for this window
                        // before a solver is built, because each solver reads them in its
                        // constructor.
                        owner.myCalcPatternWindowStatistics.setData(MovingWindow);
                        owner.myCalcPatternWindowStatistics.calcWindowStatistics(Data[i]);
                        owner.myCalcPatternWindowStatistics.RecordResultsToFile(Dates[i], Data[i]);
                        owner.myCalcPatternWindowStatistics.RecordResultsToMemory(Dates[i], Data[i]);

                        // Any other tag still records the statistics but leaves the slot at 0 and
                        // false.
                        if (patternTag.Equals("POSITIVE_SPIKE"))
                        {
                            pattern_A_Solver = new Pattern_A_Solver(owner.myCalcPatternWindowStatistics);
                            PatternResults[i] = pattern_A_Solver.GetResult();
                            PatternDetect[i] = pattern_A_Solver.GetDetect();
                        }
                        if (patternTag.Equals("NEGATIVE_SPIKE"))
                        {                            
                            pattern_B_Solver = new Pattern_B_Solver(owner.myCalcPatternWindowStatistics);
                            PatternResults[i] = pattern_B_Solver.GetResult();
                            PatternDetect[i] = pattern_B_Solver.GetDetect();
                        }
                    }

                    owner.CurrentRunningJob = "Processing timestamp :" + Dates[i].ToString("yyyy/MM/dd HH:mm:ss");
                    i += owner.Minutes_Per_Step;
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Copies Pattern.Length values starting at Data[i]. j runs one step further, but the m
        /// check stops the copy, so with length 3 and i=5 the window holds Data[5], Data[6] and
        /// Data[7].
        /// </summary>
        private void copyMovingWindow(int i)
        {
            int m = 0;
            try
            {
                for (int j = i; !(j > i + Pattern.Length); j++)
                {
                    if (m < MovingWindow.Length)
                    {
                        MovingWindow[m] = Data[j];
                        m++;
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }
    }
}
