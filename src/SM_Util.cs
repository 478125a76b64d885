/*
 * Statistics helpers for paired samples whose validity is carried in separate boolean masks rather
 * than sentinel values, plus a timestamp formatter. compute_Spearman keeps only the pairs valid in
 * both masks, ranks each side with rankList, and passes the ranks to compute_Pearson with an
 * all-true mask. computeMedian and computeQuantile sort a copy, so the caller's array keeps its
 * order. The Pearson, Spearman and Kendall helpers return the coefficient together with the number
 * of pairs it used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Net.Sockets;
using System.IO.Ports;
using System.Collections.Concurrent;
using System.Data;
using System.IO.Compression;
using ChartDirector;
using System.Media;

namespace DetectorThinClient
{
    public class SM_Util
    {
        /// <summary>
        /// Ranks are zero-based, and ties get distinct consecutive ranks in input order because
        /// OrderBy is stable; they are not averaged. Example: [30,10,20] sorts to indexes 1,2,0,
        /// giving ranks [2,0,1].
        /// </summary>
        public static List<double> rankList<T>(List<T> list_to_rank) where T : IComparable<T>
        {
            //First sort the list items along with their index
            List<(T item, double index)> indexedList = list_to_rank.Select((x, i) => (x, (double)i)).OrderBy(x => x.Item1).ToList();

            List<double> sorted_indexes = indexedList.Select(x => x.Item2).ToList();

            // The list is pre-filled with zeros so that the loop below can assign by original
            // index.
            List<double> ranks = new List<double>(new double[sorted_indexes.Count]);
            for (int r = 0; r < sorted_indexes.Count; r++) ranks[(int)sorted_indexes[r]] = r;
            return ranks;
        }

        internal static double computeMedian(double[] arr)
        {
            // A pair is averaged; any other length returns a single element from the sorted copy,
            // with no averaging for even lengths.
            if (arr.Length == 2) return 0.5 * (arr[0] + arr[1]);

            double[] sorted_arr = new double[arr.Length];
            arr.CopyTo(sorted_arr, 0);

            Array.Sort(sorted_arr);

            int index_of_median = SM_Util.index_of_median(sorted_arr.Length);

            return sorted_arr[index_of_median];
        }

        public static int index_of_median(int N)
        {
            // For even N this picks the lower of the two middle positions: N=4 gives 1, N=5 gives
            // 2.
            return N % 2 == 0 ? N / 2 - 1 : (N - 1) / 2;
        }

        internal static double computeQuantile(double[] arr, double p)
        {
            double[] sorted_arr = new double[arr.Length];
            arr.CopyTo(sorted_arr, 0);

            Array.Sort(sorted_arr);

            // Nearest-rank quantile: index ceil(N·p)−1, clamped into [0, N−1]. For N=10, p=0.9
            // gives 8; p=0 gives 0.
            int index_of_quantile = Math.Max(0, (int)Math.Ceiling(sorted_arr.Length * p) - 1);

            if (index_of_quantile >= sorted_arr.Length) index_of_quantile = sorted_arr.Length - 1;

            return sorted_arr[index_of_quantile];
        }

        public static (double coefficient, int N_used) compute_Spearman(double[] V1, bool[] V1_available, double[] V2, bool[] V2_available)
        {
            // Both masks are indexed by V1's positions, so they must be at least as long as V1.
            bool[] both = V1_available.Select((a, i) => a && V2_available[i]).ToArray();
            double[] R1 = rankList(V1.Where((x, i) => both[i]).ToList()).ToArray();
            double[] R2 = rankList(V2.Where((x, i) => both[i]).ToList()).ToArray();
            // The ranks are already filtered, so every entry counts as available.
            bool[] all = Enumerable.Repeat(true, R1.Length).ToArray();
            return compute_Pearson(R1, all, R2, all);
        }


        /**
         * Computes the Pearon correlation coefficient, but only on those values that are available in both sources.
         * This function in needed because these values are not marked trough an invalid value (e.g., NaN) internally but externally.
         * **/
        public static (double coefficient, int N_used) compute_Pearson(double[] V1, bool[] V1_available, double[] V2, bool[] V2_available, bool only_covariance = false)
        {
            int N = 0;

            double V1_V2_cov = 0;

            double V1_S = 0;
            double V1_S2 = 0;
            double V2_S = 0;
            double V2_S2 = 0;
            double V1_V2_S = 0;
            for (int i = 0; i < V1.Length; i++)
            {
                if (!V1_available[i] || !V2_available[i])
                    continue;

                V1_S += V1[i];
                V1_S2 += V1[i] * V1[i];
                V2_S += V2[i];
                V2_S2 += V2[i] * V2[i];
                V1_V2_S += V1[i] * V2[i];

                N++;
            }


            double den1, den2;

            // Single-pass sum form: r = (NΣxy − ΣxΣy) / sqrt((NΣx² − (Σx)²)(NΣy² − (Σy)²)).
            den1 = Math.Sqrt(N * V1_S2 - V1_S * V1_S);
            den2 = Math.Sqrt(N * V2_S2 - V2_S * V2_S);

            // With only_covariance set, this unnormalised value, N² times the population
            // covariance, is returned as is.
            V1_V2_cov = N * V1_V2_S - V1_S * V2_S;

            double Corr = V1_V2_cov;

            if (!only_covariance)
            {
                // A constant side gives a zero denominator, and the result is then reported as
                // coefficient 0 with N_used 0.
                if (den1 == 0 || den2 == 0) // degenerates to constant signal.
                    return (0, 0);

                Corr /= den1 * den2;
            }

            return (Corr, N);
        }

        public static (double coefficient, int N_used) compute_Kendall(double[] V1, bool[] V1_available, double[] V2, bool[] V2_available)
        {
            int N = 0;

            double C = 0;
            for (int i = 0; i < V1.Length - 1; i++)
            {
                for (int j = i + 1; j < V1.Length; j++)
                {
                    // Each pair i<j is considered once, and only when both points are valid in
                    // both series.
                    if (!V1_available[i] || !V2_available[i] || !V1_available[j] || !V2_available[j])
                        continue;

                    //this tricky condition reflects the fact that both V1 and V2 may be equal at points i and j.
                    if ((V1[i] > V1[j] && V2[i] > V2[j]) || (V1[i] < V1[j] && V2[i] < V2[j]))
                        C++;
                    else if ((V1[i] > V1[j] && V2[i] < V2[j]) || (V1[i] < V1[j] && V2[i] > V2[j]))
                        C--;

                    // Pairs tied in either series add to N but not to C.
                    N++;
                }
            }

            // The result is (concordant − discordant) / pairs; with no usable pairs, 0/0 yields
            // NaN.
            C /= N;

            return (C, N);
        }


        /*
         * Provide date and time information in the same format employed by DetectorManager. 
         */
        public static string print_DateTime_DM_format(DateTime dt)
        {
            return dt.ToString("yyyy/MM/dd HH:mm:ss");
        }
    }
}
