/*
 * Answers lookups about the models held in the owning Program's myDataRepository: a semantic name
 * to a variable name, a variable's six limit values, a model's distinct semantic names, and the
 * list of all model names. The first three share one pattern. Each scans Models for a Name equal
 * to the requested model and calls getVarScemanticName with "*" when Modelxml is still null. It
 * calls it again with "" when a variable's SemanticName is null, then reads the variables.
 * Failures are caught: those three log through owner.myLogManager and return their empty or partly
 * filled result, while getModelsList returns an empty string without logging.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Collections.Generic;

namespace DetectorThinClient
{  
    public class Patterns_External_Source
    {
        /// <summary>
        /// Every method reads the repository through this, and the first three also use it for
        /// logging inside their catch blocks.
        /// </summary>
        Program owner;

        public Patterns_External_Source(Program obj)
        {
            try
            {
                this.owner = obj;
            }
            catch (Exception ex)
            {
               
            }
        }
        /// <summary>
        /// Returns the Name of the first variable whose SemanticName equals SemanticName, using
        /// case-sensitive ordinal comparison. It returns an empty string when nothing matches or an
        /// error occurs. If several models share modelName, their variables are searched in
        /// repository order until one matches.
        /// </summary>
        public string getVarNameForSemanticName( string modelName ,string SemanticName)
        {
            try
            {
                for (int i = 0; i < owner.myDataRepository.Models.Length; i++)
                {
                    string temp = owner.myDataRepository.Models[i].Name;
                    if (temp != null && temp.Equals(modelName))
                    { 
                        if (owner.myDataRepository.Models[i].Modelxml == null) owner.myDataRepository.getVarScemanticName(i, "*");
                        for (int j = 0; j < owner.myDataRepository.Models[i].Variables.Length; j++)
                        {
                            // A null semantic name leads to one more getVarScemanticName call for
                            // this model. If the name is still null afterwards, the variable is
                            // skipped.
                            if (owner.myDataRepository.Models[i].Variables[j].SemanticName == null)
                            {
                                owner.myDataRepository.getVarScemanticName(i, "");
                            }
                            if (owner.myDataRepository.Models[i].Variables[j].SemanticName != null)
                            {
                                if (owner.myDataRepository.Models[i].Variables[j].SemanticName.Equals(SemanticName))
                                {
                                    return owner.myDataRepository.Models[i].Variables[j].Name;
                                }

                            }
                        }

                    }
                }
                return "";
            }
            catch(Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
                return "";
            }
        }
        /// <summary>
        /// Returns ValidHigh, ValidLow, UserHigh, UserLow, StatisticsHigh and StatisticsLow, in
        /// that order, for the first variable named varName in a model named modelName. When
        /// nothing matches, all six entries stay 0. If an exception strikes mid-copy, the entries
        /// already written are kept.
        /// </summary>
        public double[] getLimitsForVarName(string modelName, string varName)
        {
            double[] limits = new double[6];
            try
            {
                for (int i = 0; i < owner.myDataRepository.Models.Length; i++)
                {
                    string temp = owner.myDataRepository.Models[i].Name;
                    if (temp != null && temp.Equals(modelName))
                    {
                        if (owner.myDataRepository.Models[i].Modelxml == null) owner.myDataRepository.getVarScemanticName(i, "*");
                        for (int j = 0; j < owner.myDataRepository.Models[i].Variables.Length; j++)
                        {
                            if (owner.myDataRepository.Models[i].Variables[j].SemanticName == null)
                            {
                                owner.myDataRepository.getVarScemanticName(i, "");
                            }
                            // Only variables that have a semantic name are considered here, even
                            // though the match itself is on Name.
                            if (owner.myDataRepository.Models[i].Variables[j].SemanticName != null)
                            {
                                if (owner.myDataRepository.Models[i].Variables[j].Name.Equals(varName))
                                {
                                    limits[0] = owner.myDataRepository.Models[i].Variables[j].ValidHigh;
                                    limits[1] = owner.myDataRepository.Models[i].Variables[j].ValidLow;
                                    limits[2] = owner.myDataRepository.Models[i].Variables[j].UserHigh;
                                    limits[3] = owner.myDataRepository.Models[i].Variables[j].UserLow;
                                    limits[4] = owner.myDataRepository.Models[i].Variables[j].StatisticsHigh;
                                    limits[5] = owner.myDataRepository.Models[i].Variables[j].StatisticsLow;
                                    return limits;
                                }

                            }
                        }

                    }
                }
                return limits;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
                return limits;
            }
        }
        /// <summary>
        /// Collects the distinct semantic names of every variable in the models named
        /// _selectedModel, in order of first appearance. Duplicates are dropped with a linear
        /// Contains check. An error returns what was gathered so far and logs with the value 4
        /// rather than 5.
        /// </summary>
        public List<string> loadSiteParameters(string _selectedModel)
        {
            List<string> siteParameters = new List<string>();
            try
            {
                for (int i = 0; i < owner.myDataRepository.Models.Length; i++)
                {
                    if (owner.myDataRepository.Models[i].Name != null)
                    {
                        if (owner.myDataRepository.Models[i].Name != null)
                        {
                            if (owner.myDataRepository.Models[i].Name.Equals(_selectedModel))
                            {
                                if (owner.myDataRepository.Models[i].Modelxml == null) owner.myDataRepository.getVarScemanticName(i, "*");
                                for (int j = 0; j < owner.myDataRepository.Models[i].Variables.Length; j++)
                                {
                                    if (owner.myDataRepository.Models[i].Variables[j].SemanticName == null)
                                    {
                                        owner.myDataRepository.getVarScemanticName(i, "");
                                    }
                                    if (owner.myDataRepository.Models[i].Variables[j].SemanticName != null)
                                    {

                                        if (!siteParameters.Contains(owner.myDataRepository.Models[i].Variables[j].SemanticName))
                                        {
                                            siteParameters.Add(owner.myDataRepository.Models[i].Variables[j].SemanticName);
                                        }

                                    }

                                }
                            }
                        }
                    }
                }
                return siteParameters;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return siteParameters;
            }
        }
        /// <summary>
        /// Joins every non-null model name with commas in repository order, so names A and B give
        /// "A,B". A comma is added only once the text is non-empty, so an empty-string name in
        /// first place adds neither text nor a separator.
        /// </summary>
        public string getModelsList()
        {
            string modelList = "";
            try
            {
                for (int i = 0; i < owner.myDataRepository.Models.Length; i++)
                {
                    string temp = owner.myDataRepository.Models[i].Name;
                    if (temp != null)
                    {
                        if (!modelList.Equals(""))
                        {
                            modelList += ",";
                        }
                        modelList += owner.myDataRepository.Models[i].Name;
                    }
                }
                return modelList;
            }
            catch (Exception ex)
            {
                return "";
            }
        }
    }
}
