// Stand-in for AppServerClient (the client library of the Detector app server, which is not in this repository):
// an event of a model as the app server hands it to its clients, with the alarms raised on its variables.
using System;
using System.Collections.Generic;

namespace AppServerClient
{
    public class MDEventClient
    {
        public string ModelName;
        public List<MDAlarm> Alarms = new List<MDAlarm>();

        public List<MDAlarm> AlarmsOf(string varname)
        {
            return Alarms.FindAll(a => a.VarName == varname);
        }
    }
}
