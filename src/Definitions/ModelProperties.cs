using System;
using System.Xml;

namespace Definitions
{
    // One model (site) of DataRepository.Models: a ModelsList row plus its model XML; a free slot has Name == null
    public struct ModelProperties
    {
        public int Id;
        public string Name;
        public string Description;
        public string Domain;
        public int Status;
        public string AlarmStatus;
        public int StationType;
        public float GIS_Lat;
        public float GIS_Lon;
        public DateTime LastRecordTimeStamp;
        public DateTime ValidateDate_DetectorPerformence;
        public XmlDocument Modelxml;
        public Variable[] Variables;
        public Rule[] Rules;
        public DetectorThinClient.GUI.AlertPolicyManager myAlertPolicyManager;
        public DetectorThinClient.ParametersManager myParametersManager;
    }
}
