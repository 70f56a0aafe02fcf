using System;
using System.ComponentModel;
using System.Data;

namespace JalmeRia
{
	/// <summary>
	/// Typed dataset of a JalmeRia file: the memories ("Speicher", keyed by SpeicherName) and the
	/// timers ("Event", columns in the order of the timer grid).
	/// </summary>
	[DesignerCategory("code")]
	[ToolboxItem(true)]
	public class JalmeRiaDaten : DataSet
	{
		public JalmeRiaDaten()
		{
			DataSetName = "JalmeRiaDaten";

			DataTable speicher = Tables.Add("Speicher");
			DataColumn name = speicher.Columns.Add("SpeicherName", typeof(string));
			speicher.Columns.Add("SpeicherText", typeof(string));
			speicher.PrimaryKey = new DataColumn[] { name };

			DataTable events = Tables.Add("Event");
			events.Columns.Add("Aktiv", typeof(bool));
			foreach (string column in new string[] { "SpeicherName", "Minute", "Stunde", "WochenTag", "MonatsTag", "Monat", "Jahr", "Typ", "Status", "timesort" }) {
				events.Columns.Add(column, typeof(string));
			}
		}
	}
}
