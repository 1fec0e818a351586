using System;
using System.Collections.Generic;
using Valnenix.System;

namespace Valnenix.Files
{
	/// <summary>
	/// Wraps one driver key download; every public property reads its section lazily through the
	/// DataController built in the constructor.
	/// </summary>
	public class DriverKey
	{
		private readonly DataController dataController;

		private ActivityDailyRecordCollection activityDailyRecords;
		private DriverKeyIdentification driverKeyIdentification;
		private DrivingLicenceInfo drivingLicenceInfo;

		internal DriverKey(FileContents contents)
		{
			dataController = new DataController(Types.vTachDriverKey, contents);
		}

		// Use C# properties for convenient data manipulation:

		// Make the added properties private, in order to signal the outside world
		// that the simpler public properties are the ones to use.
		// Otherwise, say, DrivingLicenceNumber vs. DrivingLicenceInfo.drivingLicenceNumber are confusing.
		private ActivityDailyRecordCollection ActivityDailyRecords
		{
			get
			{
				// The section is parsed on first access and cached; if the section is missing, the
				// lookup repeats on every access because the field stays null.
				if (activityDailyRecords == null)
					activityDailyRecords = (ActivityDailyRecordCollection)GetDataModel("0504", 0);
				return activityDailyRecords;
			}
		}

		private DriverKeyIdentification DriverKeyIdentification
		{
			get
			{
				if (driverKeyIdentification == null)
					driverKeyIdentification = (DriverKeyIdentification)GetDataModel("0520", 0);
				return driverKeyIdentification;
			}
		}

		private DrivingLicenceInfo DrivingLicenceInfo
		{
			get
			{
				if (drivingLicenceInfo == null)
					drivingLicenceInfo = (DrivingLicenceInfo)GetDataModel("0521", 0);
				return drivingLicenceInfo;
			}
		}

		// Add simpler properties

		public string DrivingLicenceNumber
		{
			get
			{
				// Returns an empty string when the licence section is absent, so the file name
				// builders can concatenate without null checks.
				return (DrivingLicenceInfo == null) ? "" : DrivingLicenceInfo.drivingLicenceNumber;
			}
		}

		public TimeReal KeyIssueDate
		{
			get
			{
				return (DriverKeyIdentification == null) ? TimeReal.MinValue : DriverKeyIdentification.keyIssueDate;
			}
		}

		public string CardHolderFirstNames
		{
			get
			{
				return (DriverKeyIdentification == null) ? "" : DriverKeyIdentification.keyHolderFirstNames;
			}
		}

		public string CardHolderSurname
		{
			get
			{
				return (DriverKeyIdentification == null) ? "" : DriverKeyIdentification.keyHolderSurname;
			}
		}

		public string CompanyReference
		{
			get
			{
				return (DriverKeyIdentification == null) ? "" : DriverKeyIdentification.companyReference;
			}
		}

		// DriverKey-specific properties

		public TimeReal LastActivity
		{
			get
			{
				var activity = ActivityDailyRecords?.Newest;
				if (activity == null)
					return TimeReal.MinValue;
				// A day with no change entries still counts, so its record date is used as the
				// last activity.
				if (activity.ActivityChangeInfos.Count == 0)
					return activity.activityRecordDate;

				var result = activity.activityRecordDate;
				// Change times are not assumed to be ordered, so the latest one is found by
				// scanning all of them.
				foreach (var info in activity.ActivityChangeInfos) {
					if (info.time > result)
						result = info.time;
				}
				return result;
			}
		}

		// Interface

		/// <summary>
		/// Gets the data model for a particular record sets and data block. 
		/// </summary>
		/// <param name="fileID">File identification as hexadecimal string</param>
		/// <param name="fileOccurrence">The file occurrence (default 0), for multiple occurring sections.</param>
		/// <returns>The data model object, or null, if nothing found.</returns>
		public DataModel GetDataModel(string fileID, int fileOccurrence)
		{
			return dataController.GetDataModel(fileID, fileOccurrence);
		}

		#region Creating a standard filename since output directories may exist

		/// <summary>
		/// Returns a filename, resulting from the file naming convention,
		/// with a file extension generic to the DriverKey contents
		/// </summary>
		/// <param name="downloadDate">UTC time</param>
		/// <param name="namingConvention">int 0 - 3, representing GroundHog V6, FleetAnalyzer V5, ...</param>
		/// <returns>A standardized filename (no directory but not an invalid name), with a file extension, or null for an unknown convention</returns>
		public string GetFilename(DateTime downloadDate, int namingConvention)
		{
			var fileComponents = new List<string>();

			switch (namingConvention) {

				case 0: // GroundHog v6 naming convention (Example: K_20180724_1204_M_Mustermann_L_01-181.dch)
					fileComponents.Add("K"); // file type: K = Fahrerkarte
					fileComponents.Add(downloadDate.ToString("yyyyMMdd"));
					fileComponents.Add(downloadDate.ToString("HHmm"));
					// An empty first name gives an empty component, which leaves a doubled
					// underscore in the name.
					fileComponents.Add(CardHolderFirstNames.Length > 0 ? CardHolderFirstNames.Substring(0, 1) : ""); // first char of firstnames
					fileComponents.Add(CardHolderSurname.TrimEnd()); // surname with attention to length!
					fileComponents.Add(DrivingLicenceNumber.TrimEnd()); // licence number with attention to length!
					return String.Join("_", fileComponents.ToArray()) + ".ddd";

				case 1: // FleetAnalyzer v5 naming convention (Example: D_AUT3290312090902.k1b)
					fileComponents.Add(NationAlpha.GetNationAlpha(DrivingLicenceInfo?.drivingLicenceIssuingNation ?? 0).PadRight(3, '_')); // 3 Char, right padded with '_'
					// PadRight never truncates, so a number longer than 16 characters makes the
					// name longer than the fixed width.
					fileComponents.Add(DrivingLicenceNumber.TrimEnd().PadRight(16, '_'));  // 16 Char, right padded with '_'
					// Example: 24 July 2018 12:04 gives "1807241204".
					fileComponents.Add(downloadDate.ToString("yyMMddHHmm"));
					return String.Join("", fileComponents.ToArray()) + ".k1b";

				case 2: // GeoTab naming convention (Example: K_01000105308234_D_20190318_0837.tgd)
					fileComponents.Add("K"); // file type: K = Fahrerkarte
					fileComponents.Add(DrivingLicenceNumber.TrimEnd());
					fileComponents.Add(NationAlpha.GetNationAlpha(DrivingLicenceInfo?.drivingLicenceIssuingNation ?? 0));
					fileComponents.Add(downloadDate.ToString("yyyyMMdd"));
					fileComponents.Add(downloadDate.ToString("HHmm"));
					return String.Join("_", fileComponents.ToArray()) + ".tgd";

				case 3: // Neutrale Dateibenennung FahrtAKTIV Dateibenennung nach §3 Abs.3 S.1 FBV (Example: Vorname_Nachname_20181222_1037.esm)
					fileComponents.Add(CardHolderFirstNames.TrimEnd());
					fileComponents.Add(CardHolderSurname.TrimEnd());
					fileComponents.Add(downloadDate.ToString("yyyyMMdd"));
					fileComponents.Add(downloadDate.ToString("HHmm"));
					return String.Join("_", fileComponents.ToArray()) + ".esm";

				default: // Unknown convention
					return null;
			}
		}

		#endregion
	}
}
