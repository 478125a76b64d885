/*
 * Numbers the cause groups an event can be placed in, from 0 to 18. An unset field of this type
 * reads 0, which is Not_classified.
 */
namespace Definitions
{
    // ModelEvents.EventGroupClassification (event cause groups 0..18, see the Report 4 group table in EventsGroups)
    public enum EventGroupClassification
    {
        Not_classified = 0,
        Online_sensors_maintanance = 1,
        Online_sensors_dirt = 2,
        Online_sensors_faults = 3,
        Site_work = 4,
        Site_electricity_fault = 5,
        Communication_fault = 6,
        Wrong_detectors_setup = 7,
        Operational_parameters_influence = 8,
        Water_supply = 9,
        TRUE_Event = 10,
        Trend_event = 11,
        Unknown_event = 12,
        Network_works = 13,
        Network_fault = 14,
        Software_bug = 15,
        Ignore_Smart_Detector = 16,
        Operational = 17,
        Learning = 18
    }
}
