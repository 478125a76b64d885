/*
 * Keeps an in-memory log of timestamped messages that any thread can add to, copy out, write to a
 * CSV file or clear. Every access to the message list goes through QueueLock, so readers get a
 * consistent snapshot while Log runs on other threads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace DetectorThinClient
{
    [Serializable]
    public class SM_Logger
    {
        private List<string> MSG_Queue = new List<string>();
        private readonly object QueueLock = new object();

        public bool Log(string LoggerMSG, SM_Definitions.SM_Log_Entry_Type Type)
        {
            bool tr = false;
            try
            {
                // Each entry has the form time,type,message, with the time in the current
                // culture's default format.
                string MSG = DateTime.Now.ToString() + "," + Type.ToString() + "," + LoggerMSG;

                if (SM_Definitions.LOGS_PRINT_TO_CONSOLE)
                    Console.WriteLine(MSG);

                lock (QueueLock)
                {
                    MSG_Queue.Add(MSG);
                    // Called while the lock is held, so it receives messages in the same order
                    // they enter the queue.
                    callExternalHandler(MSG);
                }
                tr = true;
            }
            catch (Exception e)
            {
                tr = false;
            }

            return tr;
        }

        public void callExternalHandler(string msg)
        {

        }

        internal string[] getLoggerQueue()
        {
            string[] tr;
            lock (QueueLock)
            {
                tr = MSG_Queue.ToArray();
            }

            return tr;
        }

        /// <summary>
        /// The header line is written every time, so appending several times repeats it in the
        /// file. The copy is taken under the lock but the file write happens outside it, so logging
        /// is not blocked by disk I/O.
        /// </summary>
        public SM_Definitions.SM_OperationResult write_Log_to_File(string FileName, bool Append = false)
        {
            SM_Definitions.SM_OperationResult tr;
            try
            {
                List<string> Queue_Copy = new List<string>();

                Queue_Copy.Add("TimeStamp,Type,Message");

                lock (QueueLock)
                {
                    Queue_Copy.AddRange(MSG_Queue);
                }

                if (!Append)
                    File.WriteAllLines(FileName, Queue_Copy);
                else
                    File.AppendAllLines(FileName, Queue_Copy);

                tr = new SM_Definitions.SM_OperationResult(true, "Logs written to file");
            }
            catch (Exception e)
            {
                if (SM_Definitions.LOGS_PRINT_TO_CONSOLE)
                {
                    Console.WriteLine("Error in write_Log_to_File: could not write to file");
                }

                tr = new SM_Definitions.SM_OperationResult(false, "Could not write log to file");
            }

            return tr;
        }

        public bool clear_log()
        {
            try
            {
                lock (QueueLock)
                {
                    this.MSG_Queue.Clear();
                }
                return true;
            }
            catch (Exception e)
            {
                return false;
            }

        }
    }
}
