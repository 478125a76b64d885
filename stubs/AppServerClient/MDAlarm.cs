// Stand-in for AppServerClient (the client library of the Detector app server, which is not in this repository):
// one alarm of an event: the variable, when it was raised, its severity and text.
using System;

namespace AppServerClient
{
    public class MDAlarm
    {
        public string VarName;
        public DateTime TimeStamp;
        public int Severity;
        public string Description;
    }
}
