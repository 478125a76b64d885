/*
 * Keeps the rule list of one model in step between memory and the ModelRules table. Each public
 * method first edits owner.myDataRepository.Models[ModelIndex].Rules. It then builds an SQL
 * command and borrows a connection from owner.myDBManager, tagged with the method name and
 * ModelName. It runs the command, shows a message box based on the status that ExeCmd writes back,
 * and frees the connection. Any exception is logged through owner.myLogManager at level 4 and
 * returns false, and the in-memory edit made before it stays in place.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;
using DetectorThinClient.GUI;
using Definitions;

namespace DetectorThinClient.GUI
{
    public class RulesEditMonitor
    {
        private Program owner;
        /// <summary>
        /// ModelIndex picks the entry in owner.myDataRepository.Models that every method edits, and
        /// ModelName names the connection and its tag.
        /// </summary>
        private string ModelName;
        private int ModelIndex;
        public RulesEditMonitor(Program obj, string name, int index)
        {
            owner = obj;
            ModelName = name;
            ModelIndex = index;
        }

        /// <summary>
        /// Turns a value into text for a quoted SQL literal by doubling each single quote, so it's
        /// becomes it''s; a null result becomes an empty string.
        /// </summary>
        private static string SqlText(object value)
        {
            string text = Convert.ToString(value);
            return text == null ? "" : text.Replace("'", "''");
        }

        public bool AddRule(Rule aRule)
        {
            int _cid = -1;
            string _cmd = "insert into ModelRules (RuleTag,RuleDescription,RuleStatus,RuleLogic) values('" + SqlText(aRule.Tag) + "','" + SqlText(aRule.Description) + "'," + aRule.Status.ToString() + ",'" + SqlText(aRule.Logic) + "')";
            int _Status = -1;
            try
            {
                // Grows the array by one when it is empty or when its last slot holds a rule with
                // a Tag; a last slot whose Tag is null is reused instead. With three rules and a
                // tagged last one, the array becomes four long and the new rule goes to index 3;
                // with an untagged last one, it overwrites index 2.
                if (owner.myDataRepository.Models[ModelIndex].Rules.Length == 0 || owner.myDataRepository.Models[ModelIndex].Rules[owner.myDataRepository.Models[ModelIndex].Rules.Length - 1].Tag != null) //not empty
                {
                    Array.Resize(ref owner.myDataRepository.Models[ModelIndex].Rules, owner.myDataRepository.Models[ModelIndex].Rules.Length + 1);
                }
                owner.myDataRepository.Models[ModelIndex].Rules[owner.myDataRepository.Models[ModelIndex].Rules.Length-1] = aRule;

                _cid = owner.myDBManager.GetFreeDBConn("AddRule_" + ModelName, ModelName);
                // ExeCmd returns whether the command ran and writes a status into _Status; here
                // only a status above zero counts as added, so zero reports failure.
                if (owner.myDBManager.ExeCmd(_cmd, _cid, ref _Status))
                {
                    if (_Status > 0)
                        MessageBox.Show("Rule added successfuly.");
                    else
                        MessageBox.Show("Failed to add rule.");
                }
                else
                    MessageBox.Show("Failed to add rule.");
                owner.myDBManager.FreeDBConn(_cid);
                // Returns true whenever no exception was thrown, whichever message was shown.
                return true;

            }
            catch (Exception err)
            {
                owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return false;
            }
        }

        /// <summary>
        /// ruleindex is the position in the in-memory array and id is the row Id in ModelRules;
        /// both must point at the same rule, because each side is updated by its own key.
        /// </summary>
        public bool UpdateRule(int ruleindex, Rule aRule, int id)
        {
            int _cid = -1;
            string _cmd = "update ModelRules set RuleDescription = '" + SqlText(aRule.Description) + "', RuleTag='" + SqlText(aRule.Tag) + "', RuleStatus="
                + aRule.Status.ToString() + ", RuleLogic='" + SqlText(aRule.Logic) +  "' where Id = " + id.ToString();
            int _Status = -1;
            try
            {
                owner.myDataRepository.Models[ModelIndex].Rules[ruleindex] = aRule;

                _cid = owner.myDBManager.GetFreeDBConn("UpdateRule_" + ModelName, ModelName);
                if (owner.myDBManager.ExeCmd(_cmd, _cid, ref _Status))
                {
                    // Unlike the insert, a status of zero counts as success here; only a negative
                    // status reports failure.
                    if (_Status > -1)
                        MessageBox.Show("Rule updated successfuly.");
                    else
                        MessageBox.Show("Failed to update rule.");
                }
                else
                    MessageBox.Show("Failed to update rule.");
                owner.myDBManager.FreeDBConn(_cid);
                return true;

            }
            catch (Exception err)
            {
                MessageBox.Show("Failed to update rule.");
                owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return false;
            }
        }

        public bool DeleteRule(int ruleid, int _row)
        {
            int _cid = -1;
            string _cmd = "delete from ModelRules where Id=" + ruleid.ToString();
            int _Status = -1;
            try
            { 
                // Rebuilds the array without the element at position _row; a _row outside the
                // array removes nothing and yields the same rules in a new array.
                owner.myDataRepository.Models[ModelIndex].Rules = owner.myDataRepository.Models[ModelIndex].Rules.Where((r, i) => i != _row).ToArray();
                _cid = owner.myDBManager.GetFreeDBConn("DeleteRule_" + ModelName, ModelName);
                if (owner.myDBManager.ExeCmd(_cmd, _cid, ref _Status))
                {
                    if (_Status > -1)
                        MessageBox.Show("Rule deleted successfuly.");
                    else
                        MessageBox.Show("Failed to delete rule.");
                }
                else
                    MessageBox.Show("Failed to delete rule.");
                owner.myDBManager.FreeDBConn(_cid);
                return true;

            }
            catch (Exception err)
            {
                owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return false;
            }
        }

        public bool ActivateRule(int ruleid, int _row)
        {
            // Only this flag decides the return value, so this method, unlike the others, returns
            // true only when the database status is above zero.
            bool result = false;
            int _cid = -1;
            string _cmd = "update ModelRules set RuleStatus=1 where Id=" + ruleid.ToString();
            int _Status = -1;
            try
            {
                owner.myDataRepository.Models[ModelIndex].Rules[_row].Status = 1;
                _cid = owner.myDBManager.GetFreeDBConn("ActivateRule_" + ModelName, ModelName);
                if (owner.myDBManager.ExeCmd(_cmd, _cid, ref _Status))
                {
                    if (_Status > 0)
                    {
                        result = true;
                        MessageBox.Show("Rule activated successfuly.");
                    }
                    else
                        MessageBox.Show("Failed to activate rule.");
                }
                else
                    MessageBox.Show("Failed to activate rule.");
                owner.myDBManager.FreeDBConn(_cid);
                return result;

            }
            catch (Exception err)
            {
                owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return false;
            }
        }

        /// <summary>
        /// Mirrors ActivateRule with RuleStatus 0, but returns true whenever no exception occurs,
        /// even when the failure message is shown.
        /// </summary>
        public bool DeActivateRule(int ruleid, int _row)
        {
            int _cid = -1;
            string _cmd = "update ModelRules set RuleStatus=0 where Id=" + ruleid.ToString();
            int _Status = -1;
            try
            {
                owner.myDataRepository.Models[ModelIndex].Rules[_row].Status = 0;
                _cid = owner.myDBManager.GetFreeDBConn("DeActivateRule_" + ModelName, ModelName);
                if (owner.myDBManager.ExeCmd(_cmd, _cid, ref _Status))
                {
                    if (_Status > 0)
                        MessageBox.Show("Rule deactivated successfuly.");
                    else
                        MessageBox.Show("Failed to deactivate rule.");
                }
                else
                    MessageBox.Show("Failed to deactivate rule.");
                owner.myDBManager.FreeDBConn(_cid);
                return true;

            }
            catch (Exception err)
            {
                owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return false;
            }
        }
    }
}
