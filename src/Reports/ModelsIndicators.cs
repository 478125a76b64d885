/*
 * Builds a DataTable of indicator flags for a chosen set of models. Callers add model names one at
 * a time through AddModel, then call GetData. GetData matches each name against the names of the
 * owner's repository models and writes one row per match, followed by a Totals row taken from the
 * running counters. Exceptions in either method are logged through the owner's log manager, and
 * GetData then returns null instead of a partial table.
 */
using Microsoft.VisualBasic;
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

namespace DetectorThinClient.Reports
{
    public class ModelsIndicators
    {
        private Program owner;
        /// <summary>
        /// Starts with one empty slot. AddModel fills slot 0 first and grows the array by one for
        /// each later name, so two calls give a length of 2 with no null entries.
        /// </summary>
        private string[] modelsList = new string[1];
        /// <summary>
        /// Counters for the V, D, U, E and S columns, in that order. Nothing in this class resets
        /// them, so a second GetData call on the same instance adds to the first call's totals.
        /// </summary>
        private int[] _totals = new int[5];
        /// <summary>
        /// Rebuilt by each GetData call and also returned from it.
        /// </summary>
        public DataTable Results = null;

        public ModelsIndicators(Program obj)
        {
            owner = obj;
        }
        public void AddModel(string modelName)
        {
            try
            {
                // A null first slot means no model has been added yet, so the name goes there
                // instead of resizing.
                if (modelsList[0] == null)
                {
                    modelsList[0] = modelName;
                }
                else
                {

                    Array.Resize(ref modelsList, modelsList.Length + 1);

                    modelsList[modelsList.Length - 1] = modelName;

                }
            }
            catch (Exception e)
            {
                owner.myLogManager.AddLine2LogFile(e.Message, GetType().Name, MethodInfo.GetCurrentMethod().Name,
                4, "");
            }

        }
        public DataTable GetData()
        {
            string[] data = new string[7];
              
            try
            {
                Results = new DataTable();
                Results.Columns.Add("Model Name");
                Results.Columns.Add("Indicator");
                Results.Columns.Add("V");
                Results.Columns.Add("D");
                Results.Columns.Add("U");
                Results.Columns.Add("E");
                Results.Columns.Add("S");
               
                // The outer loop runs over the requested names and the inner loop over repository
                // models. A name that matches several repository models adds one row per match,
                // and a name that matches none adds no row. With no model added, slot 0 is null
                // and ToString throws on the first named repository model, which sends GetData to
                // its catch and makes it return null.
                for (int x=0; x<modelsList.Length;x++)
                {
                    for (int i =0; i< owner.myDataRepository.Models.Length;i++)
                    {
                        if (owner.myDataRepository.Models[i].Name != null)
                        {
                            if (owner.myDataRepository.Models[i].Name.Equals(modelsList[x].ToString()))
                            {
                                // A fresh array is made for each row. Its seven entries line up
                                // with the seven columns, and entries left unset stay empty in the
                                // row.
                                data = new string[7];
                                
                                data[0] = modelsList[x];
                                data[1] = "";
                                // Each letter found in the indicator text puts a "1" in its column
                                // and bumps the counter at the matching index.
                                if (data[1].Contains("V"))
                                {
                                    data[2] = "1";
                                    _totals[0]++;
                                }
                                if (data[1].Contains("D"))
                                {
                                    data[3] = "1";
                                    _totals[1]++;
                                }
                                if (data[1].Contains("U"))
                                {
                                    data[4] = "1";
                                    _totals[2]++;
                                }
                                if (data[1].Contains("E"))
                                {
                                    data[5] = "1";
                                    _totals[3]++;
                                }
                                if (data[1].Contains("S"))
                                {
                                    data[6] = "1";
                                    _totals[4]++;
                                }
                                Results.Rows.Add(data);
                            }
                        }
                    }
                }
                // The Totals row comes after all model rows and leaves the Indicator cell blank.
                data = new string[7];
                data[0] = "Totals";
                data[1] = "";
                data[2] = _totals[0].ToString();
                data[3] = _totals[1].ToString();
                data[4] = _totals[2].ToString();
                data[5] = _totals[3].ToString();
                data[6] = _totals[4].ToString();
                Results.Rows.Add(data);
                return Results;
            }
            catch (Exception e)
            {
                owner.myLogManager.AddLine2LogFile(e.Message, GetType().Name, MethodInfo.GetCurrentMethod().Name,
                4, "");

                return null;
            }
        }
    }
}
