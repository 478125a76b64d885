/*
 * Builds a table showing which indicator letters each queued model has set in its MODEL_INDICATORS
 * parameter, with a closing totals row. Callers queue names with AddModel and then call GetData.
 * GetData matches each queued name against the repository's model names and reads the parameter
 * string through ParametersManager. For each letter the string contains, it marks "1" in the V, D,
 * U, E or S column and bumps that letter's counter. The counters live in a field, so they carry
 * over between GetData calls on the same instance.
 */
using System;
using System.Data;

namespace DetectorThinClient
{
    public class ModelsIndicators
    {
        Program owner;
        /// <summary>
        /// Starts with one null slot; the first AddModel fills it and each later call grows the
        /// array by one, so with no calls the lone entry stays null.
        /// </summary>
        private string[] modelsList = new string[1];
        /// <summary>
        /// Running counts for V, D, U, E and S in that order, matching columns 2 to 6 of each row;
        /// nothing resets them, so a second GetData adds on top of the first.
        /// </summary>
        private int[] _totals = new int[5];
        public DataTable Results = null;
        public ModelsIndicators(Program obj)
        {
            owner = obj;
        }
        public void AddModel(string modelName)
        {
            try
            {
                // An empty slot 0 means this is the first name, so it is stored without resizing.
                if (modelsList[0] == null)
                {
                    modelsList[0] = modelName;
                    return;
                }
                Array.Resize(ref modelsList, modelsList.Length + 1);
                modelsList[modelsList.Length - 1] = modelName;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, Definitions.lib.MyLogManager.ERROR, "");
            }
        }
        public DataTable GetData()
        {
            string[] arr = new string[7];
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

                // Every repository model whose name equals a queued name adds one row, so a name
                // queued twice gives two rows and counts twice.
                for (int i = 0; i < modelsList.Length; i++)
                {
                    for (int j = 0; j < owner.myDataRepository.Models.Length; j++)
                    {
                        if (owner.myDataRepository.Models[j].Name != null)
                        {
                            // If nothing was added, modelsList[0] is null and ToString throws once
                            // any repository model has a name; the catch then logs and GetData
                            // returns null.
                            if (owner.myDataRepository.Models[j].Name.Equals(modelsList[i].ToString()))
                            {
                                arr = new string[7];
                                arr[0] = modelsList[i];
                                arr[1] = "";
                                // arr[1] is preset to "" so the Contains checks below have a
                                // string to test if the lookup leaves it unchanged.
                                new ParametersManager(owner, modelsList[i]).GetParameterValue("MODEL_INDICATORS", ref arr[1]);
                                // Each letter is tested against the whole string,
                                // case-sensitively, so order and separators do not matter: "VSU"
                                // marks V, U and S and leaves D and E null, and a repeated letter
                                // counts once.
                                if (arr[1].Contains("V"))
                                {
                                    arr[2] = "1"; 
                                    _totals[0]++;
                                }
                                if (arr[1].Contains("D"))
                                {
                                    arr[3] = "1";
                                    _totals[1]++;
                                }
                                if (arr[1].Contains("U"))
                                {
                                    arr[4] = "1";
                                    _totals[2]++;
                                }
                                if (arr[1].Contains("E"))
                                {
                                    arr[5] = "1";
                                    _totals[3]++;
                                }
                                if (arr[1].Contains("S"))
                                {
                                    arr[6] = "1";
                                    _totals[4]++;
                                }
                                Results.Rows.Add(arr);
                            }
                        }
                    }
                }
                // The totals row leaves Indicator empty and puts each letter's counter in its
                // column, so three models with V give "3" under V.
                arr = new string[7];
                arr[0] = "Totals";
                arr[1] = "";
                arr[2] = _totals[0].ToString();
                arr[3] = _totals[1].ToString();
                arr[4] = _totals[2].ToString();
                arr[5] = _totals[3].ToString();
                arr[6] = _totals[4].ToString();
                Results.Rows.Add(arr);
                return Results;
            }
            catch (Exception ex)
            {
                // Results keeps whatever rows were added before the failure, but the caller gets
                // null.
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, Definitions.lib.MyLogManager.ERROR, "");
                return null;
            }
        }
    }
}
