/*
 * Checks the pair engine, the DTW pattern matcher and the CSV reader. The pair tests share a
 * setup: 2000 samples five minutes apart, a target that repeats the source six samples later, one
 * flow regime named "All", and then estimation parameters and a fit, in that order. After the fit
 * the tests read the fit results, or train a model and predict with it. Saved copies go through
 * temporary files and are compared with the live objects.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace DetectorThinClient.Tests
{
    public class SMPairEngineTests
    {
        [Fact]
        public void SpearmanAndRanksOfAMonotoneCopyAreExact()
        {
            double[] x = { 3, 1, 4, 1.5, 9, 2.6 };
            bool[] all = x.Select(v => true).ToArray();
            // rankList gives each value its zero-based place in sorted order: 10 is lowest (0), 20
            // next (1) and 30 highest (2).
            Assert.Equal(new double[] { 2, 0, 1 }, SM_Util.rankList(new System.Collections.Generic.List<double> { 30, 10, 20 }));
            // y = 2x + 1 is strictly increasing, so its ranks match those of x and Spearman is 1
            // to nine decimals; both series use the same all-true flag array.
            Assert.Equal(1.0, SM_Util.compute_Spearman(x, all, x.Select(v => 2 * v + 1).ToArray(), all).coefficient, 9);
        }

        [Fact]
        public void KendallOfAReversedCopyIsMinusOne()
        {
            double[] x = { 3, 1, 4, 1.5, 9, 2.6 };
            bool[] all = x.Select(v => true).ToArray();
            // The values of x are all distinct, so negating them reverses the order of every pair,
            // each pair is discordant, and Kendall is -1.
            Assert.Equal(-1.0, SM_Util.compute_Kendall(x, all, x.Select(v => -v).ToArray(), all).coefficient, 9);
        }

        [Fact]
        public void FlowTimeFitTestsLagsUpToItsMaximumOnly()
        {
            // The fixed seed makes the random source the same on every run.
            var rnd = new Random(3);
            DateTime[] t = Enumerable.Range(0, 2000).Select(i => new DateTime(2024, 1, 1).AddMinutes(5 * i)).ToArray();
            double[] src = t.Select(d => rnd.NextDouble()).ToArray();
            var pair = new SM_Pair("A", "B", "CL", 0, 14, 60, 5, new SM_Logger());
            pair.defineFlowRegimeNames(new[] { "All" });
            pair.add_Data_Source(t, src, new int[t.Length], new bool[t.Length]);
            pair.add_Data_Target(t.Skip(6).ToArray(), src.Take(t.Length - 6).ToArray(), new int[t.Length - 6], new bool[t.Length - 6]);
            pair.define_FlowTime_Estimation_Parameters(SM_Definitions.SM_Correlation_Type.Pearson, 60, 0, 60, 5, 10, t[0], t.Last(), 1);
            pair.perform_Fit();
            // No tested delay is larger than 60 minutes.
            Assert.Equal(60, pair.Get_Fit_Results().DelayTime_in_Minutes_by_index.Max());
            Assert.Equal(30, pair.Get_Fit_Results().Selected_Delay_Time_in_Minutes_by_Regime[0]);
        }

        [Fact]
        public void NearestNeighboursPairGivesNoPredictionFarOutsideItsTrainingValues()
        {
            var rnd = new Random(3);
            DateTime[] t = Enumerable.Range(0, 2000).Select(i => new DateTime(2024, 1, 1).AddMinutes(5 * i)).ToArray();
            double[] src = t.Select(d => rnd.NextDouble()).ToArray();
            // A single value of 13 sits far above the other values, which lie in [0, 1). Through
            // the six-step shift it appears in the target at t[1006].
            src[1000] = 13;
            var pair = new SM_Pair("A", "B", "CL", 0, 14, 60, 5, new SM_Logger());
            pair.defineFlowRegimeNames(new[] { "All" });
            pair.add_Data_Source(t, src, new int[t.Length], new bool[t.Length]);
            pair.add_Data_Target(t.Skip(6).ToArray(), src.Take(t.Length - 6).ToArray(), new int[t.Length - 6], new bool[t.Length - 6]);
            pair.define_FlowTime_Estimation_Parameters(SM_Definitions.SM_Correlation_Type.Pearson, 60, 0, 60, 5, 10, t[0], t.Last(), 1);
            pair.perform_Fit();
            Assert.True(pair.train_Prediction_Model(SM_Definitions.SM_Pair_Prediction_Type.Neareast_Neighbours, t[0], t.Last(), 50, 0.05, true).is_Success);
            // The source value 30 minutes before t[1100] lies inside the training values, so a
            // prediction is made.
            Assert.True(pair.predict_Value_at_Target(t[1100], 0.05, 0.05).prediction_computed);
            // 30 minutes before t[1006] the source holds the spike of 13, far outside the training
            // values, so no prediction is computed.
            Assert.False(pair.predict_Value_at_Target(t[1006], 0.05, 0.05).prediction_computed);
            string file = Path.GetTempFileName(); // and a copy saved to a file and loaded back predicts the same
            Assert.True(pair.save_to_File(file).is_Success);
            // The pair is loaded back from the file and predicts at t[1100]; the result must equal
            // the live pair's prediction.
            Assert.Equal(pair.predict_Value_at_Target(t[1100], 0.05, 0.05).Prediction_Value, SM_Pair.load_from_File(file, new SM_Logger()).predict_Value_at_Target(t[1100], 0.05, 0.05).Prediction_Value);
            File.Delete(file);
        }

        [Fact]
        public void AFileOfAnotherTypeIsNotReadAsAPair()
        {
            string file = Path.GetTempFileName();
            using (var stream = File.Create(file))
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(stream, new NotAPair());
            // load_from_File returns null for a file that holds another serialized type.
            Assert.Null(SM_Pair.load_from_File(file, new SM_Logger()));
            File.Delete(file);
            // Read stays false only if no NotAPair object finished deserializing during the load.
            Assert.False(NotAPair.Read);
        }

        // a file of a type that is no part of a pair: reading it sets Read
        [Serializable]
        class NotAPair
        {
            /// <summary>
            /// The flag is static so that it can be checked after the deserialized object is gone.
            /// </summary>
            public static bool Read;
            [System.Runtime.Serialization.OnDeserialized]
            void Done(System.Runtime.Serialization.StreamingContext context) { Read = true; }
        }

        [Fact]
        public void DtwOfASavedAndLoadedMatcherFindsTheSpikeWhereItIs()
        {
            DateTime t0 = new DateTime(2024, 1, 1);
            double[] spike = { 0, 1, 3, 6, 9, 10, 9, 6, 3, 1, 0, 0, 0 };
            // 72 samples; indices 12 to 24 hold the 13 spike values and the rest hold ((i * 7) %
            // 5) / 10, between 0 and 0.4. For example, i = 3 gives 21 % 5 = 1, so 0.1.
            double[] data = Enumerable.Range(0, 72).Select(i => i >= 12 && i < 25 ? spike[i - 12] : ((i * 7) % 5) / 10.0).ToArray();
            var saved = new SM_Pattern_Matcher(new SM_Logger());
            saved.add_Pattern("spike", spike.Select((v, i) => t0.AddMinutes(10 * i)).ToArray(), spike);
            string file = Path.GetTempFileName();
            saved.save_to_File(file);
            var matcher = SM_Pattern_Matcher.load_from_File(file, new SM_Logger());
            File.Delete(file);
            matcher.compute_DTW_fit_for_TimeSeries_and_Pattern_async(data.Select((v, i) => t0.AddMinutes(10 * i)).ToArray(), data, "spike");
            double[] dtw = matcher.computed_results.DTW_values;
            // The test expects the smallest DTW value at index 12, where the spike starts in the
            // data.
            Assert.Equal(12, Array.IndexOf(dtw, dtw.Min()));
        }

        [Fact]
        public void CsvReadFileTakesTheMeasurementColumnAndSkipsBadRows()
        {
            string file = Path.GetTempFileName();
            // The first line names the columns. The row with slash-separated dates is expected to
            // be dropped, so only the rows at 00:10 and 00:30 remain.
            File.WriteAllLines(file, new[] { "PH,TimeStamp,CL", "7,2024-01-01 00:10:00,0.5", "7,2024/01/01 00:20:00,0.6", "7,2024-01-01 00:30:00,0.7" });
            // SM_CSV_Operations is reached by reflection. ReadFile is invoked as a static method
            // (null instance), and its result is cast to a four-part tuple.
            var read = ((DateTime[], double[], int[], bool[]))typeof(SM_Pair).Assembly.GetType("DetectorThinClient.SM_CSV_Operations")
                .GetMethod("ReadFile").Invoke(null, new object[] { file, "CL" });
            File.Delete(file);
            Assert.Equal(new[] { new DateTime(2024, 1, 1, 0, 10, 0), new DateTime(2024, 1, 1, 0, 30, 0) }, read.Item1);
            Assert.Equal(new[] { 0.5, 0.7 }, read.Item2);
        }
    }
}
