/*
 * Keeps an in-memory table of up to 1000 model definitions and their variables, and answers name,
 * unit and semantic-name lookups against it. Variables are added by reusing the first slot whose
 * Name is null, or else by growing the array by one. They are deleted by shifting later entries
 * left. The two semantic-name lookups load model XML from the ModelVersions table when a model has
 * no stored Modelxml, hand it to parseXML to refill that model's Variables and Rules arrays, and
 * then scan the stored XML. Most methods catch exceptions, log them through owner.myLogManager and
 * return a fallback such as "", "*" or false. Several methods reach the model table through
 * owner.myDataRepository rather than this, so they act on the instance the owner holds.
 */
using System;
using System.Collections.Generic;
using Definitions;
using System.Reflection;
using System.Threading;
using System.Linq;
using System.Drawing;

namespace DetectorThinClient
{
    /// <summary>
    /// Repository of models and variables.
    /// </summary>
    public class DataRepository
    {
        #region Data members

        /// <summary>
        /// Pointer to main window.
        /// </summary>
        Program owner;

        /// <summary>
        /// User level
        /// </summary>
        public int UserLevel = 3;

       
        /// <summary>
        /// Data structure of models
        /// </summary>
        public Definitions.ModelProperties[] Models = new Definitions.ModelProperties[1000];

        /// <summary>
        /// Associate a model index with its position in the combobox in the GUI
        /// </summary>
        public SortedList<string, int> ModelsIndexList = new SortedList<string, int>();

        /// <summary>
        /// Number of total defined variables.
        /// </summary>
        int _varcount = 0;
        #endregion

        #region Methodss

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="obj">Pointer to main window.</param>
        public DataRepository(Program obj)
        {
            try
            {
                // Every other method dereferences this reference for logging, database access or
                // the model table, so it must be a live Program.
                this.owner = obj;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
            }
        }



        /// <summary>
        /// Return the units of a certain variable.
        /// </summary>
        /// <param name="varindex">Model index containing the variable.</param>
        /// <returns>Units of variable.</returns>
        public string getvarUnits(int varindex, string varname)
        {
            try
            {
                // First returns the earliest entry whose Name matches varname with an ordinal,
                // case-sensitive comparison, so with duplicate names the lower index wins. No
                // match, or an entry with a null Name ahead of the match, throws inside the lambda
                // and ends in the catch.
                Variable Var1 = Models[varindex].Variables.First(v => v.Name.Equals(varname));
                return Var1.Units;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
            }
            // Reached only after an exception, so "" is what callers get both for an unknown
            // variable and for a bad model index.
            return "";
        }

        

        /// <summary>
        /// Add/Edit a variable in the data structure.
        /// </summary>
        /// <param name="modelindex">Model index containing the variable.</param>
        /// <param name="aVar">Variable to add/edit.</param>
        public void addVariable(int modelindex, Variable aVar)
        {
            // Set when an existing free slot takes the variable, which tells the step below not to
            // grow the array.
            bool isInDataset = false;
            try
            {
                // A slot counts as free when its Name is null, as in the blanked tail slot
                // deleteVar leaves. Names are not compared, so adding a name that already exists
                // stores a second entry rather than replacing the first.
                for (int i = 0; i < Models[modelindex].Variables.Length; i++)
                {
                    if (Models[modelindex].Variables[i].Name == null)
                    {
                        Models[modelindex].Variables[i] = aVar;
                        isInDataset = true;
                        break;
                    }
                }
                /* if no free slot was found, add to data structure. */
                if (!isInDataset)
                {
                    // Grows by exactly one element and writes into the new last index. Example: a
                    // full 32-slot array becomes 33 long, with aVar at index 32. If Variables is
                    // null, the loop above has already thrown and the call only logs.
                    Array.Resize(ref Models[modelindex].Variables, Models[modelindex].Variables.Length + 1);
                    Models[modelindex].Variables[Models[modelindex].Variables.Length - 1] = aVar;
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Delete a variable from the data structure.
        /// </summary>
        /// <param name="modelindex">Model index containing the variable.</param>
        /// <param name="aVar">Variable to delete.</param>
        public void deleteVar(int modelindex, Variable aVar)
        {
            try
            {
                // Removes only the first entry whose Name matches aVar.Name. The array length
                // never changes. A name that is not present leaves the array untouched.
                for (int i = 0; i < Models[modelindex].Variables.Length; i++)
                {
                    // Uses an ordinal, case-sensitive match on Name alone. A slot with a null Name
                    // that is reached before the match throws, which is caught and logged, and
                    // nothing is removed.
                    if (Models[modelindex].Variables[i].Name.Equals(aVar.Name))
                    {
                        for (int j = i; j < Models[modelindex].Variables.Length - 1; j++)
                        {
                            // Shifts every later entry one place left over the removed one.
                            // Example: [A, B, C, D] with B deleted becomes [A, C, D, D] before the
                            // next step.
                            Models[modelindex].Variables[j] = Models[modelindex].Variables[j + 1];
                        }
                        // Overwrites the now-duplicated tail with a default Variable, so [A, C, D,
                        // D] ends as [A, C, D, blank], and addVariable can reuse that slot.
                        Models[modelindex].Variables[Models[modelindex].Variables.Length - 1] = new Variable();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Get the model index from the data structure.
        /// </summary>
        /// <param name="name">Model name to search for in the data structure.</param>
        /// <returns>Model index or -1.</returns>
        public int getModelIndex(string name)
        {
            // Scans all entries of Models in index order and returns the first hit. Nothing here
            // is caught, so an exception from a missing owner propagates to the caller.
            for (int i = 0; i < owner.myDataRepository.Models.Length; i++)
            {
                // The static string.Equals is ordinal and accepts nulls, so a null name matches
                // the first model whose Name is also null.
                if (string.Equals(owner.myDataRepository.Models[i].Name, name))
                {
                    return i;
                }
            }

            return -1;

        }

        /// <summary>
        /// Get the semantic variable name of a certain variable.
        /// </summary>
        /// <param name="modelIndex">Model index containing the variable.</param>
        /// <param name="varname">Variable name.</param>
        /// <returns>Semantic variable name of a variable.</returns>
        public string getVarScemanticName(int modelIndex, string varname)
        {
            bool parseResult;
            bool dbResult;
            string xmlstr;
            int freeconnection = -1;
            System.Data.SqlClient.SqlDataReader aReader = null;
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            bool nameFound = false;
            try
            {
                // A null or empty name gets the same "*" result as a name that is not found.
                if (varname == null || varname.Equals(""))
                {
                    return "*";
                }


                // Loads the XML only once per model. After a successful parse, Modelxml is set and
                // later calls skip straight to the scan.
                if (owner.myDataRepository.Models[modelIndex].Modelxml == null)
                {

                    // Replaces the model's variables with 32 fresh slots before parsing, so any
                    // variables already held for this model are discarded. parseXML enlarges the
                    // array when a No value exceeds 32.
                    owner.myDataRepository.Models[modelIndex].Variables = new Variable[32];
                    freeconnection = owner.myDBManager.GetFreeDBConn("GetCurrentModelVariables-semantic", owner.myDataRepository.Models[modelIndex].Name);
                    if (freeconnection == -1)
                    {
                        owner.DBIsOpen = false;
                    }
                    owner.DBIsOpen = true;

                    // Has no model filter: it returns the ModelXML of the row with the highest Id
                    // in ModelVersions, so every model loaded this way receives that same newest
                    // document.
                    string cmd = "SELECT top 1 ModelXML from ModelVersions with(nolock) order by Id desc";
                    // GetDataReader hands back the reader through the ref argument. Its bool
                    // result decides whether any rows are read.
                    dbResult = owner.myDBManager.GetDataReader(cmd, freeconnection, ref aReader);

                    if (dbResult)
                    {
                        // With TOP 1 the loop runs at most once. A DBNull value, or no row at all,
                        // leaves xmlDoc empty.
                        while (aReader.Read())
                        {

                            if (aReader[0] != DBNull.Value)
                            {

                                xmlstr = aReader[0].ToString();
                                xmlDoc.LoadXml(xmlstr);
                            }
                        }
                        // With an empty document, the InputDataFile node is absent and Modelxml
                        // stays null. The scan below then throws, and the catch returns "*".
                        parseResult = owner.myDataRepository.parseXML(xmlDoc, modelIndex);

                    }
                }
                // freeconnection is still -1 here when the XML was already loaded and no
                // connection was taken.
                owner.myDBManager.FreeDBConn(freeconnection);


                // Walks each Variable element's children in document order. The match flag is
                // never reset, so its state carries over from one Variable into the next.
                foreach (System.Xml.XmlNode subnode in Models[modelIndex].Modelxml.SelectNodes("DralaLiaModel/Variables/Variable"))
                {
                    foreach (System.Xml.XmlNode cnode in subnode.ChildNodes)
                    {
                        // Any child whose text equals varname sets the flag, not only a Name
                        // child. A unit or format string equal to varname would also count.
                        if (cnode.InnerText.Equals(varname))
                        {
                            nameFound = true;
                        }
                        // The non-short-circuit & evaluates both sides, but it gives the same
                        // result as &&. The first SemanticName child after a match is returned, so
                        // it must follow the matching child. Example: <Name>T1</Name> followed
                        // later by <SemanticName>Temp</SemanticName> returns "Temp" for "T1".
                        if (cnode.Name.Equals("SemanticName") & nameFound)
                        {
                            return cnode.InnerText;
                        }
                    }
                }
                owner.myDBManager.FreeDBConn(freeconnection);

                // Reached when no child matched, or when the matching child had no later
                // SemanticName.
                return "*";
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
                return "*";
            }
        }

        /// <summary>
        /// Get a variable name from XML.
        /// </summary>
        /// <param name="modelIndex">Model index containing the variable.</param>
        /// <param name="varsemanticname">Variable semantic name.</param>
        /// <returns>Variable name based on XML.</returns>
        public string getVarName(int modelIndex, string varsemanticname)
        {
            bool parseResult;
            bool dbResult;
            string xmlstr;
            int freeconnection = -1;
            System.Data.SqlClient.SqlDataReader aReader = null;
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            bool nameFound = false;
            string varnamefromxml = "";

            try
            {
                // A null or empty semantic name is answered with "*" without touching the
                // database.
                if (varsemanticname == null || varsemanticname.Equals(""))
                {
                    return "*";
                }

                // Same load-once path as getVarScemanticName. The same newest ModelVersions row is
                // used, and this model's Variables are reset to 32 slots before parsing.
                if (owner.myDataRepository.Models[modelIndex].Modelxml == null)
                {

                    owner.myDataRepository.Models[modelIndex].Variables = new Variable[32];
                    freeconnection = owner.myDBManager.GetFreeDBConn("GetCurrentModelVariables-semantic", owner.myDataRepository.Models[modelIndex].Name);
                    if (freeconnection == -1)
                    {
                        owner.DBIsOpen = false;
                    }
                    owner.DBIsOpen = true;

                    string cmd = "SELECT top 1 ModelXML from ModelVersions with(nolock) order by Id desc";
                    dbResult = owner.myDBManager.GetDataReader(cmd, freeconnection, ref aReader);

                    if (dbResult)
                    {
                        while (aReader.Read())
                        {

                            if (aReader[0] != DBNull.Value)
                            {

                                xmlstr = aReader[0].ToString();
                                xmlDoc.LoadXml(xmlstr);
                            }
                        }
                        parseResult = owner.myDataRepository.parseXML(xmlDoc, modelIndex);

                    }
                }
                owner.myDBManager.FreeDBConn(freeconnection);
               
                // Tracks the most recent Name child seen while walking the Variable elements in
                // order, then returns it once any child's text equals the requested semantic name.
                foreach (System.Xml.XmlNode subnode in Models[modelIndex].Modelxml.SelectNodes("DralaLiaModel/Variables/Variable"))
                {
                    foreach (System.Xml.XmlNode cnode in subnode.ChildNodes)
                    {
                        // The Name is recorded before the equality test runs. Because of this, a
                        // child Name whose text equals the requested value returns that same name.
                        if (cnode.Name.Equals("Name"))
                        {
                            varnamefromxml = cnode.InnerText;
                        }
                        // The Name must come before the matching child within its Variable.
                        // Otherwise the Name of the previous Variable is returned, or "" when the
                        // match is in the first Variable. Example:
                        // <Name>T1</Name><SemanticName>Temp</SemanticName> gives "T1" for "Temp".
                        if (cnode.InnerText.Equals(varsemanticname))
                        {
                            nameFound = true;
                        }
                        if (nameFound)
                        {
                            owner.myDBManager.FreeDBConn(freeconnection);
                            return varnamefromxml;
                        }
                    }
                }
                owner.myDBManager.FreeDBConn(freeconnection);

                // Returned when no child text matched. An exception also yields "*", through the
                // catch.
                return "*";
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
                return "*";
            }
            
        }



        /// <summary>
        /// parse the xml modelproperties details
        /// </summary>
        /// <param name="xmlDoc"></param>
        public bool parseXML(System.Xml.XmlDocument xmlDoc, int ModelIndex)
        {

            System.Xml.XmlNode Hnode;
            int modelId = 0;
            string[] token = new string[1];
            DateTime res;
            string[] tokenInput = new string[1];
            VarCombination varCombination;
            bool result;
            int count = 0;
            bool parseresult = false;
            double temp;
            double cTick = 0, lowDate = 0, highDate = 0;
            int colorIndex = 0;
            try
            {
                
                // The document is kept as the model's Modelxml only when Header/InputDataFile
                // exists. Without it, a warning is logged but variables and rules are still
                // filled, and the lookups later fail for lack of stored XML.
                Hnode = xmlDoc.SelectSingleNode("DralaLiaModel/Header/InputDataFile");
                if (Hnode != null)
                {
                    Models[ModelIndex].Modelxml = xmlDoc;
                }
                else
                {
                    owner.myLogManager.AddLine2LogFile("Missing parameter in XML file: InputDataFile", this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
                }

                // Each Variable element fills one entry of the model's Variables array. Children
                // are handled in document order and written into the slot chosen by the latest No.
                foreach (System.Xml.XmlNode node in xmlDoc.SelectNodes("DralaLiaModel/Variables/Variable"))
                {
                    if (node.Name.Equals("Variable"))
                    {
                        count++;
                        foreach (System.Xml.XmlNode subnode in node.ChildNodes)
                        {
                            if (subnode.Name.Equals("No"))
                            {
                                // No is 1-based and picks the slot No-1. It must be the first
                                // child of each Variable. Children before it write into the slot
                                // of the previous Variable, or to index -1 when modelId is still
                                // 0. Index -1 throws and aborts the parse.
                                modelId = int.Parse(subnode.InnerText.Trim());
                                // Grows the array to exactly No when it is shorter and never
                                // shrinks it. Example: No 40 on a 32-slot array resizes it to 40
                                // and fills index 39.
                                if (Models[ModelIndex].Variables.Length < modelId)
                                {
                                    Array.Resize(ref Models[ModelIndex].Variables, modelId);
                                }
                                // Resetting both topology bounds to 0 means a Variable without
                                // TopologyGoodLow or TopologyGoodHigh children ends with 0 there
                                // rather than an older value.
                                Models[ModelIndex].Variables[modelId - 1].TopologyLow = 0;
                                Models[ModelIndex].Variables[modelId - 1].TopologyHigh = 0;
                            }

                            if (subnode.Name.Equals("Name"))
                            {
                                Models[ModelIndex].Variables[modelId - 1].Name = subnode.InnerText.Trim();
                            }
                            if (subnode.Name.Equals("VarRole"))
                            {
                                Models[ModelIndex].Variables[modelId - 1].VarRole = int.Parse(subnode.InnerText.Trim());
                                // Any VarRole outside 0 to 3 is replaced with 1. Example: 7
                                // becomes 1, while 0 and 3 are kept.
                                if ((Models[ModelIndex].Variables[modelId - 1].VarRole < 0) || (Models[ModelIndex].Variables[modelId - 1].VarRole > 3))
                                {
                                    Models[ModelIndex].Variables[modelId - 1].VarRole = 1;
                                }

                            }
                            if (subnode.Name.Equals("VarFormat"))
                            {
                                Models[ModelIndex].Variables[modelId - 1].Format = subnode.InnerText.Trim();
                            }
                            if (subnode.Name.Equals("ValidHigh"))
                            {
                                // double.Parse uses the current culture, and text it cannot read
                                // throws. That aborts the whole parse with false and keeps
                                // whatever was written so far. The same holds for every Parse call
                                // below.
                                Models[ModelIndex].Variables[modelId - 1].ValidHigh = double.Parse(subnode.InnerText.Trim());
                            }
                            if (subnode.Name.Equals("ValidLow"))
                            {
                                Models[ModelIndex].Variables[modelId - 1].ValidLow = double.Parse(subnode.InnerText.Trim());
                            }
                            if (subnode.Name.Equals("Units"))
                            {
                                Models[ModelIndex].Variables[modelId - 1].Units = subnode.InnerText.Trim();
                            }
                            if (subnode.Name.Equals("UserHigh"))
                            {
                                Models[ModelIndex].Variables[modelId - 1].UserHigh = double.Parse(subnode.InnerText.Trim());
                            }
                            if (subnode.Name.Equals("UserLow"))
                            {
                                Models[ModelIndex].Variables[modelId - 1].UserLow = double.Parse(subnode.InnerText.Trim());
                            }
                            if (subnode.Name.Equals("DataHigh"))
                            {
                                Models[ModelIndex].Variables[modelId - 1].DataHigh = double.Parse(subnode.InnerText.Trim());
                            }
                            if (subnode.Name.Equals("DataLow"))
                            {
                                Models[ModelIndex].Variables[modelId - 1].DataLow = double.Parse(subnode.InnerText.Trim());
                            }
                            if (subnode.Name.Equals("Average"))
                            {
                                Models[ModelIndex].Variables[modelId - 1].Average = double.Parse(subnode.InnerText.Trim());
                            }
                            if (subnode.Name.Equals("Median"))
                            {
                                Models[ModelIndex].Variables[modelId - 1].Median = double.Parse(subnode.InnerText.Trim());
                            }
                            if (subnode.Name.Equals("STD"))
                            {
                                Models[ModelIndex].Variables[modelId - 1].STD = double.Parse(subnode.InnerText.Trim());
                            }
                            if (subnode.Name.Equals("StatisticsLow"))
                            {
                                // When the text is not a number, StatisticsLow is derived from
                                // UserLow instead of aborting. This only uses the XML's UserLow if
                                // that child came earlier in the same Variable.
                                if (double.TryParse(subnode.InnerText.Trim(), out temp))
                                {
                                    Models[ModelIndex].Variables[modelId - 1].StatisticsLow = double.Parse(subnode.InnerText.Trim());
                                }
                                else
                                {
                                    // Example: UserLow 100 gives 101. With a negative bound,
                                    // UserLow -100 gives -101.
                                    Models[ModelIndex].Variables[modelId - 1].StatisticsLow = Models[ModelIndex].Variables[modelId - 1].UserLow * 1.01;
                                }
                            }
                            if (subnode.Name.Equals("StatisticsHigh"))
                            {
                                if (double.TryParse(subnode.InnerText.Trim(), out temp))
                                {
                                    Models[ModelIndex].Variables[modelId - 1].StatisticsHigh = double.Parse(subnode.InnerText.Trim());
                                }
                                else
                                {
                                    // Example: UserHigh 200 gives 198. Like the low side, it
                                    // relies on UserHigh having been read earlier in this
                                    // Variable.
                                    Models[ModelIndex].Variables[modelId - 1].StatisticsHigh = Models[ModelIndex].Variables[modelId - 1].UserHigh * 0.99;
                                }
                            }
                            if (subnode.Name.Equals("OperationalVariable"))
                            {
                                // bool.Parse accepts "true" or "false" in any letter case, with
                                // surrounding whitespace, and throws on anything else, such as
                                // "1".
                                Models[ModelIndex].Variables[modelId - 1].OperationalVariable = bool.Parse(subnode.InnerText.Trim());
                            }
                            if (subnode.Name.Equals("IntervalSize"))
                            {
                                Models[ModelIndex].Variables[modelId - 1].IntervalSize = double.Parse(subnode.InnerText.Trim());
                            }
                            if (subnode.Name.Equals("RoundFactor"))
                            {
                                Models[ModelIndex].Variables[modelId - 1].RoundFactor = int.Parse(subnode.InnerText.Trim());
                            }
                            if (subnode.Name.Equals("DensityVar"))
                            {
                                Models[ModelIndex].Variables[modelId - 1].DensityVariable = bool.Parse(subnode.InnerText.Trim());
                            }
                            if (subnode.Name.Equals("TopologyType"))
                            {
                                // Enum.Parse here is case-sensitive. It accepts a member name, or
                                // a numeric string, which is cast even when no member has that
                                // value. An unknown name throws and ends the parse.
                                Models[ModelIndex].Variables[modelId - 1].VarTopology = (TopologyType)Enum.Parse(typeof(TopologyType), subnode.InnerText.ToString().Trim());
                            }
                            if (subnode.Name.Equals("TopologyTarget"))
                            {
                                Models[ModelIndex].Variables[modelId - 1].VarTarget = double.Parse(subnode.InnerText.Trim());
                            }
                            if (subnode.Name.Equals("TopologyGoodLow"))
                            {
                                Models[ModelIndex].Variables[modelId - 1].TopologyLow = double.Parse(subnode.InnerText.Trim());
                            }
                            if (subnode.Name.Equals("TopologyGoodHigh"))
                            {
                                Models[ModelIndex].Variables[modelId - 1].TopologyHigh = double.Parse(subnode.InnerText.Trim());
                            }
                            if (subnode.Name.Equals("Chart_AutoScale"))
                            {
                                Models[ModelIndex].Variables[modelId - 1].Chart_autoscale = bool.Parse(subnode.InnerText.Trim());
                            }
                            if (subnode.Name.Equals("Chart_Color"))
                            {
                                colorIndex = int.Parse(subnode.InnerText.Trim());
                                // Reversing on big-endian machines makes bytes[0] the least
                                // significant byte on every platform.
                                byte[] bytes = BitConverter.GetBytes(colorIndex);
                                if (!BitConverter.IsLittleEndian)
                                    Array.Reverse(bytes);
                                // The low byte becomes red, the next byte green and the third byte
                                // blue. The top byte is ignored and alpha is 255. Example: 255
                                // gives pure red, and 16711680 (0xFF0000) gives pure blue.
                                Models[ModelIndex].Variables[modelId - 1].Chart_Color = System.Drawing.Color.FromArgb(bytes[0], bytes[1], bytes[2]);
                            }
                            if (subnode.Name.Equals("Chart_Min"))
                            {
                                Models[ModelIndex].Variables[modelId - 1].Chart_Min = double.Parse(subnode.InnerText.Trim());
                            }
                            if (subnode.Name.Equals("Chart_Max"))
                            {
                                Models[ModelIndex].Variables[modelId - 1].Chart_Max = double.Parse(subnode.InnerText.Trim());
                            }
                            if (subnode.Name.Equals("SignificantChange"))
                            {
                                Models[ModelIndex].Variables[modelId - 1].significantChange = double.Parse(subnode.InnerText.Trim());
                            }
                            if (subnode.Name.Equals("Weight"))
                            {
                                Models[ModelIndex].Variables[modelId - 1].weight = double.Parse(subnode.InnerText.Trim());
                            }
                            if (subnode.Name.Equals("SemanticName"))
                            {
                                Models[ModelIndex].Variables[modelId - 1].SemanticName = subnode.InnerText.Trim();
                            }
                            if (subnode.Name.Equals("TailLow"))
                            {
                                // TryParse means bad text leaves LowTail unchanged instead of
                                // aborting the parse, and TailHigh below works the same way.
                                if (double.TryParse(subnode.InnerText.Trim(), out temp))
                                {                                    
                                    Models[ModelIndex].Variables[modelId - 1].LowTail = temp;
                                }                                
                            }
                            if (subnode.Name.Equals("TailHigh"))
                            {
                                if (double.TryParse(subnode.InnerText.Trim(), out temp))
                                {
                                    Models[ModelIndex].Variables[modelId - 1].HighTail = temp;
                                }
                            }
                            if (subnode.Name.Equals("HideIndication"))
                            {
                                bool tempbool = false;
                                // An unreadable HideIndication value is skipped and keeps the
                                // slot's earlier value.
                                if (bool.TryParse(subnode.InnerText.Trim(), out tempbool))
                                {
                                    Models[ModelIndex].Variables[modelId - 1].HideIndication = tempbool;
                                }
                            }
                        }
                    }
                }

                /*Fill the Rules data structure*/

                owner.myDataRepository.Models[ModelIndex].Rules = new Rule[1];
                // Rules was reset to a single slot just before this loop, so rules from an earlier
                // parse are dropped. Each Rule element is written into slot Id-1.
                foreach (System.Xml.XmlNode node in xmlDoc.SelectNodes("DralaLiaModel/Rules/Rule"))
                {
                    if (node.Name.Equals("Rule"))
                    {
                        foreach (System.Xml.XmlNode subnode in node.ChildNodes)
                        {
                            if (subnode.Name.Equals("Id"))
                            {
                                modelId = int.Parse(subnode.InnerText.Trim());
                                // Grows the array to Id+1 only when it is shorter than Id.
                                // Example: Id 3 on length 1 gives 4 slots, with the rule at index
                                // 2. Id 1 fits the initial slot without any resize.
                                if (owner.myDataRepository.Models[ModelIndex].Rules.Length < modelId)
                                {
                                    Array.Resize(ref owner.myDataRepository.Models[ModelIndex].Rules, modelId + 1);
                                }
                            }
                            if (subnode.Name.Equals("Tag"))
                            {
                                // Like No for variables, Id must come before Tag, Description,
                                // Status and Logic. If it does not, those values land in the
                                // previous rule's slot, or index -1 throws for the first rule.
                                owner.myDataRepository.Models[ModelIndex].Rules[modelId - 1].Tag = subnode.InnerText.Trim();
                            }
                            if (subnode.Name.Equals("Description"))
                            {
                                owner.myDataRepository.Models[ModelIndex].Rules[modelId - 1].Description = subnode.InnerText.Trim();
                            }
                            if (subnode.Name.Equals("Status"))
                            {
                                owner.myDataRepository.Models[ModelIndex].Rules[modelId - 1].Status = int.Parse(subnode.InnerText.Trim());
                            }
                            if (subnode.Name.Equals("Logic"))
                            {
                                owner.myDataRepository.Models[ModelIndex].Rules[modelId - 1].Logic = subnode.InnerText.Trim();
                            }

                        }

                    }

                }

                // True only when every Variable and Rule element was read without an exception.
                return true;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
                // A false result does not undo partial work: Modelxml, variables and rules written
                // before the failure stay in the model.
                return false;
            }
        }



        

        /// <summary>
        /// Convert the color color into a Hex color.
        /// </summary>
        /// <param name="c">The color to convert.</param>
        /// <returns>Hex color as string.</returns>
        string HexConverter(System.Drawing.Color c)
        {
            string hex = string.Empty;
            try
            {
                // Gives "0x" followed by two lowercase hex digits each for red, green and blue,
                // and drops alpha. Example: a color with R 255, G 128, B 0 gives "0xff8000".
                hex = "0x" + c.R.ToString("x2") + c.G.ToString("x2") + c.B.ToString("x2");

            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
            // The empty string is returned only when the formatting threw and the error was
            // logged.
            return hex;
        }

        

        #endregion
    }
}
