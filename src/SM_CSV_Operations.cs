/*
 * Reads one measurement column from a comma-separated file into parallel arrays, and writes one-,
 * two- and three-dimensional arrays out as index-prefixed CSV rows. ReadFile treats the first row
 * as a header to locate the TimeStamp column and the requested measurement column. It then parses
 * each later row, keeping only rows whose timestamp and value both parse. The writers share
 * compile_Header for their first line, and each overwrites its target file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Globalization;

namespace DetectorThinClient
{
    class SM_CSV_Operations
    {
        /// <summary>
        /// Returns four arrays of equal length, with Quality all 0 and Flagged all false. Header
        /// names must match exactly, case included. A missing column makes IndexOf return -1, every
        /// row then fails, and the arrays come back empty. Lines are split on every comma.
        /// </summary>
        public static (DateTime[] Timestamp,double[] Values, int[] Quality, bool[] Flagged) ReadFile(string filename, string measurement)
        {
            List<DateTime> values_timestamp = new List<DateTime>();
            List<double> values = new List<double>();

            using (StreamReader myReader = new StreamReader(filename))
            {
                int counter = 0;
                int Timestamp_Column = -1;
                int Value_Column = -1;

                // These are placeholders only; a row is added only when both parses succeeded.
                DateTime tmpTimestamp = DateTime.Now;
                double tmpValue = -1;

                bool row_parseSuccess = false;

                while (!myReader.EndOfStream)
                {
                    string line = myReader.ReadLine();
                    string[] line_split = line.Split(',');

                    if (counter == 0)
                    {
                        Timestamp_Column = new List<string>(line_split).IndexOf(SM_CSV_Operations.CONST_TIMESTAMP_LABEL);
                        Value_Column = new List<string>(line_split).IndexOf(measurement);
                    }
                    else
                    {
                        row_parseSuccess = false;
                        try
                        {
                            // The timestamp must match yyyy-MM-dd HH:mm:ss exactly, and the value
                            // must use '.' as its decimal separator, whatever the machine's
                            // culture. A row that fails either parse is dropped without notice.
                            tmpTimestamp = DateTime.ParseExact(line_split[Timestamp_Column], CONST_TIMESTAMP_FORMAT, System.Globalization.CultureInfo.InvariantCulture);

                            tmpValue = Double.Parse(line_split[Value_Column], System.Globalization.CultureInfo.InvariantCulture);

                            row_parseSuccess = true;
                        }
                        catch (Exception e) { }
                        finally
                        {
                            if (row_parseSuccess)
                            {
                                values_timestamp.Add(tmpTimestamp);
                                values.Add(tmpValue);
                            }
                        }
                    }
                    counter++;
                }
            }

            double[] arr_Values = values.ToArray();
            DateTime[] arr_Timestamp = values_timestamp.ToArray();

            int[] quality = Enumerable.Repeat(0, arr_Values.Length).ToArray();
            bool[] flagged = Enumerable.Repeat(false, arr_Values.Length).ToArray();

            return (arr_Timestamp, arr_Values, quality, flagged);

        }


        /// <summary>
        /// For {"Row","Col"} this gives "Row,Col,Value", and an empty array gives ",Value".
        /// </summary>
        public static string compile_Header(string[] array_names)
        {
            string tr_string = "";
            for (int i = 0; i < array_names.Length; i++)
            {
                if (i > 0)
                    tr_string += ",";
                tr_string += array_names[i];
            }
            tr_string += ",Value";
            return tr_string;
        }
        /// <summary>
        /// Writes one line per element as index,value under the header, so array_names should hold
        /// one label for the index. Values are formatted with their own ToString, so for doubles
        /// the decimal separator follows the current culture.
        /// </summary>
        public static void writeArrayToFile_1D<T>(T[] arr, string[] array_names, string filename)
        {
            List<string> array_string = new List<string>();
            //Add header
            array_string.Add(compile_Header(array_names));



            for (int i = 0; i < arr.Length; i++)
            {

                array_string.Add((i).ToString() + "," + arr[i]);
            }

            File.WriteAllLines(filename, array_string);
        }
        /// <summary>
        /// Rows are written in row-major order, all j for i=0 and then i=1, and so on; array_names
        /// should carry two labels.
        /// </summary>
        public static void writeArrayToFile_2D<T>(T[,] arr, string[] array_names, string filename)
        {
            List<string> array_string = new List<string>();
            //Add header
            array_string.Add(compile_Header(array_names));



            for (int i = 0; i < arr.GetLength(0); i++)
            {
                for (int j = 0; j < arr.GetLength(1); j++)
                {
                    array_string.Add(i.ToString() + "," + j + "," + arr[i, j]);
                }
            }

            File.WriteAllLines(filename, array_string);
        }

        /// <summary>
        /// The same layout as the 2D writer, with k varying fastest; array_names should carry three
        /// labels.
        /// </summary>
        public static void writeArrayToFile_3D<T>(T[,,] arr, string[] array_names, string filename)
        {
            List<string> array_string = new List<string>();
            //Add header
            array_string.Add(compile_Header(array_names));



            for (int i = 0; i < arr.GetLength(0); i++)
            {
                for (int j = 0; j < arr.GetLength(1); j++)
                {
                    for (int k = 0; k < arr.GetLength(2); k++)
                    {
                        array_string.Add(i.ToString() + "," + j + "," + k + "," + arr[i, j, k]);
                    }
                }
            }

            File.WriteAllLines(filename, array_string);
        }
        /// <summary>
        /// Static field initializers run before these fields are first read, so ReadFile always
        /// sees these values.
        /// </summary>
        static string CONST_TIMESTAMP_LABEL = "TimeStamp";
        static string CONST_TIMESTAMP_FORMAT = "yyyy-MM-dd HH:mm:ss";

    }
}
