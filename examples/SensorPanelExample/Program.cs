/*
 * Builds an event for model Site1 carrying three alarms, fills one SensorPanel tile with a
 * chlorine reading and its limits, and runs it in a window sized to fit it. Main must run on the
 * UI thread before Application.Run takes over the message loop.
 */
using System;
using System.Windows.Forms;
using AppServerClient;
using DetectorThinClient.GUI;

// Shows one sensor tile for the chlorine of an event; its Details button lists the alarms raised on CL.
static class Program
{
    /// <summary>
    /// Windows Forms needs the UI thread to be a single-threaded apartment.
    /// </summary>
    [STAThread]
    static void Main()
    {
        MDEventClient ev = new MDEventClient { ModelName = "Site1" };
        // Two of the three alarms are on CL and one is on PH, so the CL list is not empty.
        ev.Alarms.Add(new MDAlarm { VarName = "CL", TimeStamp = new DateTime(2024, 1, 2, 10, 0, 0), Severity = 2, Description = "CL above the user high limit" });
        ev.Alarms.Add(new MDAlarm { VarName = "CL", TimeStamp = new DateTime(2024, 1, 2, 10, 20, 0), Severity = 3, Description = "CL rate of change" });
        ev.Alarms.Add(new MDAlarm { VarName = "PH", TimeStamp = new DateTime(2024, 1, 2, 10, 10, 0), Severity = 1, Description = "PH below the statistical low" });

        SensorPanel tile = new SensorPanel(ev);
        tile.nametextbox.Text = "CL";
        // The value 1.35 is above both the user high of 1.00 and the statistical high of 0.90.
        tile.valuebox.Text = "1.35";
        tile.lowbox.Text = "0.10";
        tile.highbox.Text = "1.00";
        tile.StatLowTxt.Text = "0.20";
        tile.StatHighTxt.Text = "0.90";
        // The Details control is shown only when AlarmsOf("CL") returns at least one alarm.
        tile.Controls["Details"].Visible = ev.AlarmsOf("CL").Count > 0;

        // ClientSize is taken from the tile after it is built, so the tile fills the window's
        // client area.
        Form host = new Form { Text = "Sensor tile - " + ev.ModelName, ClientSize = tile.Size };
        host.Controls.Add(tile);
        Application.Run(host);
    }
}
